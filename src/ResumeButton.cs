/*
 * Closes the pause popup and resumes the round when a single new touch lands on this object's box
 * collider. ShowPausePopup must run first, because it caches the collider and the manager script
 * that Update and ClosePopupAndResume use.
 */
using UnityEngine;

/// <summary>
/// The resume button of the pause popup: a touch on it, or Escape through HeymanManager, resumes
/// the game.
/// </summary>
public class ResumeButton : MonoBehaviour {

	public GameObject popup;
	public GameObject heyManManager;
	public UIButton leftButton;
	public UIButton rightButton;

	private BoxCollider2D resumeCollider2D;
	private HeymanManager heyManManagerScript;

	public void ShowPausePopup()
	{
		resumeCollider2D = GetComponent<BoxCollider2D>();
		heyManManagerScript = heyManManager.GetComponent<HeymanManager>();
	}

	public void ClosePopupAndResume()
	{
		// Time.timeScale goes back to 1, so game time runs again.
		Time.timeScale = 1;
		popup.SetActive(false);
		// Both the component and the button's own isEnabled flag are restored on each side.
		leftButton.enabled = true;
		leftButton.isEnabled = true;
		rightButton.enabled = true;
		rightButton.isEnabled = true;
		heyManManagerScript.paused = false;
		heyManManagerScript.rewindBGM();
	}

	void Update () {
		if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began) {
			Vector3 position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			// The collider found at the touch point must be this button's own collider.
			if (resumeCollider2D == Physics2D.OverlapPoint(new Vector2(position.x, position.y))) {
				ClosePopupAndResume();
			}
		}
	}
}
