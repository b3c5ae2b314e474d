/*
 * Runs the continue popup shown after game over, with options to use 200 coins, watch an ad or
 * cancel, plus a continue button once one is paid for. ShowContinuePopup greys out and disables
 * the options the player cannot use and hides the gameplay buttons. Update hit-tests single
 * touches against each button's collider. Paying by coins or ad swaps the choices for the continue
 * button, and pressing it resumes play through ClosePopupAndResume and HeymanManager.ContinueGame.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour {

	public GameObject popup;

	public GameObject heyManManager;

	//button//
	public GameObject useCoinObj;           // 1번째 버튼
	public GameObject showADObj;            // 2번째 버튼
	public GameObject cancelObj;            // 3번째 버튼
	public GameObject continueObj;          // 4번째 버튼 

	//point popup
	public GameObject scorePopupObj;

	//title
	public GameObject continueFontObj;

	public GameObject alert;
	public GameObject continueRemainNumber;

	BoxCollider2D useCoinCollider2D;
	BoxCollider2D showADCollider2D;
	BoxCollider2D cancelCollider2D;
	BoxCollider2D continueCollider2D;
	
	private HeymanManager heyManManagerScript;

	public UIButton leftButton;
	public UIButton rightButton;

	public GameObject leftButtonObj;
	public GameObject rightButtonObj;
	public GameObject leftButtonSprite;
	public GameObject rightButtonSprite;
	public GameObject heyCoinBackGround;
	public GameObject heyCoinNumberFont;
	NumberFont numberFont;

	/// <summary>
	/// True only between paying and pressing continue, so the continue collider is ignored before a
	/// choice has been paid for.
	/// </summary>
	private bool isContinue;

	/// <summary>
	/// Set when the ad option is chosen; Update shows the ad on the first frame that one is ready,
	/// then clears the flag so the ad plays once.
	/// </summary>
	private bool loadUnityAD;
	// Use this for initialization
	void Start () {
		loadUnityAD = false;
		useCoinCollider2D = useCoinObj.GetComponent<BoxCollider2D> ();
		showADCollider2D = showADObj.GetComponent<BoxCollider2D> ();
		cancelCollider2D = cancelObj.GetComponent<BoxCollider2D> ();
		continueCollider2D = continueObj.GetComponent<BoxCollider2D> ();
		heyManManagerScript = heyManManager.GetComponent<HeymanManager> ();
		isContinue = false;
	}

	public void ShowContinuePopup()
	{
		// A missing key reads as 0 coins.
		int coin = PlayerPrefs.GetInt ("HeyCoin");

		numberFont = heyCoinNumberFont.GetComponent<NumberFont>();
		numberFont.SetNumberSprites (coin, 0);

		// Fewer than 200 coins greys the coin button and shrinks its collider to zero so touches
		// never hit it. For example, 150 coins disables it, while 250 leaves it usable.
		if (coin < 200) {
			SpriteRenderer spriteRenderer = useCoinObj.GetComponent<SpriteRenderer>();
			spriteRenderer.color = new Color(0.5f, 0.5f, 0.5f, 1);	

			useCoinCollider2D = useCoinObj.GetComponent<BoxCollider2D> ();
			useCoinCollider2D.size = new Vector2 (0, 0);
		} 

		int adContinueCount = PlayerPrefs.GetInt ("ADContinueCount");
		// Any positive ADContinueCount disables the ad option the same way; at 0 the option stays
		// usable and the remaining-count alert is hidden.
		if (adContinueCount > 0) {
			SpriteRenderer spriteRenderer = showADObj.GetComponent<SpriteRenderer>();
			spriteRenderer.color = new Color(0.5f, 0.5f, 0.5f, 1);	
			
			showADCollider2D = showADObj.GetComponent<BoxCollider2D> ();
			showADCollider2D.size = new Vector2 (0, 0);
		} else {
			alert.SetActive(false);
			continueRemainNumber.SetActive(false);
		}


		continueFontObj.SetActive (true);
		cancelObj.SetActive (true);
		scorePopupObj.SetActive (true);
		continueObj.SetActive (false);
		leftButtonSprite.SetActive (true);
		rightButtonSprite.SetActive (true);
		// Gameplay buttons are disabled and hidden while the popup is up, leaving only their
		// sprites visible.
		leftButton.isEnabled = false;
		rightButton.isEnabled = false;
		leftButtonObj.SetActive(false);
		rightButtonObj.SetActive(false);
	}

	public void ClosePopupAndResume()
	{
		Time.timeScale = 1;
		popup.SetActive (false);
		leftButton.isEnabled = true;
		leftButton.enabled = true;
		rightButton.isEnabled = true;
		rightButton.enabled = true;
		heyManManagerScript.paused = false;
		heyManManagerScript.rewindBGM ();
		heyCoinBackGround.SetActive(false);
		heyCoinNumberFont.SetActive(false);

		// While the tutorial is showing, the gameplay buttons stay as sprites; otherwise the real
		// buttons come back.
		if (!heyManManagerScript.tutorialObj.active) {
			leftButtonSprite.SetActive (false);
			rightButtonSprite.SetActive (false);
			leftButtonObj.SetActive(true);
			rightButtonObj.SetActive(true);

			leftButton.isEnabled = true;
			rightButton.isEnabled = true;
		}

	}
	

	public void ClosePopupAndShowConitnueButton()
	{
		continueFontObj.SetActive (false);
		useCoinObj.SetActive (false);
		showADObj.SetActive (false);
		cancelObj.SetActive (false);
		scorePopupObj.SetActive (false);
		alert.SetActive (false);
		continueRemainNumber.SetActive (false);

		continueObj.SetActive (true);
		isContinue = true;
	}

	// Update is called once per frame
	void Update () {
		if(Input.touchCount==1)
		{
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				// Converts the touch to world space, then compares the one collider found at that
				// point with each button's collider in turn.
				Vector3 position = Camera.main.ScreenToWorldPoint(Input.GetTouch (0).position);
				Vector2 touchPos = new Vector2(position.x, position.y);

				if(useCoinCollider2D==Physics2D.OverlapPoint(touchPos))
				{
					int coin = PlayerPrefs.GetInt ("HeyCoin");
					// For example, 250 coins becomes 50, which is saved and shown at once.
					coin -= 200;
					PlayerPrefs.SetInt ("HeyCoin", coin);
					numberFont.SetNumberSprites (coin, 0);
					ClosePopupAndShowConitnueButton();
				}
				else if(showADCollider2D==Physics2D.OverlapPoint(touchPos))
				{
					// Stores 5, so the ad option is disabled on later popups for as long as the
					// count stays positive.
					PlayerPrefs.SetInt ("ADContinueCount", 5);
					loadUnityAD = true;
					ClosePopupAndShowConitnueButton();
				}
				else if(cancelCollider2D==Physics2D.OverlapPoint(touchPos))
				{
					heyManManagerScript.GameEndAndChangeResultScene(0f);
				}
				else if(continueCollider2D==Physics2D.OverlapPoint(touchPos) && isContinue)
				{
					isContinue = false;
					ClosePopupAndResume();
					heyManManagerScript.ContinueGame();
				}
			}
		}
		// Checked every frame because the ad may not be ready at the moment it is chosen.
		if (UnityEngine.Advertisements.Advertisement.isReady () && loadUnityAD) {
			loadUnityAD = false;
			UnityEngine.Advertisements.Advertisement.Show ();
		}
	}
}
