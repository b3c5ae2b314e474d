using UnityEngine;

/// <summary>
/// On the tutorial, which covers the screen: a tap ends it for good and starts the first game.
/// </summary>
public class TutorialCloser : MonoBehaviour {

	public GameObject heyManManager;

	void Update () {
		if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began) {
			PlayerPrefs.SetInt("IsFirstExecute", 1);
			gameObject.SetActive(false);
			heyManManager.GetComponent<HeymanManager>().startGame();
		}
	}
}
