/*
 * Shows a combo label that pops in, shakes, then shrinks and fades, and it tells HeymanManager
 * when the combo ends. Each call to ComboStart cancels the pending fade-out and end, so repeated
 * combos keep the label on screen. A combo that is not renewed ends about 0.91 s later (0.01 + 0.6
 * + 0.3).
 */
using UnityEngine;

public class ComboScript : MonoBehaviour {


	public GameObject heyManManager;
	private HeymanManager heymanManagerScript;

	public GameObject heyManLabel;

	private float positionY;
	private bool call;
	// Use this for initialization
	void Start () {
		heymanManagerScript=heyManManager.GetComponent<HeymanManager>();
		// Saved once, so every ComboStart can put the label back at its original height after
		// shakes have moved it.
		positionY = gameObject.transform.position.y;
		// Hides the label shortly after the scene starts; UnActiveObject deactivates it 0.1 s
		// after this runs.
		Invoke ("FadeToAction", 0.01f);
	}

	public void ComboStart()
	{
		heyManLabel.SetActive (true);
		gameObject.SetActive (true);
		// Cancelling these restarts the timeout; without it, an earlier combo's timers would hide
		// this one too early.
		CancelInvoke ("FadeOutAndScaleDownAction");
		CancelInvoke ("ComboCancel");
		iTween.Stop (gameObject);
		Invoke ("ScaleUpAndShakeAction", 0.01f);
		transform.position = new Vector3 (transform.position.x, positionY, transform.position.z);
		transform.localScale = new Vector3 (0.7f, 0.7f, 1f);


	}

	private void FadeToAction()
	{
		iTween.FadeTo (gameObject,iTween.Hash ("alpha", 0f, "time", 0.1f));
		iTween.FadeTo (gameObject,iTween.Hash ("alpha", 1f, "time", 0.0f));

		Invoke ("UnActiveObject", 0.1f);
	}

	private void UnActiveObject()
	{
		this.gameObject.SetActive (false);
	}

	private void ScaleUpAndShakeAction()
	{
		// The previous fade-out left alpha at 0, so the call flag restores full alpha before the
		// label grows again.
		if (call) {
			iTween.FadeTo (gameObject,iTween.Hash ("alpha", 1f, "time", 0.0f));
			call = false;
		}
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.0f, "y", 1.0f, "easeType", "easeOutExpo", "time", 0.30f));
		iTween.ShakePosition (gameObject, iTween.Hash ("x", 0.05f, "y", 0.05f, "easeType", "linear", "time", 0.3f));

		Invoke ("FadeOutAndScaleDownAction", 0.6f);
	}

	private void FadeOutAndScaleDownAction()
	{	
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.5f, "y", 0.5f, "easeType", "easeOutExpo", "time", 0.30f));
		iTween.FadeTo (gameObject,iTween.Hash ("alpha", 0f, "easeType", "linear","time", 0.3f));
		// Ends the combo once the 0.3 s shrink and fade have finished.
		Invoke ("ComboCancel", 0.3f);
		call = true;
	}

	public void ComboCancel()
	{
		heymanManagerScript.comboCancel ();
		this.gameObject.SetActive (false);
		heyManLabel.SetActive (false);
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
