/*
 * Builds each level's object tree in code and sets every component field the game scripts read, so
 * a level exists only after its builder runs. Program.Start registers StartMenu, Game and Result
 * in Engine.levels. Obj creates a named object, parents it, places it and sets it active or
 * hidden, and the other helpers stack one component or a sprite on such an object. Menu serves
 * both the start menu and the result level, with isStartScene choosing the button messages and the
 * extra parts. Many objects are shared between fields, so one object or Sprite can be reached from
 * several scripts at once.
 */
using UnityEngine;

// The levels as the scenes would hold them, built in code: 0 start menu, 2 game, 3 result. Every
// public field that a script reads is wired here; sprites are blank placeholders with names.
public static class Levels
{
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, so x and y are relative to the parent; with no
		// parent they place the object in the world.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		// Popups and overlays are built with active false, so they start hidden, and Program.Find
		// does not match them while they are inactive.
		go.SetActive(active);
		return go;
	}

	static GameObject SpriteObj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = Obj(name, parent, x, y, active);
		// Each blank Sprite takes the object's name, which is what Program's show command prints
		// as sprite= for that renderer.
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		return go;
	}

	static T Widget<T>(string name, GameObject parent = null) where T : Component, new()
	{
		// The widget sits at its parent's origin, or at the world origin when parent is null, and
		// is always active.
		return Obj(name, parent).AddComponent<T>();
	}

	static UIButton Button(string name, GameObject parent, GameObject target, string functionName)
	{
		// target and functionName are the object and the message name the button is wired to. Menu
		// buttons target the gameMenu object, upgrade buy buttons target the upgrade window that
		// holds ShopView, and the left and right buttons target the manager.
		UIButton button = Widget<UIButton>(name, parent);
		button.target = target;
		button.functionName = functionName;
		return button;
	}

	static UISprite SpriteOf(UIButton button)
	{
		// The UISprite goes on the button's own object, so each pair of fields such as
		// othersButton and others points at one object.
		return button.gameObject.AddComponent<UISprite>();
	}

	static AudioSource Audio(string name, GameObject parent)
	{
		return Widget<AudioSource>(name, parent);
	}

	static Sprite[] Sprites(params string[] names)
	{
		Sprite[] sprites = new Sprite[names.Length];
		// The array keeps argument order, and the scripts that read these arrays pick entries by
		// index.
		for (int i = 0; i < names.Length; i++) sprites[i] = new Sprite(names[i]);
		return sprites;
	}

	static NumberFont Font(GameObject go)
	{
		NumberFont font = go.AddComponent<NumberFont>();
		// The digits are listed 0 to 9 because NumberFont picks a sprite by the character minus
		// '0'; for "7" it uses numberSprites[7].
		font.numberSprites = Sprites("0", "1", "2", "3", "4", "5", "6", "7", "8", "9");
		return font;
	}

	static BoxCollider2D Box(GameObject go, float width, float height)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		return box;
	}

	static void MainCamera()
	{
		// Menu and Game both call this first; Program's tap command converts positions through
		// Camera.main.
		Obj("mainCamera").AddComponent<Camera>();
	}

	// Level 0 holds the object kept across levels.
	public static void StartMenu()
	{
		// Only level 0 builds this object, so Program.Start must load level 0 first. HeyManSocial
		// and SocialPostString set their static instances from it in Start.
		GameObject common = Obj("common");
		common.AddComponent<CommonData>();
		AdmobInterface admob = common.AddComponent<AdmobInterface>();
		admob.androidBannerAPIKey = "YOUR_ADMOB_BANNER_ID";
		admob.androidIntersitialAPIKey = "YOUR_ADMOB_INTERSTITIAL_ID";
		admob.androidIntersitialContinueFreeAPIKey = "YOUR_ADMOB_CONTINUE_ID";
		// The banner component sits on the same object, and NendInterFace's ShowAndResume and
		// HideAndPause act on it.
		common.AddComponent<NendInterFace>().banner = common.AddComponent<NendAdBanner>();
		HeyManSocial social = common.AddComponent<HeyManSocial>();
		// HeyManSocial passes whatever board string it is given straight to Social.ReportScore.
		social.leaderBoardName = "BEST_SCORE";
		social.leaderBoardComboName = "BEST_COMBO";
		common.AddComponent<SocialPostString>();
		Menu(true);
	}

	public static void Result()
	{
		// The result level builds no common object of its own; it relies on the one from level 0
		// that is kept across levels.
		Menu(false);
	}

	/// <summary>
	/// Start and result differ in five ways: the start or restart message, menu music only at
	/// start, where the post buttons sit and what they send, secondAD visible only at start, and
	/// GameOverScore added only for the result.
	/// </summary>
	static void Menu(bool isStartScene)
	{
		MainCamera();
		GameObject menu = Obj("gameMenu");
		GameMenu gm = menu.AddComponent<GameMenu>();
		gm.isStartScene = isStartScene;
		gm.bundleVersion = 1.2f;
		gm.koreanTitle = "어머! 이건! 골라야해~";
		gm.japanessTitle = "わけわけヘイマン！";
		gm.englisthTitle = "HeyMAN! It's not you!";
		gm.versionLabel = Widget<UILabel>("versionLabel");
		gm.coin = Widget<UILabel>("coinLabel");
		gm.othersButton = Button("othersButton", null, menu, "ShowOffers");
		gm.others = SpriteOf(gm.othersButton);
		gm.heymanButton = Button("heymanButton", null, menu, "HeyManGames");
		gm.heyman = SpriteOf(gm.heymanButton);
		gm.gameCenterButton = Button("gameCenterButton", null, menu, "ShowLeaderBoard");
		gm.gameCenter = SpriteOf(gm.gameCenterButton);
		// The same field holds the restart button in the result level, so code reading startButton
		// gets whichever one was built.
		gm.startButton = isStartScene ? Button("startButton", null, menu, "StartGame") : Button("restartButton", null, menu, "ReStartGame");
		gm.upgradeButton = Button("upgradeButton", null, menu, "UpgradeWindow");
		gm.socialIconButton = Button("socialIconButton", null, menu, "OpenPopUP");
		// socialIcon is the button's own object, not a separate sprite.
		gm.socialIcon = gm.socialIconButton.gameObject;
		gm.heyCoinButton = Button("heyCoinButton", null, menu, "ShowOffers");
		gm.bgmButton = Button("bgmButton", null, menu, "SetBGM");
		gm.bgmSprite = SpriteOf(gm.bgmButton);
		gm.seButton = Button("seButton", null, menu, "SetSE");
		gm.seSprite = SpriteOf(gm.seButton);
		// No field keeps the review button; it is reached only through its own click.
		Button("reviewButton", null, menu, "GoReview");
		// In the result level audioPlayBGM is never set and stays null.
		if (isStartScene) gm.audioPlayBGM = Audio("menuBGM", menu);

		gm.socialPopup = Obj("socialPopup", null, 0, 0, false);
		Button("closeSocialButton", gm.socialPopup, menu, "ClosePopUP");
		Button("achievementsButton", gm.socialPopup, menu, "ShowAchivementUI");
		Button("screenshotButton", gm.socialPopup, menu, "TakeScreenshot");
		// At start the post buttons sit inside the social popup and send PostTwitter and
		// PostFacebook. In the result they are top-level and send the score-posting messages.
		GameObject postParent = isStartScene ? gm.socialPopup : null;
		gm.twitterButton = Button("twitterButton", postParent, menu, isStartScene ? "PostTwitter" : "PostTwitterScore");
		gm.facebookButton = Button("facebookButton", postParent, menu, isStartScene ? "PostFacebook" : "PostFacebookScore");
		gm.blackBackGround = SpriteObj("blackBackGround", null, 0, 0, false);

		gm.reviewPopup = Obj("reviewPopup", null, 0, 0, false);
		Button("goReviewButton", gm.reviewPopup, menu, "GoReviewAndClose");
		Button("closeReviewButton", gm.reviewPopup, menu, "CloseReviewButton");

		gm.upgradeWindow = Obj("upgradeWindow", null, 0, 0, false);
		// Item gives its buy buttons the upgrade window as their target, so BuyUpgrade0 and
		// BuyUpgrade2 reach this ShopView. The fever item maps to UpgradeLV0 and the potato item
		// to UpgradeLV2.
		ShopView shop = gm.upgradeWindow.AddComponent<ShopView>();
		shop.coin = Widget<UILabel>("shopCoinLabel", gm.upgradeWindow);
		shop.feverItem = Item("feverItem", gm.upgradeWindow, "BuyUpgrade0");
		shop.potatoItem = Item("potatoItem", gm.upgradeWindow, "BuyUpgrade2");
		// The level-up popup is a hidden child of the window; ShopView.Buy shows it, and its close
		// button sends CloseUpgradeLVUPPoup to the menu.
		shop.lvUpPopup = Obj("lvUpPopup", gm.upgradeWindow, 0, 0, false);
		Button("closeLvUpButton", shop.lvUpPopup, menu, "CloseUpgradeLVUPPoup");
		Button("closeUpgradeButton", gm.upgradeWindow, menu, "CloseUpgradeWindow");
		Button("getCoinButton", gm.upgradeWindow, menu, "ShowOffers");
		// The item list gets its own camera. Its corners are local to the window at (-2.5, 2) and
		// (2.5, -3), a 5 by 5 area.
		UIViewport viewport = Obj("itemListCamera", gm.upgradeWindow).AddComponent<UIViewport>();
		viewport.gameObject.AddComponent<Camera>();
		viewport.topLeft = Obj("itemListTopLeft", gm.upgradeWindow, -2.5f, 2f).transform;
		viewport.bottomRight = Obj("itemListBottomRight", gm.upgradeWindow, 2.5f, -3f).transform;

		gm.offerWarningPopup = Obj("offerWarningPopup", null, 0, 0, false);
		// The warning's sprite list runs Korean, Japanese, English.
		SpriteObj("coinWarning", gm.offerWarningPopup).AddComponent<CoinWarning>().coinWarningFonts = Sprites("coin_warning_kor", "coin_warning_jpn", "coin_warning_eng");
		Button("closeOfferWarningButton", gm.offerWarningPopup, menu, "CloseOfferWarningPopup");

		// The second-ad popup starts visible in the start menu only.
		gm.secondAD = Obj("secondAD", null, 0, 0, isStartScene);
		Button("goSecondADButton", gm.secondAD, menu, "GoSecondAD");
		Button("closeSecondADButton", gm.secondAD, menu, "CloseSecondADPopup");

		gm.facebookScreenShotPopup = Obj("facebookResultPopup", null, 0, 0, false);
		// Both fields, and the script's popup field below, name the same object.
		gm.facebookScreenShot = gm.facebookScreenShotPopup;
		FacebookScreenShotPopup facebookResult = gm.facebookScreenShot.AddComponent<FacebookScreenShotPopup>();
		facebookResult.label = Widget<UILabel>("facebookResultLabel", gm.facebookScreenShotPopup);
		facebookResult.popup = gm.facebookScreenShotPopup;
		Button("closeFacebookResultButton", gm.facebookScreenShotPopup, menu, "CloseFacebookScreenShotPopup");

		BackButtonPopup back = Obj("backButton").AddComponent<BackButtonPopup>();
		back.popup = gm.socialPopup;
		back.gameMenu = menu;
		// BackButtonPopup's reviewButton field holds the review popup object, not a button.
		back.reviewButton = gm.reviewPopup;
		back.upgradeWindow = gm.upgradeWindow;
		back.upgradeLVUPPopup = shop.lvUpPopup;
		back.showOfferWarningPopup = gm.offerWarningPopup;
		back.secondADPopup = gm.secondAD;

		// Everything past this return is built for the result level only.
		if (isStartScene) return;
		GameOverScore result = menu.AddComponent<GameOverScore>();
		// The chained assignment makes result.score and gm.numberFont the same object, a digit row
		// starting at (-1, 2) whose digits step right by NumberFont's digitWidth.
		result.score = gm.numberFont = Font(Obj("resultScore", null, -1f, 2f)).gameObject;
		result.bestScore = Font(Obj("bestScore", null, -1f, 1f)).gameObject;
		result.newRecord = SpriteObj("newRecord", null, 0, 3f);
		result.heyMan = SpriteObj("resultHeyman", null, 0, -2f);
		// heyManNormal is the very Sprite the result character starts with, and heyManBestScore is
		// a second one to swap in.
		result.heyManNormal = result.heyMan.GetComponent<SpriteRenderer>().sprite;
		result.heyManBestScore = new Sprite("resultHeyman_best");
		result.getCoinAudio = Audio("coinSE", menu);
		result.addHeyCoinLabel = Widget<UILabel>("addHeyCoinLabel");
		// The result reuses the menu's HeyCoin button and coin label rather than building its own.
		result.heyCoinButton = gm.heyCoinButton;
		result.heyCoinLabel = gm.coin;
	}

	static UIUpgradeItem Item(string name, GameObject shop, string buy)
	{
		// One upgrade row holds an icon, Common.maxLV level pips (10), a buy button, two level
		// labels, two descriptions and a cost label.
		UIUpgradeItem item = Widget<UIUpgradeItem>(name, shop);
		GameObject go = item.gameObject;
		item.spName = Widget<UISprite>(name + "Icon", go);
		item.count = new GameObject[Common.maxLV];
		// Each pip is its own UISprite child, so there is one pip per level, named Pip0 to Pip9.
		for (int i = 0; i < Common.maxLV; i++) item.count[i] = Widget<UISprite>(name + "Pip" + i, go).gameObject;
		item.btnBuy = Button(name + "Buy", go, shop, buy);
		// In both label pairs, index 0 is the label named for the current level and index 1 the
		// one for the next.
		item.lbLV = new UILabel[] { Widget<UILabel>(name + "LV", go), Widget<UILabel>(name + "NextLV", go) };
		item.lbDesc = new UILabel[] { Widget<UILabel>(name + "Desc", go), Widget<UILabel>(name + "NextDesc", go) };
		item.lbCost = Widget<UILabel>(name + "Cost", go);
		return item;
	}

	public static void Game()
	{
		// Builds the round: the manager with its tuning numbers and prefabs, and the HUD, clock,
		// countdown, tutorial and pause and continue popups, all wired to it.
		MainCamera();
		GameObject manager = Obj("heymanManager");
		HeymanManager hm = manager.AddComponent<HeymanManager>();
		hm.totalHeyManCount = 7;
		hm.intervalDistanceSize = 0.1f;
		hm.intervalDistancePositionValue = 0.1f;
		hm.feverCount = 10;
		hm.potatoCount = 5;
		hm.addTimeValue = 2f;
		hm.addContinueTime = 10f;
		hm.defaultScore = 100;
		// The four appear counts rise from 1000 through 3000 and 6000 to 10000.
		hm.threeCharacterAppearCount = 1000;
		hm.fourCharacterAppearCount = 3000;
		hm.fiveCharacterAppearCount = 6000;
		hm.sixCharacterAppearCount = 10000;
		// Indices 0 to 2 are the heymen and 3 to 5 the enemies. The same Sprite instances go to
		// the manager here and to the pin set below.
		Sprite[] kinds = Sprites("heyman_black", "heyman_green", "heyman_red", "enemy_blue", "enemy_purple", "enemy_red");
		hm.blackHeymManSprite = kinds[0];
		hm.greenHeymManSprite = kinds[1];
		hm.redHeymManSprite = kinds[2];
		hm.blueEnemySprite = kinds[3];
		hm.purpleEnemySprite = kinds[4];
		hm.redEnemySprite = kinds[5];
		hm.potatoSprite = new Sprite("potato");
		hm.feverHeyManSprite = Sprites("fever0", "fever1", "fever2", "fever3", "fever4");
		hm.heyMan = Engine.Prefab(SpriteObj("character", null, 0, -3f));
		// HeymanEffect is added to what Engine.Prefab returned, so copies instantiated from
		// hm.heyManEffect carry it.
		hm.heyManEffect = Engine.Prefab(SpriteObj("effect"));
		hm.heyManEffect.AddComponent<HeymanEffect>();
		hm.sweat = Engine.Prefab(SpriteObj("sweat"));
		hm.potatoEffect = Engine.Prefab(SpriteObj("potatoEffect"));
		hm.successAudioSource = Audio("successSE", manager);
		hm.wrongAudioBGM = Audio("wrongSE", manager);
		hm.addCharacterAudioBGM = Audio("addCharacterSE", manager);
		hm.takePotatoAudioBGM = Audio("potatoSE", manager);
		hm.audioPlayBGM = Audio("playBGM", manager);
		hm.audioFeverBGM = Audio("feverBGM", manager);

		// The pin set sits at y 4 with six pins in two columns at x ±2.5 and local rows 1, 0 and
		// -1, which puts them at world y 5, 4 and 3.
		hm.characterPinSetUI = Obj("pinSet", null, 0, 4f);
		CharacterPinSet pins = hm.characterPinSetUI.AddComponent<CharacterPinSet>();
		pins.blackHeymManPinSetSprite = kinds[0];
		pins.greenHeymManPinSetSprite = kinds[1];
		pins.redHeymManPinSetSprite = kinds[2];
		pins.blueEnemyPinSetSprite = kinds[3];
		pins.purpleEnemyPinSetSprite = kinds[4];
		pins.redEnemyPinSetSprite = kinds[5];
		pins.topLeftPinSet = SpriteObj("topLeftPin", hm.characterPinSetUI, -2.5f, 1f);
		pins.topRightPinSet = SpriteObj("topRightPin", hm.characterPinSetUI, 2.5f, 1f);
		pins.centerLeftPinSet = SpriteObj("centerLeftPin", hm.characterPinSetUI, -2.5f, 0f);
		pins.centerRightPinSet = SpriteObj("centerRightPin", hm.characterPinSetUI, 2.5f, 0f);
		pins.bottomLeftPinSet = SpriteObj("bottomLeftPin", hm.characterPinSetUI, -2.5f, -1f);
		pins.bottomRightPinSet = SpriteObj("bottomRightPin", hm.characterPinSetUI, 2.5f, -1f);

		hm.starEffectManager = Obj("starEffect");
		hm.starEffectManager.AddComponent<StarEffectManager>().star = Engine.Prefab(SpriteObj("star"));
		hm.scoreText = Font(Obj("score", null, -1f, 6f)).gameObject;
		hm.combo = Obj("combo", null, 1.5f, 2f);
		ComboScript combo = hm.combo.AddComponent<ComboScript>();
		combo.heyManManager = manager;
		combo.heyManLabel = SpriteObj("comboLabel", null, 1.5f, 2.5f, false);
		// The combo object carries both ComboScript and a NumberFont; its comboLabel starts
		// hidden.
		Font(hm.combo);
		hm.fever = SpriteObj("fever", null, 0, 1f, false);
		hm.fever.AddComponent<FeverSprite>();
		hm.backGround = Obj("backGround");
		// Index 0 is the normal background, shown at start, and index 1 the fever background,
		// hidden.
		hm.backGround.AddComponent<BackGroundScript>().backGrounds = new GameObject[] { SpriteObj("normalBackGround", hm.backGround), SpriteObj("feverBackGround", hm.backGround, 0, 0, false) };

		GameObject alertObj = SpriteObj("alertBackGround", null, 0, 0, false);
		AlertBackGround alert = alertObj.AddComponent<AlertBackGround>();
		alert.aleartCountSprite = SpriteObj("alertCount", null, 6.25f, 3.2f, false);
		// The chained assignment makes the count renderer start on the same Sprite that fiveSprite
		// holds.
		alert.fiveSprite = alert.aleartCountSprite.GetComponent<SpriteRenderer>().sprite = new Sprite("count5");
		alert.fourSprite = new Sprite("count4");
		alert.threeSprite = new Sprite("count3");
		alert.twoSprite = new Sprite("count2");
		alert.oneSprite = new Sprite("count1");
		alert.gameOverSprite = new Sprite("gameover");
		alert.heyManManager = manager;
		alert.audioSource = Audio("countSE", alertObj);
		alert.gameOverSource = Audio("gameOverSE", alertObj);
		hm.timeGauge = Obj("timeGauge", null, 0, 5f);
		TimeGauge gauge = hm.timeGauge.AddComponent<TimeGauge>();
		// TimeGauge scales gaugeBar's x by time left over this total; with 15 s left of 30 the bar
		// is at 0.5. It starts the countdown on alertBackGround at 5 s.
		gauge.totalTime = 30f;
		gauge.gauge = SpriteObj("gaugeBar", hm.timeGauge);
		gauge.alertBackGround = alertObj;

		hm.tutorialObj = SpriteObj("tutorial", null, 0, 0, false);
		hm.tutorialObj.AddComponent<TutorialCloser>().heyManManager = manager;
		hm.startAnimation = SpriteObj("startUp", null, 0, 0, false);
		hm.startAnimation.AddComponent<StartUp>();
		hm.pauseMenuButton = SpriteObj("pauseButton", null, 3f, 5.5f);
		// The pause button has a circle collider of radius 0.4 and no UIButton, so Program's click
		// command refuses it and only tap reaches it.
		hm.pauseMenuButton.AddComponent<CircleCollider2D>().radius = 0.4f;
		hm.leftButton = Button("leftButton", null, manager, "LeftButtonClick");
		hm.rightButton = Button("rightButton", null, manager, "RightButtonClick");

		hm.pausePopup = SpriteObj("pausePopup", null, 0, 0, false);
		hm.resumeButton = SpriteObj("resumeButton", hm.pausePopup);
		// ResumeButton compares the collider under a touch with this 2 by 1 box.
		Box(hm.resumeButton, 2f, 1f);
		ResumeButton resume = hm.resumeButton.AddComponent<ResumeButton>();
		resume.popup = hm.pausePopup;
		resume.heyManManager = manager;
		// ResumeButton and ContinueButton get the same two UIButtons the manager holds.
		resume.leftButton = hm.leftButton;
		resume.rightButton = hm.rightButton;

		hm.continuePopup = Obj("continuePopup", null, 0, 0, false);
		ContinueButton cont = hm.continuePopup.AddComponent<ContinueButton>();
		cont.popup = hm.continuePopup;
		cont.heyManManager = manager;
		cont.useCoinObj = SpriteObj("useCoinButton", hm.continuePopup, -1.5f, 0);
		cont.showADObj = SpriteObj("adButton", hm.continuePopup, 1.5f, 0);
		cont.cancelObj = SpriteObj("cancelButton", hm.continuePopup, 0, -2f);
		cont.continueObj = SpriteObj("continueButton", hm.continuePopup, 0, 1.5f);
		// The four continue choices each get a 1.2 by 1 box to be hit by touch.
		foreach (GameObject button in new GameObject[] { cont.useCoinObj, cont.showADObj, cont.cancelObj, cont.continueObj }) Box(button, 1.2f, 1f);
		cont.scorePopupObj = SpriteObj("scorePopup", hm.continuePopup, 0, 3f);
		cont.continueFontObj = SpriteObj("continueTitle", hm.continuePopup, 0, 4f);
		cont.alert = SpriteObj("adAlert", hm.continuePopup);
		// The label order is Korean, Japanese, then two English entries.
		cont.alert.AddComponent<ContinueADAlertFont>().labels = Sprites("ad_alert_kor", "ad_alert_jpn", "ad_alert_eng_one", "ad_alert_eng");
		cont.continueRemainNumber = SpriteObj("adRemain", hm.continuePopup);
		// Index 0 is remain1, so the sprite for n remaining sits at index n - 1.
		cont.continueRemainNumber.AddComponent<ContinueRemainNumber>().numbers = Sprites("remain1", "remain2", "remain3", "remain4", "remain5");
		cont.leftButton = hm.leftButton;
		cont.rightButton = hm.rightButton;
		cont.leftButtonObj = hm.leftButton.gameObject;
		cont.rightButtonObj = hm.rightButton.gameObject;
		// These button sprites start hidden and sit below the play area at x ±2.
		cont.leftButtonSprite = SpriteObj("leftButtonSprite", null, -2f, -5f, false);
		cont.rightButtonSprite = SpriteObj("rightButtonSprite", null, 2f, -5f, false);
		cont.heyCoinBackGround = SpriteObj("heyCoinBackGround", hm.continuePopup, 0, -4f);
		cont.heyCoinNumberFont = Font(Obj("heyCoinNumber", hm.continuePopup, 0, -4f)).gameObject;
	}
}
