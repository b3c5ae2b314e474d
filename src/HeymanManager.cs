/*
 * Runs one round of a two-button sorting game. A queue of characters is stacked into fixed slots,
 * and the player sends the front one left or right. Start builds the random left/right mapping and
 * the queue. Update turns key, touch and button presses into a pending move, and MoveHeyMans
 * checks that move against the mapping. A match updates score, combo, fever and the potato time
 * bonus, then recycles the front character to the back slot. A miss shakes the character and
 * cancels the combo. Game end saves counters to PlayerPrefs, reports achievements and scores, then
 * loads the result scene after a delay.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class HeymanManager : MonoBehaviour {

	/// <summary>
	/// Set in Start and returned by the instance method GetInstance, so it holds the most recently
	/// started manager.
	/// </summary>
	private static HeymanManager instance = null;
	public GameObject heyMan;
	public GameObject heyManEffect;
	public GameObject characterPinSetUI;
	public GameObject sweat;
	public GameObject potatoEffect;
	public GameObject starEffectManager;
	public GameObject scoreText;
	public GameObject combo;
	public GameObject fever;
	public GameObject backGround;
	public GameObject timeGauge;
	public GameObject tutorialObj;
	public GameObject startAnimation;
	public GameObject pausePopup;
	public GameObject resumeButton;
	public GameObject pauseMenuButton;
	public GameObject continuePopup;
	public Sprite blackHeymManSprite;
	public Sprite greenHeymManSprite;
	public Sprite redHeymManSprite;
	public Sprite blueEnemySprite;
	public Sprite purpleEnemySprite;
	public Sprite redEnemySprite;
	public Sprite potatoSprite;
	public Sprite[] feverHeyManSprite;
	public UIButton leftButton;
	public UIButton rightButton;

	private ResumeButton resumeButtonScript;
	private ContinueButton continueButtonScript;
	private CircleCollider2D pauseMenuButtonCollider;

	/// <summary>
	/// Number of character slots in the queue; the position and scale arrays and heyMansList are
	/// all sized by it.
	/// </summary>
	public int totalHeyManCount;
	public float intervalDistanceSize;
	public float intervalDistancePositionValue;
	private List<GameObject> heyMansList;
	/// <summary>
	/// Character kinds accepted by each button, read from GameObject.layer: 0–2 are the three
	/// characters, 3–5 their paired enemies (index + 3), 6 a fever character and 7 a potato.
	/// </summary>
	private List<int> leftIndexList;
	private List<int> rightIndexList;
	private List<int> characterIndexList;
	private List<int> totalIndexList;
	private StartUp startUp;
	private NumberFont scoreNumberFont;
	private NumberFont comboNumberFont;
	private CharacterPinSet characterPinSet;
	private StarEffectManager starEffectManagerScript;
	private ComboScript comboScript;
	private FeverSprite feverSprite;
	private BackGroundScript backGroundScript;
	private TimeGauge timeGaugeScript;

	/// <summary>
	/// Slot y positions and scales captured in Start, index 0 being the front slot; recycled
	/// characters are tweened back onto these values.
	/// </summary>
	private float[] heyManPostionYArray;
	private float[] heyManScaleArray;
	private float distanceSizeValue;
	private float distancePositionValue;

	/// <summary>
	/// Seconds since the last successful move; Update applies a pending press only after more than
	/// 0.1 s, which spaces out rapid inputs.
	/// </summary>
	private float inputTime;
	/// <summary>
	/// Sorting order handed to the next character; it only decreases, so each newly placed
	/// character is drawn behind all earlier ones.
	/// </summary>
	private int currentZOrder;

	public float leftButtonDelayTime;
	public float rightButtonDelayTime;
	public float buttonDelayTime;

	public int feverCount;
	public float feverTime;
	public int potatoCount;
	public float addTimeValue;
	public float addContinueTime;
	public int defaultScore;
	public int threeCharacterAppearCount;
	public int fourCharacterAppearCount;
	public int fiveCharacterAppearCount;
	public int sixCharacterAppearCount;

	/// <summary>
	/// How many of the six left/right entries can spawn; it starts at 2 and MoveHeyMans raises it
	/// one step per score threshold, up to 6.
	/// </summary>
	private int characterCount;

	private bool isLeftButton;
	/// <summary>
	/// Pending press set by keys or buttons and consumed by Update; isTocuhEnable clears it every
	/// frame while input is locked.
	/// </summary>
	private bool isTocuh;
	private bool isTocuhEnable;
	private bool isGameOver;
	private int isFirst;

	/// <summary>
	/// Success streak that drives fever, potatoes and the score multiplier; unlike comboCount it
	/// does not grow during fever.
	/// </summary>
	private int consecutivelyComboCount;
	private int comboCount;

	private int preBestComboCount;

	private int score;

	private GameObject obj;
	private int currentFeverAnimSpriteIndex;
	private bool isFever;
	/// <summary>
	/// Streak value at which fever (or the potato) last fired, so each multiple of feverCount or
	/// potatoCount fires only once per streak.
	/// </summary>
	private int feverAccmulateCount;
	private int potatoAccmulateCount;

	public AudioSource successAudioSource;
	public AudioSource wrongAudioBGM;
	public AudioSource addCharacterAudioBGM;
	public AudioSource takePotatoAudioBGM;
	public AudioSource audioPlayBGM;
	public AudioSource audioFeverBGM;

	private int potatoHitCount;
	private int missMatchCount;
	private int heyManComboCount;

	private bool isChangePlayBGM;
	private bool isChangeFeverBGM;

	private int reviewGameOverCount;

	public bool paused;
	private bool isContinue;

	private bool isEnableBGM;
	private bool isEnableSE;

	private bool isGameOverADLoaded;

	private string inmobiInterstialID = "YOUR_INMOBI_INTERSTITIAL_ID";



    public bool getIsContinue()
    {
        return isContinue;
    }
	void Start () {
		// Start reads upgrade levels and sound settings, builds the mapping and the queue, caches
		// components, then either starts the countdown or shows the tutorial.
		instance = this;
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		SetSound();

			// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install uses the first
			// entry of each upgrade table.
			int upgradeLV0 = PlayerPrefs.GetInt("UpgradeLV0");
			feverTime = Common.feverTimes[upgradeLV0];
			
			int upgradeLV2 = PlayerPrefs.GetInt("UpgradeLV2");
			// Added to the inspector value rather than replacing it, so the upgrade is a bonus on
			// top of the base potato time.
			addTimeValue += Common.potatoAddTimes[upgradeLV2];
			
			
			
			paused = false;
			isContinue = false;
			isChangePlayBGM = false;
			isChangeFeverBGM = false;

			iTween.Stop();
			iTween.Resume();
			
			distanceSizeValue = 1f;
			distancePositionValue = 0.8f;
			heyManPostionYArray = new float[totalHeyManCount];
			heyManScaleArray = new float[totalHeyManCount];
			heyMansList = new List<GameObject>();
			
			inputTime = 0f;
			currentZOrder = 0;
			
			buttonDelayTime = 0.01f;
			
			leftButtonDelayTime = 0.02f;
			rightButtonDelayTime = 0.02f;
			
			comboCount = 0;
			preBestComboCount = 0;
			consecutivelyComboCount = 0;
			currentFeverAnimSpriteIndex = 0;
			
			isTocuh = false;
			
			// Ten effect instances are spawned into the pool and then DestroyAll is called, before
			// any move uses the pool.
			GameObjectPoolManager.AddNewPoolObject(heyManEffect,10);
			for (int i = 0; i < 10; i++) 
			{
				GameObjectPoolManager.Spawn (heyManEffect, Vector3.zero, Quaternion.identity);
			}
			GameObjectPoolManager.DestroyAll();
			
			characterCount = 2;
			characterIndexList = new List<int>();
			leftIndexList = new List<int>();
			rightIndexList = new List<int>();
			totalIndexList = new List<int>();
			
			feverAccmulateCount = 0;
			potatoAccmulateCount = 0;
			
			isGameOver = false;
			
			// Builds a random permutation of 0..2 by drawing from a shrinking list, e.g. drawing
			// 1, then 2, then 0 gives characterIndexList [1, 2, 0].
			int characterKindCount = 3;
			
			for (int i = 0; i < characterKindCount; i++) {
				totalIndexList.Add (i);
			}
			for (int i = 0; i < characterKindCount; i++) {
				int num = UnityEngine.Random.Range (0, characterKindCount - i);
				
				characterIndexList.Add (totalIndexList [num]);
				totalIndexList.Remove (totalIndexList [num]);
			}
			
			// For each kind, a coin flip decides which side gets the character and which gets its
			// enemy (index + 3), so the two lists never hold the same value.
			for (int i = 0; i < characterKindCount; i++) {
				int leftOrRight = UnityEngine.Random.Range (0,2);
				if(leftOrRight==0){
					leftIndexList.Add(characterIndexList[i]);
					rightIndexList.Add(characterIndexList[i]+3);
				}else{
					leftIndexList.Add(characterIndexList[i]+3);
					rightIndexList.Add(characterIndexList[i]);
				}
			}
			characterPinSet = characterPinSetUI.GetComponent<CharacterPinSet> ();
			// The pin set shows all three left/right pairs in list order;
			// RespawnCharacterAndSprite picks from the same order, so the displayed pins match
			// what can spawn.
			characterPinSet.SetPinSetSprite (leftIndexList[0], rightIndexList[0], leftIndexList[1], rightIndexList[1], leftIndexList[2], rightIndexList[2]);
			
			
			// Slot i gets scale 0.7 - i * intervalDistanceSize and sits i * (1 - i *
			// intervalDistancePositionValue) above the prefab. With an interval of 0.1, slot 2 is
			// 2 * 0.8 = 1.6 higher.
			for (int i = 0; i < totalHeyManCount; i++) {
				distanceSizeValue = 0.7f - i * intervalDistanceSize;
				heyManScaleArray[i] =  distanceSizeValue;
				distancePositionValue =  1f - i * intervalDistancePositionValue;
				GameObject heyManObj = (GameObject)Instantiate(heyMan,new Vector3(heyMan.transform.position.x,heyMan.transform.position.y + i * distancePositionValue,heyMan.transform.position.z), Quaternion.identity);
				heyManObj.transform.localScale = new Vector3(distanceSizeValue,distanceSizeValue,1f);
				heyManPostionYArray[i] = heyManObj.transform.position.y;
				
				heyMansList.Add (heyManObj);
				// Sorting order is set before the sprite, so slot 0 gets order 0 and each later
				// slot draws behind it.
				SetZorderCharacter (heyManObj);
				RespawnCharacterAndSprite (heyManObj);
			}
			
			for (int i = 0; i < totalHeyManCount; i++) {
				
				iTween.MoveTo(heyMansList[i].gameObject, iTween.Hash( 
																			"y",heyMansList[i].gameObject.transform.position.y,
																			"easeType", "easeOutExpo", 
																			"time", 0.1f
																			));
			}
			isTocuhEnable = true;
			
			scoreNumberFont = scoreText.GetComponent<NumberFont>();
			score = 0;
			scoreNumberFont.SetNumberSprites(0,0);
			
			starEffectManagerScript = starEffectManager.GetComponent<StarEffectManager>();
			
			comboScript = combo.GetComponent<ComboScript>();
			comboNumberFont = combo.GetComponent<NumberFont>();
			
			feverSprite = fever.GetComponent<FeverSprite>();
			
			backGroundScript = backGround.GetComponent<BackGroundScript>();
			backGroundScript.ShowBackGround(false);
			
			getAchieveMentParameter();
			
			startUp = startAnimation.GetComponent<StartUp>();
			timeGaugeScript = timeGauge.GetComponent<TimeGauge>();
			
			isFever = false;
			
			resumeButtonScript = resumeButton.GetComponent<ResumeButton>();
			continueButtonScript = continuePopup.GetComponent<ContinueButton>();
			
			
			pauseMenuButtonCollider = pauseMenuButton.GetComponent<CircleCollider2D>();
			
			// Any value other than 1 shows the tutorial first; the tutorial's own code is expected
			// to call startGame.
			int isFirstExecute = PlayerPrefs.GetInt("IsFirstExecute");

			if(isFirstExecute == 1)
			{
				startGame ();
			}
			else 
			{
				tutorialObj.SetActive (true);
			}


	}
	/// <summary>
	/// A stored value of 0 (also the default for a missing key) means the sound is on; any other
	/// value mutes it. The isEnable flags gate the later BGM crossfades and volume restores.
	/// </summary>
	public void SetSound()
	{
		int bgm = PlayerPrefs.GetInt("BGM");
		if(bgm == 0 )
		{
			audioPlayBGM.volume = 1f;
			audioFeverBGM.volume = 1f;
			
			isEnableBGM = true;
		}
		else
		{
			audioPlayBGM.volume = 0f;
			audioFeverBGM.volume = 0f;
			
			isEnableBGM = false;
		}
		
		int se = PlayerPrefs.GetInt("SE");
		if(se==0)
		{
			successAudioSource.volume = 1f;
			wrongAudioBGM.volume = 1f;
			addCharacterAudioBGM.volume = 1f;
			takePotatoAudioBGM.volume = 1f;
			isEnableSE = true;
		}
		else
		{
			successAudioSource.volume = 0f;
			wrongAudioBGM.volume = 0f;
			addCharacterAudioBGM.volume = 0f;
			takePotatoAudioBGM.volume = 0f;
			isEnableSE = false;
		}
	}
		public HeymanManager GetInstance()
	{
		return instance;
	}
	/// <summary>
	/// Locks input and holds the time gauge during the start animation; after 3 seconds
	/// SetTouchEnable and TimeGaugeResume undo both.
	/// </summary>
	public void startGame()
	{
		startUp.StartAnimation ();
		isTocuhEnable = false;
		Invoke ("SetTouchEnable", 3);
		Invoke ("TimeGaugeResume", 3);
		timeGaugeScript.Stop ();

	}
	

	
	/// <summary>
	/// Achievement counters persist across games: they are loaded here, incremented during play and
	/// written back in GameEndAndChangeResultScene.
	/// </summary>
	private void getAchieveMentParameter()
	{
		potatoHitCount = PlayerPrefs.GetInt("PotatoHitCount");
		missMatchCount = PlayerPrefs.GetInt("MissMatchCount");
		heyManComboCount = PlayerPrefs.GetInt("HeyManComboCount");
	}

	
	private void TimeGaugeResume()
	{
		// Both tracks start looping together with the fever track muted, so the Update crossfade
		// only has to move volumes.
		audioPlayBGM.loop = true;
		audioPlayBGM.Play();

		audioFeverBGM.loop = true;
		audioFeverBGM.Play ();
		audioFeverBGM.volume = 0;
		
		timeGaugeScript.Resume ();
	}
	
	private void FrontCharacterAnimation(GameObject obj)
	{
		// Layers 0–2 stretch vertically and 3–5 horizontally in a looping spring; fever and potato
		// layers get no animation.
		if(obj.layer < 3)
		{
			iTween.ScaleTo(obj, iTween.Hash("x", 1.1f,"y",1.2f,
																		"loopType","loop",
																		"easeType", "spring", 
																		"time", 0.4f
																		));
		}else if(obj.layer < 6){
			iTween.ScaleTo(obj, iTween.Hash("x", 1.2f,"y",1.1f,
																		"loopType","loop",
																		"easeType", "spring", 
																		"time", 0.4f
																		));	
		}
	}
	
	
	
	/// <summary>
	/// Left draws from the first (characterCount + 1) / 2 entries and right from the first
	/// characterCount / 2. At characterCount 3 that is two left choices and one right; at 6 it is
	/// three each, the full lists. During fever, layer 6 is used instead.
	/// </summary>
	private void RespawnCharacterAndSprite(GameObject heyManObj)
	{
		
		if(!isFever)
		{
			int isLeftOrRightSide = UnityEngine.Random.Range (0, 2);
			if (isLeftOrRightSide == 0) {
				int num = UnityEngine.Random.Range (0, (characterCount + 1) / 2);
				SetSpriteGameObject (heyManObj, leftIndexList [num]);
			} else {
				int num = UnityEngine.Random.Range (0, characterCount / 2);
				SetSpriteGameObject (heyManObj, rightIndexList [num]);
			}
		}else{
			SetSpriteGameObject (heyManObj, 6);
		}
		
			
			
		// A potato replaces the chosen sprite each time the streak reaches a new multiple of
		// potatoCount. With potatoCount 10, streak 10 raises the accumulator to 10 and the next
		// potato waits for 20. potatoCount is a divisor here, so it must not be zero.
		if(consecutivelyComboCount > potatoAccmulateCount)
		{
			if(consecutivelyComboCount % potatoCount == 0)
			{
				potatoAccmulateCount += potatoCount;
				SetSpriteGameObject (heyManObj , 7);
			}
		}
	}

		//キャラクターの描画を行う。画像とキャラクター層の指定
	private void SetSpriteGameObject(GameObject obj,int characterIndex)
	{
		// Writes characterIndex into obj.layer as well as choosing the sprite; MoveHeyMans and
		// FailAction later read the kind back from the layer. Indexes outside 0–7 change only the
		// layer and colour.
		SpriteRenderer spriteRenderer = obj.GetComponent<SpriteRenderer>();

		// The colour is reset to opaque white because FailAction can leave a recycled character
		// tinted.
		spriteRenderer.color = new Color(1f,1f,1f,1f);
		
		obj.layer = characterIndex; 
		switch (characterIndex) 
		{
			// 黒ヘイマン
			case 0:
				spriteRenderer.sprite = blackHeymManSprite;
			break;
		
			//緑ヘイマン
			case 1:
				spriteRenderer.sprite = greenHeymManSprite;
			break;
		
			//赤ヘイマン
			case 2:
				spriteRenderer.sprite = redHeymManSprite;
			break;

			case 3:
				spriteRenderer.sprite = blueEnemySprite;
			break;
		
			case 4:
				spriteRenderer.sprite = purpleEnemySprite;
			break;
		
			case 5:
				spriteRenderer.sprite = redEnemySprite;
			break;
		
			case 6:
				// Pre-increment then modulo 5 cycles the fever sprites, e.g. index 4 becomes 5 % 5
				// = 0. feverHeyManSprite needs at least five entries.
				spriteRenderer.sprite = feverHeyManSprite[(++currentFeverAnimSpriteIndex)%5];
			break;

			case 7:
				spriteRenderer.sprite = potatoSprite;
			break;
				
		}
	}
	
	private void SetSprite(GameObject obj,Sprite sprite)
	{
		SpriteRenderer spriteRenderer = obj.GetComponent<SpriteRenderer>();
		
		spriteRenderer.sprite = sprite;
	}
	private void Update(){
		// The crossfades move 0.5 volume per second, so a track starting at 0.3 takes 1.4 s to
		// reach 1, and both are clamped when they finish. Time.deltaTime is zero while timeScale
		// is 0, so a paused fade does not advance.
		if(isChangePlayBGM)
		{
			audioPlayBGM.volume += Time.deltaTime *0.5f;
			audioFeverBGM.volume -= Time.deltaTime *0.5f;
			if(audioPlayBGM.volume >= 1f)
			{
				audioPlayBGM.volume = 1f;
				audioFeverBGM.volume = 0f;
				isChangePlayBGM = false;
			}
				
		}
		
		if(isChangeFeverBGM)
		{
			audioPlayBGM.volume -= Time.deltaTime *0.5f;
			audioFeverBGM.volume += Time.deltaTime *0.5f;
			if(audioFeverBGM.volume >= 1f)
			{
				audioFeverBGM.volume = 1f;
				audioPlayBGM.volume = 0f;
				isChangeFeverBGM = false;
			}	
		}
		
		inputTime += Time.deltaTime;
		
		if(!isTocuhEnable)
		{
			isTocuh = false;
		}
		
		// Only one pending press is kept; a second press before the 0.1 s gap overwrites the
		// direction and is applied once.
		if(isTocuh)
		{
			if(inputTime > 0.1f)
			{
				MoveHeyMans(isLeftButton);
				isTocuh = false;
			}
		}
		
		
		
		// The A and S keys set the same pending move as the left and right buttons.
		if(Input.GetKeyDown("a")) 
		{
			if(!isGameOver && !paused)
			{
				isLeftButton = true;
				isTocuh = true;
			}
		} 
		else if(Input.GetKeyDown("s"))
		{
			if(!isGameOver && !paused)
			{
				isLeftButton = false;
				isTocuh = true;
			}	
			
		}
		

        if(Input.touchCount == 1 && !isGameOver)
		{
			// A single new touch that lands on the pause button's collider pauses the game. This
			// is checked even while the touch lock is active, but not after game over or while the
			// tutorial is visible.
			if(Input.GetTouch(0).phase == TouchPhase.Began && !tutorialObj.active)
			{
				Vector3 p = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 p2d = new Vector2(p.x, p.y);
		    	if(pauseMenuButtonCollider == Physics2D.OverlapPoint(p2d))
		    	{
		    		UnityEngine.Time.timeScale = 0;
		    		paused = true;
		    		leftButton.enabled = false;
					leftButton.isEnabled = false;
		    		rightButton.isEnabled = false;
					rightButton.enabled = false;
					
		    		
		    		if(!pausePopup.active)
		    		pausePopup.SetActive(true);
		    		audioPlayBGM.volume = 0f;
		    		audioFeverBGM.volume = 0f;
		    		
	    			resumeButtonScript.ShowPausePopup();
		    	}
		    }
	    }
	    
	    // Escape only resumes from an open pause popup; it never opens one.
	    if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(pausePopup != null)
			{
				if(pausePopup.active)
				{
					resumeButtonScript.ClosePopupAndResume();	
				}
				
			}
	    }
		
	}
	
	/// <summary>
	/// Restores full volume to whichever track fits the current fever state after the pause menu
	/// muted both; it does nothing when BGM is turned off.
	/// </summary>
	public void rewindBGM()
	{
		if(!isEnableBGM)
			return;
		if(!isFever)
		{
			audioPlayBGM.volume = 1f;
		}else{
			audioFeverBGM.volume = 1f;
		}
	}
	
	private void checkMissMatchCountImmideately()
	{
		// Exact equality reports each milestone once, on the increment that reaches it; the
		// GameOver variants below catch any missed ones with >=.
		if(missMatchCount == 777)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("MISS777");
			}
		}
		else if(missMatchCount == 999)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("MISS999");
			}
		}
		else if(missMatchCount == 7777)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("MISS7777");
			}
		}
		else if(missMatchCount == 9999)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("MISS9999");
			}
		}
	}
	
	private void checkPotatoCountImmideately()
	{
		if(potatoHitCount == 10)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("POTATO10");
			}
		}
		else if(potatoHitCount == 100)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("POTATO100");
			}
		}
		else if(potatoHitCount == 500)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("POTATO500");
			}
		}
		else if(potatoHitCount == 1000)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("POTATO1000");
			}
		}
	}
	
	private void checkComboCountImmideately()
	{
		// comboCount - 1 matches the number shown on the combo display, since the first success of
		// a streak does not count as a combo.
		if((comboCount-1) == 20)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("COMBO20");
			}
		}
		else if((comboCount-1) == 100)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("COMBO100");
			}
		}
		else if((comboCount-1) == 200)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("COMBO200");
			}
		}
		else if((comboCount-1) == 500)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("COMBO500");
			}
		}
		else if((comboCount-1) == 1000)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("COMBO1000");
			}
		}
	}
	
	private void checkHeyManMatchCountImmideately()
	{
		if(heyManComboCount == 777)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("HEYMAN777");
			}
		}
		else if(heyManComboCount == 999)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("HEYMAN999");
			}
		}
		else if(heyManComboCount == 7777)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("HEYMAN7777");
			}
		}
		else if(heyManComboCount == 9999)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("HEYMAN9999");
			}
		}
	}
	
	
	//　一回でも新しく格納した値以下だったらアチーブメントを解除を行う
	private void checkMissMatchCountGameOver()
	{
		// Every threshold at or below the total is reported, e.g. 1000 misses reports both MISS777
		// and MISS999.
		if(missMatchCount >= 777)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("MISS777");
			}
		}
		
		if(missMatchCount >= 999)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("MISS999");
			}
		}
		
		if(missMatchCount >= 7777)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("MISS7777");
			}
		}
		
		if(missMatchCount >= 9999)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("MISS9999");
			}
		}
	}
	
	private void checkComboCountGameOver()
	{
		// Uses the combo still running at game end; a longer combo that was cancelled earlier was
		// already reported by checkComboCountImmideately.
		if((comboCount-1) >= 20)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("COMBO20");
			}
		}
		
		if((comboCount-1) >= 100)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("COMBO100");
			}
		}
		
		if((comboCount-1) >= 200)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("COMBO200");
			}
		}
		
		if((comboCount-1) >= 500)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("COMBO500");
			}
		}
		
		if((comboCount-1) >= 1000)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("COMBO1000");
			}
		}

	}
	
	private void checkHeyManMatchCountGameOver()
	{
		if(heyManComboCount >= 777)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("HEYMAN777");
			}
		}
		
		if(heyManComboCount >= 999)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("HEYMAN999");
			}
		}
		
		if(heyManComboCount >= 7777)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("HEYMAN7777");
			}
		}
		
		if(heyManComboCount >= 9999)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("HEYMAN9999");
			}
		}
	}
	
	private void checkPotatoCountGameOver()
	{
		if(potatoHitCount >= 10)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("POTATO10");
			}
		}
		
		if(potatoHitCount >= 100)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("POTATO100");
			}
		}
		
		if(potatoHitCount >= 500)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("POTATO500");
			}
		}
		
		if(potatoHitCount >= 1000)
		{
			if(HeyManSocial.GetInstance() != null)
			{
				HeyManSocial.GetInstance().SendReportClearAchivement("POTATO1000");
			}
		}
	}

	/// <summary>
	/// Restarts the fever track from its beginning at 0.3 volume and cancels any fade back to the
	/// play track, so the two fades never run together.
	/// </summary>
	private void ChangeFeverBGM()
	{
		if(isEnableBGM)
		{
			audioFeverBGM.Stop ();
			audioFeverBGM.Play();
			audioFeverBGM.volume = 0.3f;
			isChangeFeverBGM = true;
			isChangePlayBGM = false;
		}
	}
	
	/// <summary>
	/// Resolves one press against the front character, heyMansList[0]. Layers 6 and 7 are not in
	/// either side list but are below the miss limit only for 0–5, so fever characters and potatoes
	/// count as correct on both buttons.
	/// </summary>
	private void MoveHeyMans(bool isLeft)
	{
		if(isLeft)
		{
			if(!leftIndexList.Contains(heyMansList[0].gameObject.layer))
			{
				if(heyMansList[0].gameObject.layer < 6)
				{
					wrongAudioBGM.PlayOneShot(wrongAudioBGM.clip);
					
					missMatchCount++;
					checkMissMatchCountImmideately();
					// A miss leaves the queue unchanged, locks input for 0.5 s and cancels the
					// combo through comboScript.
					FailAction(heyMansList[0].gameObject);
					isTocuhEnable = false;
					Invoke("SetTouchEnable", 0.5f);
					
					comboScript.ComboCancel();
					return;
				}
			}
		}else{
			if(!rightIndexList.Contains(heyMansList[0].gameObject.layer))
			{
				if(heyMansList[0].gameObject.layer < 6)
				{
					wrongAudioBGM.PlayOneShot(wrongAudioBGM.clip);
					
					missMatchCount++;
					checkMissMatchCountImmideately();
					FailAction(heyMansList[0].gameObject);
					isTocuhEnable = false;
					Invoke("SetTouchEnable", 0.5f);
	
					comboScript.ComboCancel();
					
					return;
				}
			}
		}
		
		starEffectManagerScript.showStarEffect(heyMansList[0].gameObject.transform.position, 2);
		
		// The first success makes comboCount 1 but shows nothing; the combo display starts at the
		// second success, showing 1.
		comboCount++;
		if(comboCount >= 2)
		{
			checkComboCountImmideately();
			
			comboScript.ComboStart();
			comboNumberFont.SetNumberSprites(comboCount-1,0);
			
			// Fever starts when the streak reaches a new multiple of feverCount and fever is not
			// already running. It lasts feverTime seconds, and every queued character except
			// potatoes is switched to fever sprites on layer 6.
			if(consecutivelyComboCount > feverAccmulateCount)
			{
				if(consecutivelyComboCount % feverCount == 0)
				{
					if(!isFever)
					{
						feverAccmulateCount += feverCount;
						feverSprite.ShowFeverSprite();
						isFever = true;
						ChangeFeverBGM ();
						backGroundScript.ShowBackGround(isFever);	

						Invoke ("FeverEnd",feverTime);
						for (int i = 0; i < totalHeyManCount; i++) {
							if (heyMansList [i].gameObject.layer != 7) {
								currentFeverAnimSpriteIndex = i % 5;
								SetSprite (heyMansList [i].gameObject, feverHeyManSprite [currentFeverAnimSpriteIndex]);

								// Layer 6 is written directly here, without SetSpriteGameObject.
								// These characters stay on layer 6 after FeverEnd until they are
								// recycled, so they remain valid on either button.
								heyMansList [i].gameObject.layer = 6;
							}
						}


					}
				}
			}
		}
		
		// Each step truncates to int. With defaultScore 100 in fever and a streak of 40: 100 * 1.3
		// = 130, then 130 * 1.2 = 156.
		int addScore = defaultScore;
		
		if(isFever)
		{
			addScore = (int)(defaultScore * 1.3f);
		}
		addScore = (int)(addScore * getComboScoreMultiple());
		score += addScore;
		
		scoreNumberFont.SetNumberSprites(score,0);
		
		// The else-if chain adds at most one character kind per success, even if the score jumps
		// past several thresholds at once.
		if(score >= threeCharacterAppearCount && characterCount == 2)
		{
			addCharacterAudioBGM.Play();
			characterPinSet.ShowCenterCharacterPinSetSprite (0);
			characterCount++;
		}
		else if(score >= fourCharacterAppearCount && characterCount == 3)
		{
			addCharacterAudioBGM.Play();
			characterPinSet.ShowCenterCharacterPinSetSprite (1);
			characterCount++;
		}
		else if(score >= fiveCharacterAppearCount && characterCount == 4)
		{
			addCharacterAudioBGM.Play();
			characterPinSet.ShowBottomCharacterPinSetSprite (0);
			characterCount++;
		}
		else if(score >= sixCharacterAppearCount && characterCount == 5)
		{
			addCharacterAudioBGM.Play();
			characterPinSet.ShowBottomCharacterPinSetSprite (1);
			characterCount++;
		}
		
		// Running tweens are stopped so the new slot tweens below start from the characters'
		// current positions.
		for (int i = 0; i < totalHeyManCount; i++) {
			iTween.Stop(heyMansList[i].gameObject);
		}
		inputTime = 0f;
		
		
		obj = heyMansList[0];
		

		// Potatoes get no fly-out effect; other kinds spawn a pooled effect at the front slot with
		// the pressed direction and the character's sprite.
		if(obj.gameObject.layer != 7)
		{
			GameObject effectObj = GameObjectPoolManager.Spawn(heyManEffect, new Vector3(obj.transform.position.x ,heyManPostionYArray[0], obj.transform.position.z), Quaternion.identity);
			HeymanEffect effectObjScript = effectObj.GetComponent<HeymanEffect>(); 
			effectObjScript.SetDirectionAndMoveInTimeAndAnimation(isLeft,0.6f,heyMansList[0].gameObject.layer);
			
			
			SpriteRenderer objSpriteRenderer = obj.GetComponent<SpriteRenderer>();
			effectObjScript.SetSprite(obj.layer,objSpriteRenderer.sprite);
		}

			if(!isFever)
			{
			// The streak grows only outside fever, which keeps fever and potato triggers from
			// firing on streak values reached during fever.
			consecutivelyComboCount ++;
			}
		if(obj.gameObject.layer == 7)
		{
			takePotatoAudioBGM.PlayOneShot(takePotatoAudioBGM.clip);
			
			potatoHitCount++;
			checkPotatoCountImmideately();
			
			timeGaugeScript.AddTotalTime(addTimeValue);
			Instantiate(potatoEffect, new Vector3(obj.transform.position.x,obj.transform.position.y - 0.15f, obj.transform.position.z), obj.transform.rotation);
		}else{
			successAudioSource.Play();
			// Pitch rises 0.005 per non-potato success and is reset to 1 in comboCancel.
			successAudioSource.pitch += 0.005f;
		}
		// Only the three character kinds (0–2) count toward heyManComboCount; enemies, fever
		// characters and potatoes do not.
		if(obj.gameObject.layer <=2)
		{
			heyManComboCount++;
			checkHeyManMatchCountImmideately();
		}
		// Recycles the front object instead of destroying it: it moves to the back slot, gets a
		// lower sorting order and a new sprite, and is appended. The queue size stays
		// totalHeyManCount.
		heyMansList.RemoveAt(0);
		
		obj.transform.position =  new Vector3(0,heyManPostionYArray[totalHeyManCount - 1],1f);
		obj.transform.localScale =  new Vector3(heyManScaleArray[totalHeyManCount - 1],heyManScaleArray[totalHeyManCount - 1],1);
		
		SetZorderCharacter (obj);
		RespawnCharacterAndSprite (obj);
		
		
		heyMansList.Add (obj);
		
		// The loop stops before the last index because the recycled character was already placed
		// at the back slot; the others slide forward one slot over 0.3 s.
		for (int i = 0; i < totalHeyManCount - 1; i++) {
			iTween.MoveTo(heyMansList[i].gameObject, iTween.Hash("y",heyManPostionYArray[i],
																			"easeType", "easeOutExpo", 
																			"time", 0.3f
																			));
			iTween.ScaleTo(heyMansList[i].gameObject, iTween.Hash("x", heyManScaleArray[i],"y",heyManScaleArray[i],
																			"easeType", "easeOutExpo", 
																			"time", 0.3f
																			));
		}
		
	}
	
	/// <summary>
	/// The streak sets the multiplier: 0–30 gives 1.0, 31–60 gives 1.2, 61–100 gives 1.3, 101–200
	/// gives 1.5, 201–500 gives 1.7, and anything above gives 2.0.
	/// </summary>
	private float getComboScoreMultiple()
	{
		if(consecutivelyComboCount < 31)
		{
			return 1.0f;
		}else if(consecutivelyComboCount < 61)
		{
			return 1.2f;
		}else if(consecutivelyComboCount < 101)
		{
			return 1.3f;
		}else if(consecutivelyComboCount < 201)
		{
			return 1.5f;
		}else if(consecutivelyComboCount < 501)
		{
			return 1.7f;	
		}else{
			return 2.0f;
		}
	}

	private void ChangePlayBGM(){
		if(isEnableBGM)
		{
			isChangePlayBGM = true;
			// Drops the play track to 0.3 and lets Update fade it up while fading the fever track
			// down.
			audioPlayBGM.volume = 0.3f;
		}
	}

	/// <summary>
	/// Runs through Invoke feverTime seconds after fever starts; it restores the play music and the
	/// background and restarts the fever sprite cycle.
	/// </summary>
	public void FeverEnd()
	{
		ChangePlayBGM();
		isFever = false;
		backGroundScript.ShowBackGround(isFever);
		currentFeverAnimSpriteIndex = 0;
	}
	
	public void comboCancel()
	{
		// Keeps the longest comboCount seen, then clears the streak and both accumulators, so the
		// next fever or potato needs a full feverCount or potatoCount again.
		if(preBestComboCount < comboCount ){
			preBestComboCount = comboCount;
		}
		
		comboCount = 0;
		consecutivelyComboCount = 0;
		
		feverAccmulateCount = 0;
		
		potatoAccmulateCount = 0;
		
		successAudioSource.pitch = 1f;
	}
	
	private void SetTouchEnable()
	{
		isTocuhEnable = true;
	}
	
	public void FailAction(GameObject obj)
	{
		// Two zero-time colour changes tint the character grey and restore white after 0.4 s while
		// it shakes for 0.5 s.
		iTween.ColorTo(obj, iTween.Hash("color",Color.grey,
																	"time",0));
		iTween.ColorTo(obj, iTween.Hash("color",Color.white,
																	"delay",0.4f,
																	"time",0));

		iTween.ShakePosition(obj, iTween.Hash("x", 0.2f,"y",0.2f,"easeType","linear",
																			"time", 0.5f
																			));
		
		Vector3 sweatPosition = new Vector3(0,0,0);
		// The sweat effect's position depends on the kind: characters (0–2) and enemies (3–5) use
		// different heights, and other layers use the origin.
		if(obj.layer < 3)
		{
			sweatPosition = new Vector3(0.5f, -0.7f, 1f);
		}else if(obj.layer < 6)
		{
			sweatPosition = new Vector3(0.5f, -0.23f, 1f);
		}
		Instantiate(sweat,sweatPosition,Quaternion.identity);
	}

	private void SetZorderCharacter(GameObject obj)
	{
		SpriteRenderer spriteRenderer = obj.GetComponent<SpriteRenderer>();
		spriteRenderer.sortingOrder = currentZOrder;
		currentZOrder--;
	}
	
	/// <summary>
	/// Same pending-move logic as the A key; ignored after game over or while paused.
	/// </summary>
	private void LeftButtonClick(){
		
		if(!isGameOver && !paused)
		{
			isLeftButton = true;
			isTocuh = true;
		}
	}
	private void RightButtonClick(){
		if(!isGameOver && !paused)
		{
			isLeftButton = false;
			isTocuh = true;
		}
	}

	private void ShowContinue()
	{
		if(!continuePopup.active)
		{
			continuePopup.SetActive (true);
		}
		
		continueButtonScript.ShowContinuePopup();
	}
	
	/// <summary>
	/// Marks the game over at once, which blocks input, and opens the continue popup after 2
	/// seconds.
	/// </summary>
	public void ShowContinuePopup()
	{
		isContinue = true;
		isGameOver = true;
		Invoke ("ShowContinue",2f);
	}
	
	public void GameEndAndChangeResultScene(float delayTime = 2)
	{	
		// Game-end achievement checks report every threshold reached, in case an exact-match check
		// was skipped.
		checkHeyManMatchCountGameOver();
		checkMissMatchCountGameOver();
		checkComboCountGameOver();
		checkPotatoCountGameOver();
		
		if(score >= 10000)
		{
			// One coin per full 10000 points, e.g. 25300 gives 2. Below 10000 the AddHeyCoin key
			// is not written at all.
			int addHeycoin = score / 10000;
			
			PlayerPrefs.SetInt("AddHeyCoin",addHeycoin);
		}
		
		//　コンテニューできる回数回数を１減らす。	
		int adContinueCount = PlayerPrefs.GetInt("ADContinueCount");
		// One continue is used up for every call to this method.
		adContinueCount --;
		PlayerPrefs.SetInt("ADContinueCount",adContinueCount);
		
		PlayerPrefs.SetInt("PotatoHitCount",potatoHitCount);
		PlayerPrefs.SetInt("MissMatchCount",missMatchCount);
		PlayerPrefs.SetInt("HeyManComboCount",heyManComboCount);
		PlayerPrefs.SetInt("CurrentScore",score);
		
		isGameOver = true;
		Invoke("GoResultScene",delayTime);
		
		HeyManSocial.GetInstance().SendReportScore(score,HeyManSocial.GetInstance().leaderBoardName);
		
		// The best combo is the longer of the earlier best and the running combo, minus 1 to match
		// the displayed combo and clamped at 0. A best comboCount of 15 is reported as 14.
		if(preBestComboCount < comboCount ){
			preBestComboCount = comboCount;
		}
		
		if(preBestComboCount - 1 < 0 )
		{
			preBestComboCount = 0;
		}
		else{
			preBestComboCount --;
		}
		
		HeyManSocial.GetInstance().SendReportComboScore(preBestComboCount,HeyManSocial.GetInstance().leaderBoardComboName);
	}

	public void GoResultScene()
	{

		if(Application.systemLanguage.ToString() == "Japanese")
		{
			NendInterFace.GetInstance().ShowAndResume();
		}
		
		// The counter counts to 2 and resets, so the game-over interstitial is shown on every
		// second call and the count is saved for the next scene load.
		int ADPlayCount = PlayerPrefs.GetInt("GameOverAd");
		ADPlayCount++;
		if(ADPlayCount == 2)
		{
			AdmobInterface.GetInstance().ShowGameOverInterstitialAD();
			AdmobInterface.GetInstance().loadGameOverInterstitial();

			ADPlayCount = 0;

			InMobiAndroid.loadInterstitial(inmobiInterstialID);
		}
		
		reviewGameOverCount = PlayerPrefs.GetInt("GameOverReview");
		reviewGameOverCount++;
		PlayerPrefs.SetInt("GameOverReview",reviewGameOverCount);
		
		PlayerPrefs.SetInt("GameOverAd",ADPlayCount);
		
		TapjoyPlugin.GetTapPoints();

		// Loads the scene at build index 3 after all PlayerPrefs writes above.
		Application.LoadLevel(3);
	}

	//　コンテニューボタン押下時に選択画面の時間まで全て処理終了して挑戦
	public void ContinueGame()
	{
		// Adds addContinueTime to the gauge and repeats startGame's 3-second locked countdown;
		// isGameOver is cleared so input is accepted again.
		timeGaugeScript.AddTotalTime(addContinueTime);
		isGameOver = false;
		startUp.StartAnimation ();
		isTocuhEnable = false;
		Invoke ("SetTouchEnable", 3);
		Invoke ("TimeGaugeResume", 3);
		timeGaugeScript.Stop ();
	}
	
	public void StopBGM()
	{
		audioPlayBGM.Stop();
		audioFeverBGM.Stop();
	}
	
	/// <summary>
	/// pauseStatus is ignored, so both leaving and returning to the app open the pause menu when
	/// the game is not over.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		ShowPauseMenu();
	}
	
	public void ShowPauseMenu()
	{
		if(!isGameOver)
		{
			// Setting timeScale to 0 freezes deltaTime and scaled timers; both buttons are
			// disabled and both tracks muted until rewindBGM restores the volume.
			UnityEngine.Time.timeScale = 0;
			paused = true;
			leftButton.enabled=false;
			leftButton.isEnabled = false;
			rightButton.enabled=false;
			rightButton.isEnabled = false;
			print ("OnApplicationPause call");
			
			if(!pausePopup.active)
				pausePopup.SetActive(true);
			resumeButtonScript.ShowPausePopup();
			audioPlayBGM.volume = 0f;
			audioFeverBGM.volume = 0f;
		}
	}
}
