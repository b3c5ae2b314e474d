/*
 * Drives the menu and result screens, and the helper classes they use, through text commands. Each
 * case then checks objects, player prefs, sprite and label values, and the console log. Every test
 * starts from fresh prefs and objects built by the Play base. Cases set prefs where they need
 * them, then send clicks, taps, keys and waits. Printed drains the log, so a check on it sees only
 * output since the previous call. The Korean and Japanese classes rerun parts with another system
 * language to check localized sprites, text and banners.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// One test a job of the menus (levels 0 and 3) and of the parts that other scripts use.
public class MenuTests : Play
{
	[Fact]
	public void StartMenuGivesFirstCoinsShowsLabelsAndAdsAndStartsTheGame()
	{
		// Half a second lets the menu start up, so the log taken next holds its start-up output.
		Do("wait 0.5");
		string printed = Printed();
		// Fresh prefs hold no coins, so the 300 in the pref and on the label come from the menu's
		// first-run grant.
		Assert.Equal(300, Pref("HeyCoin"));
		Assert.Equal("300", Text("coinLabel"));
		Assert.Equal("Ver 1.2000", Text("versionLabel"));
		Assert.Equal("hayman01_more_eng", Find("othersButton").GetComponent<UISprite>().spriteName);
		Assert.Contains("Audio: play menuBGM", printed);
		Assert.Contains("5Rocks: HeyMANGAME_Advertise shown", printed);
		Assert.Contains("InMobi: banner shown", printed);
		Assert.Null(Find("secondAD"));
		// Clicking start loads level 2 and brings in its common object.
		Do("click startButton");
		Assert.Equal(2, Engine.loadedLevel);
		Assert.NotNull(Find("common"));
	}

	[Fact]
	public void SoundButtonsToggleAndTheGameCountdownAndResultFollow()
	{
		// Each sound button flips its pref from 0 to 1, and the checks below show that 1 means
		// off: off sprites and a silent menu track.
		Do("wait 0.5", "click bgmButton", "click seButton");
		Assert.Equal(1, Pref("BGM"));
		Assert.Equal(1, Pref("SE"));
		Assert.Equal("setting_sound_bgm_off", Find("bgmButton").GetComponent<UISprite>().spriteName);
		Assert.Equal("setting_sound_se_off", Find("seButton").GetComponent<UISprite>().spriteName);
		Assert.Equal(0, Find("menuBGM").GetComponent<AudioSource>().volume);
		StartGame();
		// Pausing and resuming must leave the muted play track at volume 0.
		Do("tap pauseButton", "tap resumeButton");
		Assert.Equal(0, Find("playBGM").GetComponent<AudioSource>().volume);
		GameOver();
		string printed = Printed();
		// With both off, the game still plays its tracks and effects, only at volume 0.
		Assert.Contains("Audio: play playBGM, volume 0", printed);
		Assert.Contains("Audio: play countSE, volume 0", printed);
		Assert.Contains("Audio: play coinSE, volume 0", printed);
		// A second click turns the music back on.
		Do("click bgmButton");
		Assert.Equal("setting_sound_bgm_on", Find("bgmButton").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void ResultCountsScoresMarksOnlyABetterRecordAndAddsEarnedCoins()
	{
		// Three correct sorts at 100 each make 300, which only ties this best score, so no new
		// record may be marked.
		PlayerPrefs.SetInt("BestScore", 300);
		StartGame();
		Sort(times: 3);
		GameOver();
		Assert.Null(Find("newRecord"));
		// The result numbers count up, and 1.1 s lets them reach their final values.
		Do("wait 1.1");
		Assert.Equal(300, Number("resultScore"));
		Assert.Equal(300, Number("bestScore"));

		// Restart plays the countdown again, and 3.3 s gets past it, like the 3.2 s in StartGame.
		Do("click restartButton", "wait 3.3");
		Sort(times: 4);
		// AddHeyCoin, set before the round ends, becomes the shown reward: +3 now, and 300 + 3 =
		// 303 once the counting ends.
		PlayerPrefs.SetInt("AddHeyCoin", 3);
		GameOver();
		Assert.NotNull(Find("newRecord"));
		Assert.Equal("resultHeyman_best", SpriteOf("resultHeyman"));
		Assert.Equal("+3", Text("addHeyCoinLabel"));
		// The coin button stays disabled until the count-up has added the coins.
		Assert.False(Enabled("heyCoinButton"));
		Do("wait 1.1");
		Assert.Equal(400, Number("bestScore"));
		Assert.Equal(303, Pref("HeyCoin"));
		Assert.Equal("303", Text("coinLabel"));
		Assert.True(Enabled("heyCoinButton"));
		// SetNumberLabel returns the number with thousands separators, so 1234567 gives 1,234,567.
		Assert.Equal("1,234,567", Find("gameMenu").GetComponent<GameOverScore>().SetNumberLabel(1234567));
	}

	[Fact]
	public void ReviewPopupOpensAtTheFifthGameOverAndRatingOpensTheStore()
	{
		// A stored count of 5 makes a popup with a black background appear on the menu shortly
		// after start.
		PlayerPrefs.SetInt("GameOverReview", 5);
		Do("wait 0.2");
		Assert.NotNull(Find("blackBackGround"));
		Do("click closeReviewButton");
		Assert.Null(Find("blackBackGround"));
		StartGame();
		// Set to 4 just before the end so that this game over is the fifth; 0.2 s later the popup
		// shows and blocks restart.
		PlayerPrefs.SetInt("GameOverReview", 4);
		GameOver();
		Do("wait 0.2");
		Assert.NotNull(Find("reviewPopup"));
		Assert.False(Enabled("restartButton"));
		// Rating opens the store page, closes the popup, records the click and resets the count to
		// 0.
		Do("click goReviewButton");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.jalvavel.heymanitsnotyou", Printed());
		Assert.Null(Find("reviewPopup"));
		Assert.True(Enabled("restartButton"));
		Assert.Equal(1, Pref("GameOverReviewClick"));
		Assert.Equal(0, Pref("GameOverReview"));
	}

	[Fact]
	public void SocialPopupPostsTheBestScoreToTwitterAndFacebook()
	{
		PlayerPrefs.SetInt("BestScore", 1234);
		// The social popup disables the start button behind it until closed.
		Do("wait 1.1", "click socialIconButton");
		Assert.NotNull(Find("socialPopup"));
		Assert.False(Enabled("startButton"));
		Do("click twitterButton");
		string tweet = Printed();
		// The tweet must carry the best score and the percent-encoded store link, with no literal
		// Gametitle left in it.
		Assert.Matches("OpenURL http://twitter.com/intent/tweet\\?text=.*1234.*&url=https%3A%2F%2Fplay.google.com", tweet);
		Assert.DoesNotContain("Gametitle", tweet);
		// The constructor logs Facebook out, so the first share logs in before posting the feed
		// with the score.
		Do("click facebookButton");
		Assert.Matches("Facebook: logged in\\s+Facebook: feed https://play.google.com\\S+ HeyMan! It's Not You .*1234", Printed());
		// The screenshot is posted as a photo, and the result popup confirms the share.
		Do("click screenshotButton");
		Assert.Contains("Facebook: POST me/photos", Printed());
		Assert.Equal("You shared this post", Text("facebookResultLabel"));
		Do("click closeFacebookResultButton", "click closeSocialButton");
		Assert.Null(Find("facebookResultPopup"));
		Assert.Null(Find("socialPopup"));
		Assert.True(Enabled("startButton"));
	}

	[Fact]
	public void LeaderboardAndAchievementsOpen()
	{
		Do("wait 0.5", "click gameCenterButton", "click socialIconButton", "click achievementsButton");
		string printed = Printed();
		Assert.Contains("Social: leaderboard shown", printed);
		Assert.Contains("Social: achievements shown", printed);
	}

	[Fact]
	public void ShopShowsUpgradesAndBuysOneLevel()
	{
		// Opening the shop disables the start button beneath it.
		Do("wait 0.5", "click upgradeButton");
		Assert.False(Enabled("startButton"));
		// At level 0 the fever upgrade costs 100, its next level reads 5.5s, and no level pip
		// exists yet.
		Assert.Equal("LV 0", Text("feverItemLV"));
		Assert.Equal("100", Text("feverItemCost"));
		Assert.Equal("5.5s", Text("feverItemNextDesc"));
		Assert.Equal("0.2s", Text("potatoItemNextDesc"));
		Assert.Null(Find("feverItemPip0"));
		// Buying takes 100 of the 300 coins, stores level 1 under UpgradeLV0, adds the first pip
		// and opens the level-up popup.
		Do("click feverItemBuy");
		Assert.Equal(200, Pref("HeyCoin"));
		Assert.Equal(1, Pref("UpgradeLV0"));
		Assert.Equal("200", Text("shopCoinLabel"));
		Assert.Equal("LV 1", Text("feverItemLV"));
		Assert.NotNull(Find("feverItemPip0"));
		Assert.NotNull(Find("lvUpPopup"));
		Do("click closeLvUpButton");
		Assert.Null(Find("lvUpPopup"));
		// Closing the shop refreshes the menu's coin label and enables start again.
		Do("click closeUpgradeButton");
		Assert.Null(Find("upgradeWindow"));
		Assert.Equal("200", Text("coinLabel"));
		Assert.True(Enabled("startButton"));
	}

	[Fact]
	public void OfferWarningShowsTenTimesAndLocksTheShopThenTheWallOpens()
	{
		// While the count is low, asking for coins first shows a warning, counts it and disables
		// buying; closing it then opens the offer wall.
		Do("wait 0.5", "click upgradeButton", "click getCoinButton");
		Assert.NotNull(Find("offerWarningPopup"));
		Assert.Equal(1, Pref("OfferWarningCount"));
		Assert.False(Enabled("feverItemBuy"));
		Do("click closeOfferWarningButton");
		Assert.Contains("Tapjoy: offer wall shown", Printed());
		Assert.True(Enabled("feverItemBuy"));

		// At a count of 10 the warning is skipped, and the menu coin button opens the wall at
		// once.
		PlayerPrefs.SetInt("OfferWarningCount", 10);
		Do("click closeUpgradeButton", "click heyCoinButton");
		Assert.Null(Find("offerWarningPopup"));
		Assert.Contains("Tapjoy: offer wall shown", Printed());
	}

	[Fact]
	public void MoreGamesAndReviewLinksOpen()
	{
		Do("wait 0.5", "click heymanButton", "click reviewButton");
		string printed = Printed();
		Assert.Contains("OpenURL http://www.heyman-games.example/heyman/heyman.html", printed);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.jalvavel.heymanitsnotyou", printed);
	}

	[Fact]
	public void BackKeyClosesTheTopmostPopupElseAsksForTheBanner()
	{
		// Escape closes only the topmost popup, here the social popup.
		Do("wait 0.5", "click socialIconButton", "key escape");
		Assert.Null(Find("socialPopup"));
		// With the level-up popup over the shop, escape removes just that popup and leaves the
		// shop open.
		Do("click upgradeButton", "click feverItemBuy", "key escape");
		Assert.Null(Find("lvUpPopup"));
		Assert.NotNull(Find("upgradeWindow"));
		Do("key escape");
		Assert.Null(Find("upgradeWindow"));
		// Drains the log so the next check sees only what the final escape printed.
		Printed();
		// With nothing left open, escape asks the platform for the popup banner instead.
		Do("key escape");
		Assert.Contains("Android: ShowPopupBanner", Printed());
	}

	[Fact]
	public void AdsLoadBannersAndInterstitialsStopAndRestartTheMusic()
	{
		// With IsFirstExecute at 1 the menu shows an interstitial; Assert.Single fails if the log
		// line appears twice.
		PlayerPrefs.SetInt("IsFirstExecute", 1);
		Do("wait 0.5");
		string printed = Printed();
		Assert.Contains("AdMob: banner loaded", printed);
		Assert.Contains("InMobi: banner shown", printed);
		Assert.Contains("Nend: banner hidden", printed);
		Assert.Single(printed.Split('\n'), line => line == "InMobi: interstitial shown");
		Assert.DoesNotContain("InMobi: no interstitial to show", printed);
		// Showing an interstitial stops the menu track and plays it again afterwards.
		AdmobInterface.GetInstance().loadInterstitial();
		AdmobInterface.GetInstance().ShowInterstitial();
		Assert.Matches("Audio: stop menuBGM[\\s\\S]*Audio: play menuBGM", Printed());
		// A failed load also restarts the menu track, even with a null sender and empty arguments.
		AdmobInterface.GetInstance().HandleInterstitialFailedToLoad(null, new AdFailedToLoadEventArgs());
		Assert.Contains("Audio: play menuBGM", Printed());
	}

	[Fact]
	public void PoolHandsOutAndTakesBackCopies()
	{
		// Registers a prefab with the engine for the pool test script to copy.
		GameObject prefab = Engine.Prefab(new GameObject("pooled"));
		new GameObject("poolTest").AddComponent<GameObjectPoolTest>().heyMan = prefab;
		// After 0.1 s the pool holds 10 copies, and 2 of them are handed out and active.
		Do("wait 0.1");
		GameObject[] copies = Engine.objects.Where(o => o.name == "pooled(Clone)").ToArray();
		Assert.Equal(10, copies.Length);
		Assert.Equal(2, copies.Count(o => o.active));
		Assert.Equal(1f, Find("pooled(Clone)").transform.position.y);
		// DestroyAll removes the pooled copies from the scene.
		GameObjectPoolManager.DestroyAll();
		Assert.Null(Find("pooled(Clone)"));
	}

	[Fact]
	public void ViewportCameraFitsTheItemListCorners()
	{
		Do("wait 0.5", "click upgradeButton", "wait 0.1");
		Camera camera = Find("itemListCamera").GetComponent<Camera>();
		// The x and width are measured against 720, and y and the orthographic size against 1280,
		// to four decimals.
		Assert.Equal(110f / 720, camera.rect.x, 4);
		Assert.Equal(340f / 1280, camera.rect.y, 4);
		Assert.Equal(500f / 720, camera.rect.width, 4);
		Assert.Equal(500f / 1280, camera.orthographicSize, 4);
	}
}

public class KoreanTests : Play
{
	/// <summary>
	/// Starts the program with Korean as the system language.
	/// </summary>
	public KoreanTests() : base(SystemLanguage.Korean) { }

	[Fact]
	public void SpritesAndLabelsAreKorean()
	{
		// A fresh offer count makes the coin button show the warning, whose sprite carries the
		// Korean suffix.
		Do("wait 0.5", "click heyCoinButton");
		Assert.Equal("hayman01_more_kor", Find("othersButton").GetComponent<UISprite>().spriteName);
		Assert.Equal("coin_warning_kor", SpriteOf("coinWarning"));
		Do("click closeOfferWarningButton", "click socialIconButton", "click screenshotButton");
		Assert.Equal("게시물이 등록되었습니다", Text("facebookResultLabel"));
		Do("click closeFacebookResultButton", "click closeSocialButton");
		// Three ad continues left selects the remain3 sprite on the continue popup, placed at x
		// 0.89.
		PlayerPrefs.SetInt("ADContinueCount", 3);
		StartGame();
		WaitFor(() => Find("continuePopup") != null);
		Do("wait 0.1");
		Assert.Equal("ad_alert_kor", SpriteOf("adAlert"));
		Assert.Equal("remain3", SpriteOf("adRemain"));
		Assert.Equal(0.89f, Find("adRemain").transform.localPosition.x);
	}
}

public class JapaneseTests : Play
{
	public JapaneseTests() : base(SystemLanguage.Japanese) { }

	[Fact]
	public void SpritesAndTheNendBannerAreJapanese()
	{
		// In Japanese the menu shows the banner that the English run with IsFirstExecute hides.
		Do("wait 0.5");
		Assert.Equal("hayman01_heyman_jpn", Find("heymanButton").GetComponent<UISprite>().spriteName);
		Assert.Contains("Nend: banner shown", Printed());
	}
}
