/*
 * Plays a fever banner animation: the banner springs up to scale 0.9 and shakes for a second, then
 * from 1.5 s shrinks back to 0.6 and fades out by 1.7 s. It stays active but invisible afterwards.
 * ShowFeverSprite stops running tweens and resets the scale first, so the animation can restart
 * partway through.
 */
using UnityEngine;

public class FeverSprite : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ShowFeverSprite ();
	}

	public void ShowFeverSprite()
	{
		gameObject.SetActive (true);
		transform.localScale = new Vector3 (0.6f, 0.6f, 1f);
		iTween.Stop (gameObject);
		Invoke ("ScaleUpAction", 0.01f);
	}

	private void ScaleUpAction()
	{
		// Restores full alpha at once, because the previous run ended faded to 0.
		iTween.FadeTo(gameObject,iTween.Hash("alpha",1f, "easeType", "linear",
		                                     "time",0.0f));
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.9f, "y", 0.9f, "easeType", "spring", "time", 0.3f));
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.6f, "y", 0.6f, "easeType", "easeOutExpo", "delay", 1.5f, "time", 0.2f));
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0f, "easeType", "easeOutExpo", "delay", 1.5f, "time", 0.2f));
		iTween.ShakePosition(gameObject,iTween.Hash("x",0.05f, "y", 0.05f,"easeType","linear",
		                                            "time",1f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
