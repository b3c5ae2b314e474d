/*
 * Wraps Google Mobile Ads banner and interstitial ads behind one component that other code reaches
 * through a static instance. Start chooses the ad unit keys, loads a bottom banner that stays
 * hidden until ShowBanner, and preloads the game-over interstitial. The general and continue
 * interstitials are created only when their load methods are called. Each Show method does nothing
 * until its ad reports loaded. The shared event handlers stop the background music and open the
 * pause menu when an ad opens, and restart the music when it closes or fails to load.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobInterface : MonoBehaviour {

	private BannerView bannerView;
	private InterstitialAd interstitial;
	private InterstitialAd continueInterstitial;
	private InterstitialAd gameOverInterstitial;

	private string bannerAPIKey;
	private string interstitialKey;
	private string continueInterstitialKey;

	public string androidBannerAPIKey;
	public string androidIntersitialAPIKey;
	public string androidIntersitialContinueFreeAPIKey;
	public string androidIntersitialContinuePaidAPIKey;
	public string iosBannerAPIKey;
	public string iosIntersitialAPIKey;
	public string iosIntersitialContinueFreeAPIKey;
	public string iosIntersitialContinuePaidAPIKey;

	// Use this for instantiate
	private static AdmobInterface instance = null;
	/// <summary>
	/// Sets the static instance, so GetInstance returns null to callers that run before this Start.
	/// DontDestroyOnLoad keeps the ad objects across scene loads.
	/// </summary>
	void Start () {
		instance = this;
		interstitialKey = string.Empty;
		continueInterstitialKey = string.Empty;
		// The keys come from the Android fields whatever the platform.
		bannerAPIKey = androidBannerAPIKey;
		interstitialKey = androidIntersitialAPIKey;
		continueInterstitialKey = androidIntersitialContinueFreeAPIKey;

		bannerView = new BannerView(bannerAPIKey, AdSize.Banner, AdPosition.Bottom);
		AdRequest rq = new AdRequest.Builder().Build();
		bannerView.LoadAd(rq);
		// The banner request starts at once, but the banner stays hidden until ShowBanner is
		// called.
		bannerView.Hide();
		loadGameOverInterstitial();
		DontDestroyOnLoad(gameObject);
	}
	public void loadInterstitial()
	{
		// Each call builds a new ad object and replaces the one in the field. InterstitialLoaded
		// reports when the new ad is ready.
		interstitial = new InterstitialAd(interstitialKey);
		AdRequest rq = new AdRequest.Builder().Build();
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		interstitial.LoadAd(rq);
	}
	public void loadContinueInterstitial()
	{

		continueInterstitial = new InterstitialAd(continueInterstitialKey);
		AdRequest rq = new AdRequest.Builder().Build();
		continueInterstitial.AdLoaded += HandleInterstitialLoaded;
		continueInterstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		continueInterstitial.AdOpened += HandleInterstitialOpened;
		continueInterstitial.AdClosed += HandleInterstitialClosed;
		continueInterstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		continueInterstitial.LoadAd(rq);
	}
	/// <summary>
	/// The game-over ad uses the same key as the general interstitial. Only load, failure and
	/// leave-application handlers are attached, so showing it neither stops nor restarts the music.
	/// </summary>
	public void loadGameOverInterstitial()
	{
		// Create an interstitial.
		gameOverInterstitial = new InterstitialAd(interstitialKey);
		// Create an empty ad request.
		AdRequest rq = new AdRequest.Builder().Build();
		// Register for ad events.
		gameOverInterstitial.AdLoaded += HandleInterstitialLoaded;
		gameOverInterstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		gameOverInterstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		gameOverInterstitial.LoadAd(rq);
	}

	public void ShowContinueAD()
	{
		// Before loadContinueInterstitial has been called, or while its request is still loading,
		// this shows nothing and reports nothing.
		if(continueInterstitial != null && continueInterstitial.IsLoaded()) 
		{
			continueInterstitial.Show();
		}
	}

	public void ShowGameOverInterstitialAD()
	{
		if(gameOverInterstitial != null && gameOverInterstitial.IsLoaded()) 
		{
			gameOverInterstitial.Show();
		}
	}

	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{

		// Searches the current scene on every event. With no GameMenu present, the music step is
		// skipped and only the log runs.
		GameMenu gameMenu = FindObjectOfType (typeof(GameMenu)) as GameMenu;
		if (gameMenu != null) {
			gameMenu.PlayBGM();
		}
		Debug.Log ("HandleInterstitialFailedToLoad event received with message: "
		           + args.Message);


	}
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{

		GameMenu gameMenu = FindObjectOfType (typeof(GameMenu)) as GameMenu;
		if (gameMenu != null) {
			gameMenu.StopBGM();
		}

		
		// An opening ad also brings up the pause menu on any HeymanManager found in the scene.
		HeymanManager heyman = FindObjectOfType (typeof(HeymanManager)) as HeymanManager;
		if (heyman != null) {
			heyman.ShowPauseMenu();
		}
		Debug.Log ("HandleInterstitialOpened event received");



	}

	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		Debug.Log ("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{

		GameMenu gameMenu = FindObjectOfType (typeof(GameMenu)) as GameMenu;
		if (gameMenu != null) {
			gameMenu.PlayBGM();
		}
		Debug.Log ("HandleInterstitialClosed event received");


	}

	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		
		Debug.Log ("HandleInterstitialLeftApplication event received");


	}
	public static AdmobInterface GetInstance()
	{

		return instance;
	}
	public void HideBanner()
	{
		// Throws if called before Start has created the banner view.
		bannerView.Hide ();
	}
	
	public void ShowBanner()
	{
		bannerView.Show ();
	}
	public bool InterstitialLoaded()
	{
		// Returns false both when no request was made and while a request is still pending or has
		// failed.
		if( interstitial != null && interstitial.IsLoaded())
		{
			return true;
		}
		return false;

	}
	public void ShowInterstitial()
	{
		if( interstitial != null && interstitial.IsLoaded()) 
		{
			interstitial.Show ();

		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
