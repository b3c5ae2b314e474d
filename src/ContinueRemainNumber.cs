/*
 * Shows the saved ADContinueCount as a digit sprite, hides itself when the count is 0, and shifts
 * right for non-English languages.
 */
using UnityEngine;

public class ContinueRemainNumber : MonoBehaviour {

	public Sprite[] numbers;

	// Use this for initialization
	void Start () {
		int remainCount = PlayerPrefs.GetInt ("ADContinueCount");
		if (remainCount == 0) {
			gameObject.SetActive(false);		
		} else {
			SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
			// A count of n uses numbers[n-1], so 5 picks numbers[4]; numbers needs one entry for
			// each possible count.
			spriteRenderer.sprite = numbers[remainCount-1];
		}

		if(Application.systemLanguage.ToString()=="English")
		{
			gameObject.transform.localPosition = new Vector3(0.63f, -0.54f, 0.0f);
		}
		else
		{
			gameObject.transform.localPosition = new Vector3(0.89f, -0.54f, 0.0f);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

}
