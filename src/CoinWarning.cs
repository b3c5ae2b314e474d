/*
 * Picks a localized warning sprite from the system language at start: Korean uses index 0,
 * Japanese index 1 and any other language index 2, so coinWarningFonts needs at least three
 * entries.
 */
using UnityEngine;

public class CoinWarning : MonoBehaviour {
	public Sprite[] coinWarningFonts;
	// Use this for initialization
	void Start () {	
		if(Application.systemLanguage.ToString()=="Korean")
		{
			SpriteRenderer render = gameObject.GetComponent<SpriteRenderer>();
			render.sprite = coinWarningFonts[0];
		}
		else if(Application.systemLanguage.ToString()=="Japanese")
		{
			SpriteRenderer render = gameObject.GetComponent<SpriteRenderer>();
			render.sprite = coinWarningFonts[1];
		}
		else
		{
			SpriteRenderer render = gameObject.GetComponent<SpriteRenderer>();
			render.sprite = coinWarningFonts[2];

		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
