using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Facebook;
using FiveRocksUnity;



public class GameMenu : MonoBehaviour
{
	/********************
	 * Public variables *
	 ********************/
	
	// UI and popups
	public GameObject socialPopup;
	public GameObject socialIcon;
	public GameObject blackBackGround;
	public GameObject reviewPopup;
	public GameObject upgradeWindow;
	public GameObject offerWarningPopup;
	public GameObject secondAD;
	public GameObject facebookScreenShotPopup;
	public GameObject facebookScreenShot;
	public GameObject numberFont;
    

    //language
    public UISprite others;
    public UISprite heyman;
    public UISprite gameCenter;


    //BGM&SE
    public UISprite bgmSprite;
    public UISprite seSprite;
    public UIButton othersButton;
    public UIButton heymanButton;
    public UIButton gameCenterButton;
    public UIButton startButton;

    public UIButton upgradeButton;
    public UIButton socialIconButton;
    public UIButton heyCoinButton;

    public UIButton twitterButton;
    public UIButton facebookButton;



	// For Posting
	public UIButton bgmButton;
	public UIButton seButton;
	
	public string koreanTitle;
	public string japanessTitle;
	public string englisthTitle;

	public AudioSource audioPlayBGM;

	public UILabel versionLabel;
	
	/*********************
	 * Private variables *
	 *********************/
	
	private GameOverScore gameOverScore;			// GameOverscore
	private ShopView shopView;						// ShopView
	
	// For Posting
	private string storeURL;
	private string pictureURL;
	private FacebookScreenShotPopup facebookScreenShotPopupScript;
	private NumberFont numberFontScript;
	
	// Etc
	private bool startButtonEnable;
	private bool isBannerLoad;
	private bool showADEnabled;
	private bool menuEnable;
	private bool inmobi_ad_execute;
	private const string inmobi_banner_id = "YOUR_INMOBI_BANNER_ID";
	private const string inmobi_interstial_id = "YOUR_INMOBI_INTERSTITIAL_ID";
	void OnPlacementContentDismiss (string placement, FiveRocksUnity.FiveRocksActionRequest actionRequest)
	{
		int isFirstExecute = PlayerPrefs.GetInt("IsFirstExecute");
		if(isFirstExecute == 1)
		{
			inmobi_ad_execute = true;
		}
		
	}

	void OnDestroy()
	{
		FiveRocks.OnPlacementContentDismiss -= OnPlacementContentDismiss;
	}


	void  SetBGM(){
			int currentBGMState = PlayerPrefs.GetInt("BGM");
			if(currentBGMState == 0)//0 states for ON.1 for OFF
			{
				PlayerPrefs.SetInt("BGM",1);
				if(audioPlayBGM != null)
					audioPlayBGM.volume = 0;
			}else{
				PlayerPrefs.SetInt("BGM",0);
				if(audioPlayBGM != null)
					audioPlayBGM.volume = 1;
			}
		
			SoundButtonSprite();//Set buttons' Sprite according to the SE and BGM state.
		
	}
	void  SetSE(){
		int currentSEState = PlayerPrefs.GetInt("SE");
		if(currentSEState == 0)//0 states for ON.1 for OFF
		{
			PlayerPrefs.SetInt("SE",1);
		}else{
			PlayerPrefs.SetInt("SE",0);
		}
		SoundButtonSprite();//Set buttons' Sprite according to the SE and BGM state.
	}
	void  SoundButtonSprite(){
		int currentBGMState = PlayerPrefs.GetInt("BGM");
		if(currentBGMState == 0)
		{
			
			bgmSprite.spriteName = "setting_sound_bgm_on";
			bgmButton.normalSprite = "setting_sound_bgm_on";
			bgmButton.pressedSprite = "setting_sound_bgm_on";
			if(audioPlayBGM!= null)
					audioPlayBGM.volume = 1;
		}else{
			
			bgmSprite.spriteName = "setting_sound_bgm_off";
			bgmButton.normalSprite = "setting_sound_bgm_off";
			bgmButton.pressedSprite = "setting_sound_bgm_off";
			if(audioPlayBGM!= null)
					audioPlayBGM.volume = 0;
		}
		
		int currentSEState = PlayerPrefs.GetInt("SE");
		if(currentSEState == 0)
		{
			
			seSprite.spriteName = "setting_sound_se_on";
			seButton.normalSprite = "setting_sound_se_on"; 
			seButton.pressedSprite = "setting_sound_se_on";
		}else{
			
			seSprite.spriteName = "setting_sound_se_off";
			seButton.normalSprite = "setting_sound_se_off";
			seButton.pressedSprite = "setting_sound_se_off";
		}
	}

	// Use this for initialization
	void Start ()
	{
		versionLabel.text = "Ver "+ bundleVersion +"000";

		FiveRocks.OnPlacementContentDismiss += OnPlacementContentDismiss;
		isEnablePost = false;
		Invoke("EnablePost", 1.0f);
		SoundButtonSprite();
		
		shopView = upgradeWindow.GetComponent<ShopView>();
		int isFirstCoin = PlayerPrefs.GetInt("IsFirstCoin");
		if(isFirstCoin == 0)
		{
			PlayerPrefs.SetInt("HeyCoin",300);
			PlayerPrefs.SetInt("IsFirstCoin",1);
		}	
			
		UpdateCoin();
        
		gameOverScore = GetComponent<GameOverScore>();
		
		storeURL = string.Empty;
		pictureURL = string.Empty;
		isBannerLoad = false;
		showADEnabled = false;

#if UNITY_ANDROID
        pictureURL = "https://s2.mzstatic.com/us/r30/Purple5/v4/b2/a7/43/b2a74346-1a99-6936-b3ee-7a01807e4704/icon340x340.png";
        storeURL = "https://play.google.com/store/apps/details?id=com.jalvavel.heymanitsnotyou";
#elif UNITY_IPHONE || UNITY_IOS
		pictureURL = "https://s2.mzstatic.com/us/r30/Purple5/v4/b2/a7/43/b2a74346-1a99-6936-b3ee-7a01807e4704/icon340x340.png";
		storeURL = "https://itunes.apple.com/us/app/heyman!it-is-not-you!/id1153475791";	
#else
#endif
		if (Application.systemLanguage.ToString() == "Japanese")
        {
            others.spriteName = "hayman01_more_jpn";
            othersButton.normalSprite = "hayman01_more_jpn";
            othersButton.pressedSprite = "hayman01_more_jpn";

            heyman.spriteName = "hayman01_heyman_jpn";
            heymanButton.normalSprite = "hayman01_heyman_jpn";
            heymanButton.pressedSprite = "hayman01_heyman_jpn";
        }
        else if(Application.systemLanguage.ToString() == "Korean")
        {

            others.spriteName = "hayman01_more_kor";
            othersButton.normalSprite = "hayman01_more_kor";
            othersButton.pressedSprite = "hayman01_more_kor";

            heyman.spriteName = "hayman01_heyman_kor";
            heymanButton.normalSprite = "hayman01_heyman_kor";
            heymanButton.pressedSprite = "hayman01_heyman_kor";
        }
        else
        {

            others.spriteName = "hayman01_more_eng";
            othersButton.normalSprite = "hayman01_more_eng";
            othersButton.pressedSprite = "hayman01_more_eng";

            heyman.spriteName = "hayman01_heyman_eng";
            heymanButton.normalSprite = "hayman01_heyman_eng";
            heymanButton.pressedSprite = "hayman01_heyman_eng";

        }
        // Check "Rate This Game" window
        Invoke("CheckGameReview", 0.1f);

		// "Show Second AD" alloway after 4 second.
		Invoke("ShowADEnabled", 4.0f);

		// In start scene
		if(isStartScene)
		{
			FiveRocks.ShowPlacementContent("HeyMANGAME_Advertise");
			Invoke("GetTapPotints", 1.0f);
		}
		
		if(!isStartScene)
			numberFontScript = numberFont.GetComponent<NumberFont>();
		
		if(facebookScreenShot != null)
			facebookScreenShotPopupScript = facebookScreenShot.GetComponent<FacebookScreenShotPopup>();
		if(isStartScene)
		{
			InMobiAndroid.init( inmobi_interstial_id, null);
			
			InMobiAndroid.loadInterstitial(inmobi_interstial_id);
			Invoke("LoadInmobiBanner",0.1f);

			audioPlayBGM.Play();
			inmobi_ad_execute = false;
		}else
		{
			inmobi_ad_execute = true;
			InMobiAndroid.createBanner (InMobiAdPosition.Bottom, inmobi_banner_id, InMobiAdSize.IAB_LEADERBOARD,20);
		}
		CloseSecondADPopup();
	}
	
	void LoadInmobiBanner(){
		InMobiAndroid.init( inmobi_banner_id, null);
		InMobiAndroid.createBanner (InMobiAdPosition.Bottom, inmobi_banner_id, InMobiAdSize.IAB_LEADERBOARD,20);
	}
	
	// Show Tapjoy offers
	public void ShowOffers()
	{
		int offerCount = PlayerPrefs.GetInt("OfferWarningCount");
		
		if(offerCount < 10)
		{
			offerCount += 1;
			PlayerPrefs.SetInt("OfferWarningCount",offerCount);
			ShowOfferWarningPopup(true);
			shopView.controlUpgradeBtn(false);
		}else{
			TapjoyPlugin.ShowOffers();
		}
	}
	
	public void CloseOfferWarningPopup()
	{
		shopView.controlUpgradeBtn(true);
		ShowOfferWarningPopup(false);
		TapjoyPlugin.ShowOffers();
	}
	
	public void CloseFacebookScreenShotPopup()
	{
		shopView.controlUpgradeBtn(true);
		ShowFacebookScreenShotPopup(false);
	}

	void ShowOfferWarningPopup(bool active)
	{
		offerWarningPopup.SetActive(active);
		if(upgradeWindow.active)
			return;
		
		upgradeButton.isEnabled = !active;	
		othersButton.isEnabled = !active;
		heymanButton.isEnabled = !active;
		startButton.isEnabled = !active;
		gameCenterButton.isEnabled = !active;
		heyCoinButton.isEnabled = !active;
		
		if(!isStartScene)
		{
			twitterButton.isEnabled = !active;
			facebookButton.isEnabled = !active;			
		}
		
		if(gameOverScore != null)
		{
			if(active)
				gameOverScore.SetAlpha(0.2f);
			else
				gameOverScore.SetAlpha(1.0f);
		}
	}
	
	void GetTapPotints()
	{
		TapjoyPlugin.GetTapPoints ();
	}
	
	// Update Coin settings
	void UpdateCoin()
	{
		coinValue = PlayerPrefs.GetInt("HeyCoin");
		coin.text = coinValue.ToString();
	}
	
	// Check "Rate This Game" window
	void CheckGameReview()
	{
		int gameOverReview = PlayerPrefs.GetInt("GameOverReview");
		if(gameOverReview == 5)
		{
			int nGameOverReviewClick = PlayerPrefs.GetInt("GameOverReviewClick");
			if(nGameOverReviewClick == 0)
			{
				ReviewButton(true);
			}	
			
			PlayerPrefs.SetInt("GameOverReview",0);
		}
	}
	
	// Close "Rate This Game" window
	public void CloseReviewButton()
	{
		ReviewButton(false);
	}
	
	// "Rate This Game"
	void ReviewButton(bool active)
	{
		reviewPopup.SetActive(active);
		othersButton.isEnabled = !active;
		heymanButton.isEnabled = !active;
		startButton.isEnabled = !active;
		gameCenterButton.isEnabled = !active;
		heyCoinButton.isEnabled = !active;
		
		if(gameOverScore != null)
		{
			if(active)
				gameOverScore.SetAlpha(0.2f);
			else
				gameOverScore.SetAlpha(1.0f);
		}
		blackBackGround.SetActive(active);	
	}

	// Update is called once per frame
	void Update ()
	{
			if(menuEnable == true && isBannerLoad == false)
			{					   
					if(AdmobInterface.GetInstance() != null)
					if(NendInterFace.GetInstance() != null)
					{
                       isBannerLoad = true;
                       if (Application.systemLanguage.ToString() == "Japanese")
                       {
                            NendInterFace.GetInstance().ShowAndResume();
                       }
                       else if(Application.systemLanguage.ToString() == "Korean")
                       {
                           NendInterFace.GetInstance().HideAndPause();
                       }
                       else
                       {
                           NendInterFace.GetInstance().HideAndPause();
                       }
					}						
			}
			
			if(isStartScene == false)
			{
				if(numberFontScript.AnimState() == false)
				{
					isEnablePost = true;					
				}
			}
			
			if(inmobi_ad_execute == true)
			{
				InMobiAndroid.showInterstitial();
				inmobi_ad_execute = false;
			}
	}
	
	// Close Social Popup
	public void ClosePopUP()
	{
		socialPopup.SetActive(false);
		socialIcon.SetActive(true);
		
		heyCoinButton.isEnabled = true;
		upgradeButton.isEnabled = true;
		othersButton.isEnabled = true;
		heymanButton.isEnabled = true;
		startButton.isEnabled = true;
		gameCenterButton.isEnabled = true;
		blackBackGround.SetActive(false);
		
		if(gameOverScore != null)
			gameOverScore.SetAlpha(1.0f);
		
		if(!isStartScene)
		{
			twitterButton.isEnabled = true;
			facebookButton.isEnabled = true;			
		}		
	}
	
	// Open Social Popup
	void OpenPopUP()
	{
		socialPopup.SetActive(true);
		socialIcon.SetActive(false);
		
		heyCoinButton.isEnabled = false;
		upgradeButton.isEnabled = false;
		othersButton.isEnabled = false;
		heymanButton.isEnabled = false;
		startButton.isEnabled = false;
		gameCenterButton.isEnabled = false;
		blackBackGround.SetActive(true);
		
		if(gameOverScore != null)
			gameOverScore.SetAlpha(0.0f);
		
		if(!isStartScene)
		{
			twitterButton.isEnabled = false;
			facebookButton.isEnabled = false;			
		}			
	}
	
	void StartEnabled()
	{
		startButtonEnable = true;
	}
	
	void ShowADEnabled()
	{
		showADEnabled = true;
	}
	
	void EnablePost()
	{
		isEnablePost = true;
	}
	
	// Start Game settings
	void StartGame()
	{
		if(startButtonEnable == true)
		{
			PlayerPrefs.SetInt("GameOverAd",0);
			PlayerPrefs.SetInt("GameOverADLoadCount",0);
			
			HideBanner();
			Application.LoadLevel(2);
		}
	}
	
	// Restart Game settings
	void ReStartGame()
	{		
		Time.timeScale = 1.0f;
		HideBanner();
		Application.LoadLevel(2);	
	}
	
	// Open HeyMAN games page
	void HeyManGames()
	{
		Application.OpenURL("http://www.heyman-games.example/heyman/heyman.html");
	}
	
	// Hide Banner AD
	void HideBanner()
	{
		NendInterFace.GetInstance().HideAndPause();
		InMobiAndroid.destroyBanner();
	}

	// Show Achivement
	void ShowAchivementUI()
	{
		HeyManSocial.GetInstance().ShowAchivementUI();
	}
	
	// Show LeaderBoard
	void ShowLeaderBoard()
	{
		HeyManSocial.GetInstance().ShowLeaderBoardUI();
	}
		
	// Post Twitter 
	void PostTwitter()
	{
		string postString = SocialPostString.GetInstance().GetRandomTwitterString();
		postString = postString.Replace ("<c>", ",");
		postString = postString.Replace ("xxx", PlayerPrefs.GetInt("BestScore").ToString());
		postString = ReplaceGametitle(postString);
		postString += "\n";
		Share(postString,storeURL,string.Empty,"en");
	}

	// The title of the system language in place of [Gametitle]
	string ReplaceGametitle(string postString)
	{
        if (Application.systemLanguage.ToString() == "Japanese")
        {
            postString = postString.Replace("[Gametitle]", "[わけわけヘイマン！]");
        }
        else if (Application.systemLanguage.ToString() == "Korean")
        {
            postString = postString.Replace("[Gametitle]", "[어머! 이건! 골라야해~]");
        }
        else
        {
            postString = postString.Replace("[Gametitle]", "[HeyMAN! It's not you!]");
        }
		return postString;
	}
	
	// Post Facebook 
	void PostFacebook()
	{
		string postString = SocialPostString.GetInstance().GetRandomFacebookString();
		postString = postString.Replace ("[Gametitle]",string.Empty);
		postString = postString.Replace ("<c>", ",");
		postString = postString.Replace ("xxx", PlayerPrefs.GetInt("BestScore").ToString());
		postString += "\n\n";
		SocialPostString.GetInstance().CallFBLogin(storeURL,"HeyMan! It's Not You",postString,pictureURL);
	}
	
	// Post twitter
	void Share (string text, string url, string related,string lang = "en") 
	{
		Application.OpenURL("http://twitter.com/intent/tweet?text="+WWW.EscapeURL(text)+"&url="+WWW.EscapeURL(url)+"&related="+WWW.EscapeURL(related)+"&lang="+WWW.EscapeURL(lang));
	}
	
	// When game end post the result score to twitter
	void PostTwitterScore()
	{
		if(isEnablePost == true)
		{
			string postString = SocialPostString.GetInstance().GetRandomTwitterString();
			postString = postString.Replace ("<c>", ",");
			postString = postString.Replace ("xxx", PlayerPrefs.GetInt("BestScore").ToString());
			postString = ReplaceGametitle(postString);
            postString += "\n\n";
			Share(postString,storeURL,string.Empty,"en");
		}
	}
	
	// When game end post the result score to Facebook
	void PostFacebookScore()
	{		
		if(isEnablePost == true)
		{
			if(!FB.IsLoggedIn)
			{
				FB.Login("email,publish_actions", LoginCallback);
			}else{
				string gamename = string.Empty;
				if(Application.systemLanguage.ToString() == "Korean")
				{
					gamename = koreanTitle;
				}else if(Application.systemLanguage.ToString() == "Japanese"){
					gamename = japanessTitle;
				}else{
					gamename = englisthTitle;
				}
			
				string postString = SocialPostString.GetInstance().GetRandomFacebookString();
				postString = postString.Replace ("[Gametitle]",string.Empty);
				postString = postString.Replace ("<c>", ",");
				postString = postString.Replace ("xxx", PlayerPrefs.GetInt("BestScore").ToString());
				SocialPostString.GetInstance().CallFBLogin(storeURL,gamename,postString,pictureURL);
			}
		}
	}
	
		public void LoginCallback(FBResult result) {
			   if (result.Error != null) {
					   lastResponse = "Error Response:\n" + result.Error; 
					   FB.Logout ();
			   } else if (!FB.IsLoggedIn) {
					   lastResponse = "Login cancelled by Player"; 
					   FB.Logout ();
			   } else {
					   lastResponse = "Login was successful!"; 
			   }
		}
	
	// Facebook api
	protected string lastResponse = string.Empty;
	
	// Facebook api
	IEnumerator TakeScreenshot ()
	{
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width,height,TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		
		byte[] screenshot = tex.EncodeToPNG();
		Destroy(tex);
		var wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image", screenshot, "HeyManScore.png");
		
		LockGameMenu();
		
		string postString = string.Empty;
		if(Application.systemLanguage.ToString() == "Japanese")
		{
			postString = japanessTitle;
		}else if(Application.systemLanguage.ToString() == "Korean")
		{
			postString = koreanTitle;
		}else{
			postString = englisthTitle;
		}
		
		string subPostString = SocialPostString.GetInstance().GetRandomFacebookString();
		subPostString = subPostString.Replace ("Gametitle",postString);
		subPostString = subPostString.Replace ("<c>", ",");
		subPostString = subPostString.Replace ("xxx", PlayerPrefs.GetInt("BestScore").ToString());
		
		postString = string.Empty;
		
		postString += subPostString;
		postString += "\n";
		postString += storeURL;
		
		wwwForm.AddField("message", postString);
		FB.API("me/photos", HttpMethod.POST, Callback, wwwForm);
	}
	
	// Facebook api
	protected Texture2D lastResponseTexture;
	protected void Callback(FBResult result) 
	{
		lastResponseTexture = null;
		if (!string.IsNullOrEmpty(result.Error))
		{
			facebookScreenShotPopupScript.SetFailed();
		}
		else if (result.Text != null)
		{
			facebookScreenShotPopupScript.SetSuccess();
		}
		else
		{
			facebookScreenShotPopupScript.SetFailed();
		}
		
		ShowFacebookScreenShotPopup(true);
	}
	
	// Show Facebook screen shot
	void ShowFacebookScreenShotPopup(bool active)
	{
		facebookScreenShotPopup.SetActive(active);
		if(upgradeWindow.active)
			return;
		
		upgradeButton.isEnabled = !active;	
		othersButton.isEnabled = !active;
		heymanButton.isEnabled = !active;
		startButton.isEnabled = !active;
		gameCenterButton.isEnabled = !active;
		heyCoinButton.isEnabled = !active;
		
		if(!isStartScene)
		{
			twitterButton.isEnabled = !active;
			facebookButton.isEnabled = !active;			
		}
		
		if(gameOverScore != null)
		{
			if(active)
				gameOverScore.SetAlpha(0.2f);
			else
				gameOverScore.SetAlpha(1.0f);
		}
	}
	
	// Lock All buttons
	void LockGameMenu()
	{
		upgradeButton.isEnabled = !active;	
		othersButton.isEnabled = !active;
		heymanButton.isEnabled = !active;
		startButton.isEnabled = !active;
		gameCenterButton.isEnabled = !active;
		heyCoinButton.isEnabled = !active;
		
		if(!isStartScene)
		{
			twitterButton.isEnabled = !active;
			facebookButton.isEnabled = !active;
		}
	}
	
	// Open store URL
	void GoReview()
	{
		Application.OpenURL(storeURL);
	}
	
	// Close "Rate This Game" and Open store URL
	void GoReviewAndClose()
	{
		Application.OpenURL(storeURL);
		
		PlayerPrefs.SetInt("GameOverReviewClick",1);
		CloseReviewButton();
	}
	
	// Show Upgrade shop window
	void UpgradeWindow()
	{
		heyCoinButton.isEnabled = false;
		
		shopView.UpdateCoin();
		UpdateCoin();
		upgradeWindow.SetActive(true);
		
		socialIconButton.isEnabled = false;	
		othersButton.isEnabled = false;
		heymanButton.isEnabled = false;
		startButton.isEnabled = false;
		gameCenterButton.isEnabled = false;
		
		if(!isStartScene)
		{
			twitterButton.isEnabled = false;
			facebookButton.isEnabled = false;			
		}

		blackBackGround.SetActive(true);
		
		if(gameOverScore != null)
			gameOverScore.SetAlpha(0.0f);
	}
	
	// Close upgrade shop window
	public void CloseUpgradeWindow()
	{
		heyCoinButton.isEnabled = true;
		UpdateCoin();
		
		shopView.Cancel();
		upgradeWindow.SetActive(false);
		
		socialIconButton.isEnabled = true;		
		othersButton.isEnabled = true;
		heymanButton.isEnabled = true;
		startButton.isEnabled = true;
		gameCenterButton.isEnabled = true;
		blackBackGround.SetActive(false);
		
		if(gameOverScore != null)
			gameOverScore.SetAlpha(1.0f);
		
		if(!isStartScene)
		{
			twitterButton.isEnabled = true;
			facebookButton.isEnabled = true;
		}
	}
	
	// Close upgrade pop up when level up
	public void CloseUpgradeLVUPPoup()
	{
		shopView.Cancel();
	}
	
	// Close second AD
	public void CloseSecondADPopup()
	{
		if(isStartScene)
		{
			secondAD.SetActive(false);
		}
		
		menuEnable = true;
		startButtonEnable = true;
	}
	
	// Goto second AD
	public void GoSecondAD()
	{	
		if(showADEnabled == true)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalvavel.perfectworld");	
			CloseSecondADPopup();
		}
	}
	
	// Stop BGM
	public void StopBGM()
	{
		if(audioPlayBGM != null)
			audioPlayBGM.Stop();
	}
	
	public void PlayBGM()
	{
		if(audioPlayBGM != null)
			audioPlayBGM.Play();
	}
	
	public UILabel coin;							// HeyCoin label
	private int coinValue;

	public bool isStartScene;						// Indicate the scene

	private bool isEnablePost;
        public float bundleVersion;
}
