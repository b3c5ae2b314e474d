/*
 * Handles the Android back key (Escape) by closing the first open overlay in a fixed priority
 * order, passing each close to GameMenu. When nothing is open, it asks a native Android activity
 * to show a popup banner.
 */
using UnityEngine;

public class BackButtonPopup : MonoBehaviour {
	public GameObject popup;
	public GameObject gameMenu;
	public GameObject reviewButton;
	public GameObject upgradeWindow;
	public GameObject upgradeLVUPPopup;
	public GameObject showOfferWarningPopup;
	public GameObject secondADPopup;

	private GameMenu gameMenuScript;
	// Use this for initialization
	void Start () {
		gameMenuScript = gameMenu.GetComponent<GameMenu> ();
		activityClassName = "com.jalvavel.heymanitsnotyou.JalvaVelFrameWorkActivity";
	}
	string activityClassName;
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Order matters, because each key press closes only the first active object in this
			// chain: popup, then review button, then upgrade window, then offer warning, then
			// second ad popup.
			if(popup != null&& popup.active) {
				gameMenuScript.ClosePopUP();
			} else if(reviewButton!=null && reviewButton.active)
			{
				gameMenuScript.CloseReviewButton();
			} else if(upgradeWindow!=null && upgradeWindow.active)
			{
				// Inside the upgrade window, an open level-up popup is closed first, and the
				// window itself waits for the next press.
				if(upgradeLVUPPopup!=null && upgradeLVUPPopup.active)
				{
					gameMenuScript.CloseUpgradeLVUPPoup();
				}
				else
				{
					gameMenuScript.CloseUpgradeWindow();
				}
			} else if(showOfferWarningPopup!=null && showOfferWarningPopup.active)
			{
				gameMenuScript.CloseOfferWarningPopup();
			} else if(secondADPopup!=null && secondADPopup.active)
			{
				gameMenuScript.CloseSecondADPopup();
			}
			else {
				AndroidJavaClass javaClass = new AndroidJavaClass (activityClassName);
				// Fetches the activity's static "instance" field and calls ShowPopupBanner on it;
				// both JNI wrappers are disposed right after to release their references.
				AndroidJavaObject javaObject = javaClass.GetStatic<AndroidJavaObject> ("instance");
				javaObject.Call ("ShowPopupBanner");
				javaObject.Dispose ();
				javaClass.Dispose ();
			}
		}	
	}
}
