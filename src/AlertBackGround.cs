/*
 * Plays a five-to-one countdown and then a game-over banner. Each step flashes this object's
 * background and slides a shared count sprite across the screen. StartCountAnimation resets state
 * and schedules FiveSpriteAnimation, and each step then schedules the next with Invoke one second
 * later. The chain therefore runs Five, Four, Three, Two, One and GameOver at about 0.01, 1.01,
 * 2.01, 3.01, 4.01 and 5.01 seconds. Stop cancels every pending step and restores the sprite.
 * GameOverSpriteAnimation sets isSpriteDown, which makes Update drop the banner, and hands control
 * to HeymanManager for the continue popup or the result scene.
 */
using UnityEngine;

public class AlertBackGround : MonoBehaviour {

	public GameObject aleartCountSprite;

	public Sprite fiveSprite;
	public Sprite fourSprite;
	public Sprite threeSprite;
	public Sprite twoSprite;
	public Sprite oneSprite;
	public Sprite gameOverSprite;

	public GameObject heyManManager;

	public AudioSource audioSource;

	public AudioSource gameOverSource;

	/// <summary>
	/// Cached in Start; GameOverSpriteAnimation uses it to choose between the continue popup and
	/// the result scene.
	/// </summary>
	private HeymanManager heymanManagerScript;

	/// <summary>
	/// Set only by GameOverSpriteAnimation; while it is true, Update moves the banner down each
	/// frame.
	/// </summary>
	private bool isSpriteDown;
	/// <summary>
	/// Current y of the falling game-over banner; StartCountAnimation resets it to 6.25.
	/// </summary>
	private float spritePositionY;
	/// <summary>
	/// The y at which every count step places the sprite before it slides in.
	/// </summary>
	private float countPositionY;
	/// <summary>
	/// The background alpha each count step flashes to before fading out to 0.
	/// </summary>
	private float startAlphaVa;

	// Use this for initialization
	void Start () {
		heymanManagerScript = heyManManager.GetComponent<HeymanManager>();

		// An "SE" value of 0 plays both sources at full volume, and any other stored value mutes
		// them. A missing key reads as 0, so effects are on by default.
		int isSE = PlayerPrefs.GetInt("SE");
		if(isSE==0)
		{
			audioSource.volume = 1f;
			gameOverSource.volume = 1f;
		}
		else
		{
			audioSource.volume = 0f;
			gameOverSource.volume = 0f;
		}
	}

	public void StartCountAnimation()
	{
		// These resets must come before the first step runs, because every step reads
		// countPositionY and startAlphaVa and Update reads spritePositionY.
		countPositionY = 3.2f;
		startAlphaVa = 0.4f;
		isSpriteDown = false;
		spritePositionY = 6.25f;

		aleartCountSprite.SetActive (true);
		gameObject.SetActive (true);

		// Starts the chain; from here each step schedules the next one, so only Stop can end it
		// early.
		Invoke ("FiveSpriteAnimation", 0.01f);
	}

	public void Stop()
	{
		// Each step queues the next with Invoke, so every name must be cancelled or the countdown
		// keeps running after the object is hidden.
		CancelInvoke ("FiveSpriteAnimation");
		CancelInvoke ("FourSpriteAnimation");
		CancelInvoke ("ThreeSpriteAnimation");
		CancelInvoke ("TwoSpriteAnimation");
		CancelInvoke ("OneSpriteAnimation");
		CancelInvoke ("GameOverSpriteAnimation");

		SpriteRenderer spriteRenderer = aleartCountSprite.GetComponent<SpriteRenderer>();
		// Putting fiveSprite back matters because FiveSpriteAnimation never sets a sprite and
		// shows whatever the renderer holds.
		spriteRenderer.sprite= fiveSprite;
		// Parks the sprite off screen at x = 6.25 with its base scale, the same start pose that
		// each step uses.
		aleartCountSprite.transform.position = new Vector3 (6.25f, countPositionY, 0);
		aleartCountSprite.transform.localScale = new Vector3 (2.0F, 2f, 1f);

		aleartCountSprite.SetActive (false);
		gameObject.SetActive (false);
	}

	private void FiveSpriteAnimation()
	{
		// Unlike the later steps, this one sets no sprite and stops no tweens, so it relies on
		// Stop or the scene's initial state for both.
		audioSource.Play();
		
		aleartCountSprite.transform.position = new Vector3 (6.25f, countPositionY, 0);
		aleartCountSprite.transform.localScale = new Vector3 (2.0F, 2f, 1f);

		// A zero-time FadeFrom snaps the background to startAlphaVa (0.4), then FadeTo takes it
		// linearly to 0 over 0.3 s, giving a short flash.
		iTween.FadeFrom(gameObject,iTween.Hash("alpha", startAlphaVa,
		                                       "time",0.0f));
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0f,
		                                     "easeType","linear",
		                                     "time",0.3f));

		//등장 물리법칙 ..
		iTween.MoveTo(aleartCountSprite,iTween.Hash("x",0.0f,
		                                               "easeType","easeOutExpo",
		                                               "time",0.4f));

		// Second leg of the slide: the sprite holds at x = 0 from 0.4 s to 0.6 s, then exits to x
		// = -6.25 and finishes at 0.6 + 0.4 = 1.0 s.
		iTween.MoveTo(aleartCountSprite,iTween.Hash("x",-6.25f,
		                                            "delay",0.6f,
		                                            "easeType","easeOutExpo",
		                                            "time",0.4f));
		// Stretches the sprite horizontally from 2 to 5 as it exits, using the same delay and
		// duration as the exit move.
		iTween.ScaleTo (aleartCountSprite, iTween.Hash ("x", 5f, "delay", 0.6f, "easeType", "easeOutExpo", "time", 0.4f));

		// The one-second delay matches the end of the exit tween above, so the next step starts
		// just as this one finishes.
		Invoke ("FourSpriteAnimation", 1f);
	}

	private void FourSpriteAnimation()
	{
		audioSource.Play();

		SpriteRenderer spriteRenderer = aleartCountSprite.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite= fourSprite;

		// Clears tweens left over from the previous step, so they cannot pull the reset sprite
		// back toward their old targets.
		iTween.Stop (gameObject);
		iTween.Stop (aleartCountSprite);

		aleartCountSprite.transform.position = new Vector3 (6.25f, countPositionY, 0);
		aleartCountSprite.transform.localScale = new Vector3 (2.0F, 2f, 1f);

		iTween.FadeFrom(gameObject,iTween.Hash("alpha", startAlphaVa,
		                                       "time",0.0f));
		// Each later step shortens the flash (0.3, 0.27, 0.24, 0.21, 0.18 s) and the moves (0.4,
		// 0.35, 0.3, 0.25, 0.2 s) while keeping the one-second step interval.
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0f,
		                                     "easeType","linear",
		                                     "time",0.27f));
		
		//등장 물리법칙 ..
		iTween.MoveTo(aleartCountSprite,iTween.Hash("x",0.0f,
		                                               "easeType","easeOutExpo",
		                                               "time",0.35f));
		
		iTween.MoveTo(aleartCountSprite,iTween.Hash("x",-6.25f,
		                                            "delay",0.6f,
		                                            "easeType","easeOutExpo",
		                                            "time",0.35f));
		iTween.ScaleTo (aleartCountSprite, iTween.Hash ("x", 5f, "delay", 0.6f, "easeType", "easeOutExpo", "time", 0.35f));

		Invoke ("ThreeSpriteAnimation", 1f);
	}


	private void ThreeSpriteAnimation()
	{
		audioSource.Play();
		
		SpriteRenderer spriteRenderer = aleartCountSprite.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite= threeSprite;
		
		iTween.Stop (gameObject);
		iTween.Stop (aleartCountSprite);
		
		aleartCountSprite.transform.position = new Vector3 (6.25f, countPositionY, 0);
		aleartCountSprite.transform.localScale = new Vector3 (2.0F, 2f, 1f);
		
		iTween.FadeFrom(gameObject,iTween.Hash("alpha", startAlphaVa,
		                                       "time",0.0f));
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0f,
		                                     "easeType","linear",
		                                     "time",0.24f));
		
		//등장 물리법칙 ..
		iTween.MoveTo(aleartCountSprite,iTween.Hash("x",0.0f,
		                                               "easeType","easeOutExpo",
		                                               "time",0.3f));
		
		iTween.MoveTo(aleartCountSprite,iTween.Hash("x",-6.25f,
		                                            "delay",0.6f,
		                                            "easeType","easeOutExpo",
		                                            "time",0.3f));
		iTween.ScaleTo (aleartCountSprite, iTween.Hash ("x", 5f, "delay", 0.6f, "easeType", "easeOutExpo", "time", 0.3f));

		Invoke ("TwoSpriteAnimation", 1f);
	}


	private void TwoSpriteAnimation()
	{
		audioSource.Play();
		
		SpriteRenderer spriteRenderer = aleartCountSprite.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite= twoSprite;
		
		iTween.Stop (gameObject);
		iTween.Stop (aleartCountSprite);
		
		aleartCountSprite.transform.position = new Vector3 (6.25f, countPositionY, 0);
		aleartCountSprite.transform.localScale = new Vector3 (2.0F, 2f, 1f);
		
		iTween.FadeFrom(gameObject,iTween.Hash("alpha", startAlphaVa,
		                                       "time",0.0f));
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0f,
		                                     "easeType","linear",
		                                     "time",0.21f));
		
		//등장 물리법칙 ..
		iTween.MoveTo(aleartCountSprite,iTween.Hash("x",0.0f,
		                                               "easeType","easeOutExpo",
		                                               "time",0.25f));
		
		iTween.MoveTo(aleartCountSprite,iTween.Hash("x",-6.25f,
		                                            "delay",0.6f,
		                                            "easeType","easeOutExpo",
		                                            "time",0.25f));
		iTween.ScaleTo (aleartCountSprite, iTween.Hash ("x", 5f, "delay", 0.6f, "easeType", "easeOutExpo", "time", 0.25f));

		Invoke ("OneSpriteAnimation", 1f);
	}

	private void OneSpriteAnimation()
	{
		audioSource.Play();
		
		SpriteRenderer spriteRenderer = aleartCountSprite.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite= oneSprite;
		
		iTween.Stop (gameObject);
		iTween.Stop (aleartCountSprite);
		
		aleartCountSprite.transform.position = new Vector3 (6.25f, countPositionY, 0);
		aleartCountSprite.transform.localScale = new Vector3 (2.0F, 2f, 1f);
		
		iTween.FadeFrom(gameObject,iTween.Hash("alpha", startAlphaVa,
		                                       "time",0.0f));
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0f,
		                                     "easeType","linear",
		                                     "time",0.18f));
		
		//등장 물리법칙 ..
		iTween.MoveTo(aleartCountSprite,iTween.Hash("x",0.0f,
		                                               "easeType","easeOutExpo",
		                                               "time",0.2f));
		
		iTween.MoveTo(aleartCountSprite,iTween.Hash("x",-6.25f,
		                                            "delay",0.6f,
		                                            "easeType","easeOutExpo",
		                                            "time",0.2f));
		iTween.ScaleTo (aleartCountSprite, iTween.Hash ("x", 5f, "delay", 0.6f, "easeType", "easeOutExpo", "time", 0.2f));

		Invoke ("GameOverSpriteAnimation", 1f);

	}

	private void GameOverSpriteAnimation()
	{

		// Shakes the banner vertically by 0.15 over 0.3 s while its sprite is swapped and moved
		// below.
		iTween.ShakeScale(aleartCountSprite,iTween.Hash("y",0.15f,
		                                                "easeType","linear",
		                                                "time",0.3f));
		// Stops the count tick so it does not overlap the game-over sound.
		audioSource.Stop();
		
		gameOverSource.Play();
		
		SpriteRenderer spriteRenderer = aleartCountSprite.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite= gameOverSprite;
		
		// Places the banner above the screen at y = 6.25, which matches spritePositionY's starting
		// value, so Update's drop begins from here.
		aleartCountSprite.transform.position = new Vector3 (0.22f, 6.25f, 0);
		aleartCountSprite.transform.localScale = new Vector3 (0.7f, 0.7f, 1.0F);
	
		// From this point Update lowers the banner every frame.
		isSpriteDown = true;

		// If the player has not continued yet, the continue popup is offered; otherwise the game
		// ends and the result scene loads after 2 seconds.
		if(!heymanManagerScript.getIsContinue())
		{
			heymanManagerScript.ShowContinuePopup();
		}
		else
		{
			heymanManagerScript.GameEndAndChangeResultScene(2.0f);
		}

		heymanManagerScript.StopBGM();

	}

	// Update is called once per frame
	void Update () {
		if(isSpriteDown)
		{
			// The banner falls at 50 units per second. Going from 6.25 to the 1.5 floor is 4.75
			// units, about 0.095 s; at 60 fps that is about 0.83 units per frame, so roughly six
			// frames.
			spritePositionY -= Time.deltaTime*50f;

			// Clamps at 1.5 so the banner stops there instead of falling off the screen.
			if(spritePositionY<1.5f)
			{
				spritePositionY=1.5f;
			}
			aleartCountSprite.transform.position = new Vector3(0.22f, spritePositionY, 0);
	
		}

	
	}
}
