/*
 * Runs the game-over screen. Start reads the last score, best score and coin totals from
 * PlayerPrefs, stores any new best, and passes both scores to NumberFont components. Update then
 * counts earned coins into the label, saves the total and enables the coin button when done.
 * SetNumberLabel formats integers with thousands commas using the shared numbers list and
 * digitCount.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameOverScore : MonoBehaviour
{
	private int currentScore;
	private int bestScoreValue;
	private bool isNewBestScore;
	
	public GameObject score;
	public GameObject bestScore;
	public GameObject newRecord;
	NumberFont scoreFont;
	NumberFont bestScoreFont;
	
	public GameObject heyMan;
	public Sprite heyManNormal;
	public Sprite heyManBestScore;
	
	public AudioSource getCoinAudio;
	public UILabel addHeyCoinLabel;
	public UIButton heyCoinButton;
	public UILabel heyCoinLabel;
	
	List<string> numbers;
	int digitCount;
	float accmulateTime;
	bool coinAnimStart;
	int addHeyCoin;
	int accmulateCoin;
	int currentHeyCoin;

	void Start ()
	{
		
		// An "SE" value of 0 plays the coin sound at full volume; any other value mutes it.
		int isSE = PlayerPrefs.GetInt ("SE");
		if (isSE == 0) {
			getCoinAudio.volume = 1;
		} else {
			getCoinAudio.volume = 0;
		}
		
		getCoinAudio.Play ();
		
		heyCoinButton.isEnabled = false;
		accmulateCoin = 0;
		coinAnimStart = false;
		addHeyLabelAnimation ();
		
		//invoke the score
		scoreFont = score.GetComponent<NumberFont> ();
		bestScoreFont = bestScore.GetComponent<NumberFont> ();
		digitCount = 0;
		accmulateTime = 0f;
		numbers = new List<string> ();
		isNewBestScore = false;
		
		// get and set the current score
		currentScore = PlayerPrefs.GetInt ("CurrentScore");
		bestScoreValue = PlayerPrefs.GetInt ("BestScore");
		// Only a strictly higher score replaces the stored best, so a tie keeps newRecord hidden
		// and the normal sprite.
		if (currentScore > bestScoreValue) {
			bestScoreValue = currentScore;
			PlayerPrefs.SetInt ("BestScore", bestScoreValue);
			isNewBestScore = true;
			
			SpriteRenderer render = heyMan.GetComponent<SpriteRenderer> ();
			render.sprite = heyManBestScore;
		}
		
		

		if (isNewBestScore == true) {
			newRecord.SetActive (true);
		} else if (isNewBestScore == false) {
			newRecord.SetActive (false);
		}
	
		scoreFont.SetDestScore (currentScore);
		bestScoreFont.SetDestScore (bestScoreValue);
		
		currentHeyCoin = PlayerPrefs.GetInt ("HeyCoin");
		addHeyCoin = PlayerPrefs.GetInt ("AddHeyCoin");
		addHeyCoinLabel.text = "+" + addHeyCoin.ToString ();
		// Clears the pending award after reading it, so it is not counted again on a later visit.
		PlayerPrefs.SetInt ("AddHeyCoin",0);
		
		// With nothing to add, Update's counting is skipped and the button is enabled at once.
		if (addHeyCoin == 0) {
			coinAnimStart = true;
			addHeyCoinLabel.gameObject.SetActive (false);
			heyCoinLabel.text = currentHeyCoin.ToString ();
			
			heyCoinButton.isEnabled = true;
		}
	}
	
	
	void addHeyLabelAnimation(){
		TweenAlpha.Begin (addHeyCoinLabel.gameObject, 2.5f, 0);
		TweenPosition.Begin (addHeyCoinLabel.gameObject, 1.7f, new Vector3 (189.1f, -20.3f, 0f));
	}
	
	
	void Update ()
	{
		if (coinAnimStart == false) {
			// Adds one coin per frame, so an award of 50 takes 50 frames; HeyCoin is saved only
			// after the count catches up.
			if (addHeyCoin > accmulateCoin) {
				currentHeyCoin++;
				accmulateCoin++;
				heyCoinLabel.text = currentHeyCoin.ToString ();
			}else if(addHeyCoin <= accmulateCoin){
				coinAnimStart = true;
				
				PlayerPrefs.SetInt ("HeyCoin",currentHeyCoin);
				heyCoinButton.isEnabled = true;
			}
		}
	}
	
	public void SetAlpha (float alpha)
	{
		// An alpha of exactly 0.2 hides the score digits, while the best score still gets 0.2.
		if (alpha == 0.2f) {
			scoreFont.SetAlpha (0);
		} else {
			
			scoreFont.SetAlpha (alpha);
		}
		bestScoreFont.SetAlpha (alpha);
	}
	
	void StopGetCoinSound ()
	{
		getCoinAudio.Stop ();
	}
	
	//invoke numbers
	public string SetNumberLabel (int number)
	{
	
		if (number == -1) {
			number = 0;
		}
		
		// Digits are stored least significant first: 1234567 gives 7,6,5,4,3,2,1 and digitCount 7.
		while (number / 10 >= 1) {
			numbers.Add ((number % 10).ToString ());
			number = number / 10;
			digitCount++;
		}
		
		numbers.Add ((number % 10).ToString ());
		digitCount++;
		
		//sets the comma positions
		List<int> commaPosition = new List<int> ();
		// For 7 digits this adds 4 then 1, reversed to [1,4]; commas go before those left-to-right
		// indexes, giving "1,234,567".
		while (digitCount - 3 > 0) {
			digitCount -= 3;
			commaPosition.Add (digitCount);
		}
		
		commaPosition.Reverse ();
		
		string finalNumber = string.Empty;
		
		
		int index = 0;
		//adding commas
		
		for (int i = numbers.Count -1; i >= 0; i--) {
			
			if (commaPosition.Count > 0) {
				if (commaPosition.Count == 1) {
					if (index == commaPosition [0]) {
						finalNumber += ",";
					}
				} else if (commaPosition.Count == 2) {
					
					if (index == commaPosition [0]) {
						finalNumber += ",";
					}
					
					if (index == commaPosition [1]) {	
						finalNumber += ",";
					}
					
				}
			}
			
			finalNumber += numbers [i];
			index++;
		}
		
	   
		// Resets the shared list and counter so the next call starts empty.
		digitCount = 0;
		numbers.Clear ();
		return finalNumber;
	}
}
