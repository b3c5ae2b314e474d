/*
 * Chooses a localized alert sprite at start from the system language and the saved
 * ADContinueCount. It hides itself when that count is 0 and positions itself for English or for
 * other languages.
 */
using UnityEngine;

public class ContinueADAlertFont : MonoBehaviour {

	public Sprite[] labels;

	// Use this for initialization
	void Start () {
	    
		int remainCount = PlayerPrefs.GetInt ("ADContinueCount");

	    if(Application.systemLanguage.ToString()=="Korean")
		{
			SpriteRenderer render = gameObject.GetComponent<SpriteRenderer>();
			render.sprite = labels[0];
		}
		else if(Application.systemLanguage.ToString()=="Japanese")
		{
			SpriteRenderer render = gameObject.GetComponent<SpriteRenderer>();
			render.sprite = labels[1];
		}
		else
		{
			SpriteRenderer render = gameObject.GetComponent<SpriteRenderer>();
			// For languages other than Korean and Japanese, a count of exactly 1 uses labels[2]
			// and any other count uses labels[3].
			if(remainCount==1)
			{
				render.sprite = labels[2];
			}
			else
			{
				render.sprite = labels[3];
			}
			
		}

		if (remainCount == 0) {
			gameObject.SetActive(false);		
		}

		// Only English gets x = -0.08; every other language, Korean and Japanese included, uses
		// 0.26.
		if(Application.systemLanguage.ToString()=="English")
		{
			gameObject.transform.localPosition = new Vector3(-0.08f, -0.38f, 0.0f);
		}
		else
		{
			gameObject.transform.localPosition = new Vector3(0.26f, -0.38f, 0.0f);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
