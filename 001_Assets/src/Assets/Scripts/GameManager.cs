/*
 * Runs one play session. Awake places the chosen control layout from saved preferences, and Start
 * clears the static crash, timeout and game-over flags and loads the stored bounty totals. Each
 * frame, Update checks those static flags, which ReverseTimer and vehicle triggers set, and sends
 * the game-over messages to the Player object only once. It also copies the stats labels,
 * reapplies the volume settings and reads the keyboard. On-screen buttons and keys call the same
 * handlers, which drive the skater controller or start coroutines for pausing, jumping and
 * changing scenes. Show_GameStatsScreen turns distance and bounty into earnings and saves the
 * running total and personal best to PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour 
{
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start resets it and the crash branch in
	/// Update sets it.
	/// </summary>
	public static bool 	isGameOver;
	public 	GameObject 	mainCamera;
	public	GameObject	panelGameControls;
	public	GameObject	panelPauseMenu;
	public	GameObject	panelGameStats;
	public	GameObject	panelGameAlert;
	public	GameObject	panelFullVersionAlert;
	
	public 	UIPanelAlpha 	panelGameControlsAlpha;
	
	public	AudioSource		bgAudio;
	public 	AudioSource		bgsfx;
	public 	AudioSource		gameOverSound;
	
	private int				muteAllSounds;
	
	// Dialog
	public	GameObject 		go_SpeedingUp;
	
	public  UILabel			lbl_distance;
	public  UILabel			lbl_speed;
	public  UILabel			lbl_bounty;
	
	public 	GUIText			debug_Speed;
	public 	GUIText			debug_distance;
	public 	GUIText			debug_bounty;
	
	// iPod Music Player
	public 	UILabel			lbl_songTitle;
	public 	UICheckbox		panelPauseMenu_iPodCheckbox;
	bool canDisplayCurrentMediaPlayerTrack;
	
	// Timer/Endless Mode
	private bool _isEndlessMode;
	
	/// <summary>
	/// Latch: ReverseTimer.timeOut stays true once set, so without this flag PerformGameOver would
	/// be sent every frame.
	/// </summary>
	private bool _TimeFinished;
	
	#region Game Stats
	// Game Stats
	public  UILabel lbl_personalbestbounty;
	private int _personalbestbounty;
	
	public 	UILabel lbl_bountyEarned;
	/// <summary>
	/// Static, zeroed in Start, and read only when the stats screen is built.
	/// </summary>
	public static int	_bountyEarned;
	
	public 	UILabel lbl_distanceToBountyTotal;
	private int _distanceToBountyTotal;
	                     
	public 	UILabel lbl_distanceTotal;
	private float 		_distanceTotal;
	
	public 	UILabel lbl_earnings;
	private int 		_earnings;
	
	public 	UILabel lbl_totalBounty;
	private int		_totalBounty;
	#endregion
	
	
	// player crash with vehicle
	public static bool PlayerCrashedWithVehicle;
	/// <summary>
	/// Latch for the static crash flag, so the crash handling in Update runs once per session.
	/// </summary>
	private bool 	crashed;
	
	
	public 	SkaterControllerComplete 	obj_SkateController;
	public 	GameObject 					Go_Skater;
	private float 	jumpHeight;
	private	float	inAirDuration;
	private int 	_currentLevel;
	
	/// <summary>
	/// Steering ramp state: lerpAmt climbs by deltaTime/timeToMove while a D-pad side is held,
	/// moving steerLR from minVal towards maxVal.
	/// </summary>
	private float	steerLR;
	private float 	lerpAmt;
	private float	timeToMove;
	private float 	minVal;
	private float	maxVal;
	
	private bool _isDpad_left_pressed;
	private bool _isDpad_right_pressed;
	
	
	void Awake () 
	{
		// On screens 1024 pixels wide or more, the controls panel is narrowed to 90% horizontally.
		if(Screen.width >=1024)
		{
			Vector3 localScale = panelGameControls.transform.localScale;
			localScale.x = 0.9f;
			panelGameControls.transform.localScale = localScale;
		}
		
		// Widgets are hidden by moving them to y 1000, off screen, rather than by deactivating
		// them. This happens when mobile controls are off, or when they are on and the player is
		// on Android.
		if(PlayerPrefs.GetInt ("_kUseMobileControls") == 0)
		{
			GameObject.Find("Texture_GameCenter").transform.position = new Vector3 (0, 1000, 0);
			GameObject.Find ("_iPodStuff").transform.position = new Vector3 (0, 1000, 0);
			GameObject.Find ("Checkbox_UseiPod").transform.position = new Vector3 (0, 1000, 0);
		}
		else
		{
			if(PlayerPrefs.GetInt("_kIsPlayerAndroid") == 1)
			{
				GameObject.Find("Texture_GameCenter").transform.position = new Vector3 (0, 1000, 0);
				GameObject.Find ("_iPodStuff").transform.position = new Vector3 (0, 1000, 0);
				GameObject.Find ("Checkbox_UseiPod").transform.position = new Vector3 (0, 1000, 0);
			}
		}
		
		// A missing key reads as 0, so the default falls to layout 3, which also zeroes the
		// rotation joystick's offset.
		if (PlayerPrefs.GetInt ("_kControlsSetup") == 1)
		{
			GameObject.Find("_Controls_Set1").transform.localPosition = Vector3.zero;		
		}
		else if(PlayerPrefs.GetInt ("_kControlsSetup") == 2)
		{
			GameObject.Find("_Controls_Set2").transform.localPosition = Vector3.zero;
		}
		else
		{
			GameObject.Find("_Controls_Set3").transform.localPosition = Vector3.zero;
			GameObject.Find("RotationJoystick").GetComponent<EasyJoystick>().JoystickPositionOffset = new Vector2 (0, 0);
		}
		
		_currentLevel = Application.loadedLevel;
		steerLR = 0f;
		// With these values the steering ramps from 0.1 to 1 in about 0.15 seconds of holding.
		timeToMove = 0.15f;
		lerpAmt = 0f;
		minVal = 0.1f;
		maxVal = 1f;
		_isDpad_left_pressed = false;
		_isDpad_right_pressed = false;
	}
	
	// Use this for initialization
	void Start () 
	{	
		AdmobAd.Instance().LoadInterstitialAd();
		// Static flags survive a scene reload by Application.LoadLevel, so a restarted level would
		// otherwise begin crashed or timed out.
		PlayerCrashedWithVehicle = false;
		crashed = false;
		ReverseTimer.timeOut = false;	
		isGameOver = false;
		_TimeFinished = false;
		
		
	#region Game Stats
		// Option 100 means endless mode, which matches ReverseTimer's case 100 where no countdown
		// runs, so the timer label is removed.
		if(PlayerPrefs.GetInt ("_kTimerOption") == 100)
		{
			_isEndlessMode = true;
		}
		else
		{
			_isEndlessMode = false;
		}
		
		if(_isEndlessMode)
		{
			if(GameObject.Find("Label_Timer"))
			{
				Destroy (GameObject.Find("Label_Timer"));
			}
		}
		
		// Missing keys are created as 0, so later reads and the additions in Show_GameStatsScreen
		// start from a stored value.
		if(PlayerPrefs.HasKey("_kPersonalBestBounty"))
		{
			_personalbestbounty = PlayerPrefs.GetInt ("_kPersonalBestBounty");
		}
		else
		{
			_personalbestbounty = 0;
			PlayerPrefs.SetInt("_kPersonalBestBounty", 0);
		}
		
		_bountyEarned 			= 0;
		_distanceToBountyTotal 	= 0;
		_distanceTotal 			= 0;
		_earnings 				= 0;
		
		if(PlayerPrefs.HasKey("_kTotalBountyBalance"))
		{
			_totalBounty = PlayerPrefs.GetInt ("_kTotalBountyBalance");
		}
		else
		{
			_totalBounty = 0;
			PlayerPrefs.SetInt("_kTotalBountyBalance", 0);
		}
	#endregion
	}
	
	// Update is called once per frame
	void Update () 
	{	
		#region GameStats
		if(!_isEndlessMode)
		{
			// Only timed mode ends on timeout. In endless mode the flag is ignored.
			if(ReverseTimer.timeOut && !_TimeFinished)
			{
				_TimeFinished = true;
				GameObject.Find("Player").SendMessage("PerformGameOver");
			}
		}
		
		// Player was hit by a vehicle
		if(PlayerCrashedWithVehicle && !crashed)
		{
			// The rotation joystick is disabled by pushing it off screen and shrinking its zone
			// and touch size to zero. Then Fall and PerformGameOver go to the Player object by
			// SendMessage.
			crashed = true;
			isGameOver = true;
			GameObject.Find("RotationJoystick").GetComponent<EasyJoystick>().JoystickPositionOffset = new Vector2 (-1000, 0);
			GameObject.Find("RotationJoystick").GetComponent<EasyJoystick>().ZoneRadius = 0f;
			GameObject.Find("RotationJoystick").GetComponent<EasyJoystick>().TouchSize = 0f;
			GameObject.Find("txt_GameAlert").GetComponent<UILabel>().text = "Game Over";			
			GameObject.Find("Player").SendMessage("Fall");
			GameObject.Find("Player").SendMessage("PerformGameOver");
			if(GameObject.Find("Label_Timer"))
			{
				GameObject.Find ("Label_Timer").SetActive(false);
			}
		}
		
		
		// Update Game Stats		
		_distanceTotal = obj_SkateController.distanceTotal;
		
		// The shown labels mirror the debug GUIText objects, so they display whatever was last
		// written there.
		lbl_bounty.text = debug_bounty.text;
		lbl_speed.text 	= debug_Speed.text;
		lbl_distance.text = debug_distance.text;
		
		// Preferences are reread every frame, so changed volume settings apply without reloading.
		GetDataFromPlayerPrefs();
		#endregion	
		
		ProcessMacControls();
	}
	
	void GetDataFromPlayerPrefs()
	{
		// Only the value 1 enables sound. Any other value, including a missing key, mutes all
		// audio through the listener.
		if(PlayerPrefs.GetInt ("_kUseAllSounds") == 1)
		{
			AudioListener.volume = 1.0f;
		}
		else
		{
			AudioListener.volume = 0.0f;
		}
		
		// A missing key gives 0, which silences that source.
		bgAudio.volume = PlayerPrefs.GetFloat("_kMusicVolume");
		bgsfx.volume   = PlayerPrefs.GetFloat("_kSfxVolume");
	}
	
	#region Misc
	/// <summary>
	/// Each wait is shorter than its tween, so the next scale tween starts before the last one
	/// ends, giving a wobble that settles at scale 1.
	/// </summary>
	IEnumerator DisplayDialog_ShiftingGearUp()
	{
		iTween.ScaleTo (go_SpeedingUp, new Vector3 (60f, 60f, 60f),	0.5f);
		yield return new WaitForSeconds(0.4f);
		iTween.ScaleTo (go_SpeedingUp, new Vector3 (51f, 50f, 55f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo (go_SpeedingUp, new Vector3 (65f, 70f, 65f), 0.6f);
		yield return new WaitForSeconds(0.4f);
		iTween.ScaleTo (go_SpeedingUp, new Vector3 (30f, 1f, 1f), 0.15f);
		yield return new WaitForSeconds(0.2f);
		iTween.ScaleTo (go_SpeedingUp, new Vector3 (1f, 1f, 1f), 0.1f);
	}
	#endregion
	#region Game Controls Panel
	
	/// <summary>
	/// WaitForSeconds runs on scaled time, so the 1.7 second wait lets both slides finish (the menu
	/// ends at 0.7 + 0.85 = 1.55 s) before timeScale 0 freezes everything.
	/// </summary>
	IEnumerator btnGameControlsPanel_Pause_Clicked()
	{
		iTween.MoveTo(panelGameControls, iTween.Hash("y", 4, "delay", 0.2f,  "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack, "space", Space.Self));
		iTween.MoveTo(panelPauseMenu, iTween.Hash("y", 0, "delay", 0.7f, "time", 0.85f, "easetype", iTween.EaseType.easeOutBack, "space", Space.Self));
		Screen.sleepTimeout = 1;
		yield return new WaitForSeconds(1.7f);
		Time.timeScale = 0f;
	}
	
	#region Iphone Ui
	
	void	btnPauseMenuPanel_Resume_Clicked()
	{
		// Stopping by name only works because the pause coroutine is started with a string. This
		// keeps a pause still waiting from freezing the game after resume.
		StopCoroutine("btnGameControlsPanel_Pause_Clicked");
		Time.timeScale = 1f;
		if (PlayerPrefs.GetInt ("_kControlsSetup") == 1)
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		else
		{
			Screen.sleepTimeout = 1;
		}
		
		iTween.MoveTo(panelPauseMenu, iTween.Hash("y", 4, "delay", 0.2f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack, "space", Space.Self));
		iTween.MoveTo(panelGameControls, iTween.Hash("y", 0, "delay", 0.7f,  "time", 0.8f, "easetype", iTween.EaseType.easeOutBack, "space", Space.Self));
	}
	
	
	IEnumerator btnPauseMenuPanel_Quit_Clicked()
	{
		// Time scale must be restored first, or neither the tweens nor the 0.8 second wait would
		// advance after a pause.
		Time.timeScale = 1f;
		
		if(panelPauseMenu_iPodCheckbox.isChecked)
		{
			canDisplayCurrentMediaPlayerTrack = false;
		}
		
		iTween.MoveTo(panelPauseMenu, iTween.Hash("y", 4, "delay", 0.2f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack, "space", Space.Self));
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1.0f, 1.0f);
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel(2);
	}
	#endregion
	#endregion	
	#region Game State
	#region GameOver
	/// <summary>
	/// Removes the traffic, collectibles and the named cylinder, and disables PlacePrefabs so
	/// segments stop being moved ahead. Then it plays the game-over sound, with a garbage
	/// collection after one frame and again after 23 seconds.
	/// </summary>
	IEnumerator 	GameState_GameOver ()
	{
		Screen.sleepTimeout = 1;
		if (GameObject.Find("_Vehicles_coming"))
		{
			Destroy (GameObject.Find("_Vehicles_coming"));
		}
		if (GameObject.Find("_Vehicles_going"))
		{
			Destroy (GameObject.Find("_Vehicles_going"));
		}
		if(GameObject.Find("_Collectibles(Clone)"))
		{
			Destroy (GameObject.Find("_Collectibles(Clone)"));
		}
		if (GameObject.Find("pCylinder1"))
		{
			Destroy (GameObject.Find("pCylinder1"));
		}
		this.GetComponent<PlacePrefabs>().enabled = false;

		yield return new WaitForEndOfFrame();
		System.GC.Collect();
		gameOverSound.Play();
		
		yield return new WaitForSeconds(23.0f);
		
		System.GC.Collect();
	}
	
	/// <summary>
	/// In timed mode the alert panel slides in and back out before the stats are filled in.
	/// </summary>
	IEnumerator	Show_GameStatsScreen ()
	{
		Debug.Log("Paid Version: Show_GC() called");
		
		iTween.MoveTo(panelGameControls, iTween.Hash("y", 4, "delay", 0.0f, "time", 0.4f, "easetype", iTween.EaseType.linear, "space", Space.Self));
		
		yield return new WaitForSeconds (0.5f);
		
		if(!_isEndlessMode)
		{
			iTween.MoveTo(panelGameAlert, iTween.Hash("x", 0, "delay", 0.1f,  "time", 0.4f, "easetype", iTween.EaseType.linear, "space", Space.Self));
			iTween.MoveTo(panelGameAlert, iTween.Hash("x", -4, "delay", 1.8f, "time", 0.4f, "easetype", iTween.EaseType.linear, "space", Space.Self));
			yield return new WaitForSeconds(1.9f);
		}
		
		lbl_bountyEarned.text = _bountyEarned.ToString() + "$";
		
		lbl_distanceTotal.text = _distanceTotal.ToString("f1") + "Km";
		// The cast binds before the multiply, so whole kilometres only count. For example, 3.7 km
		// gives (int)3.7 = 3, so 1500$, and with 200$ bounty the earnings are 1700$.
		_distanceToBountyTotal =  (int)_distanceTotal * 500;
		lbl_distanceToBountyTotal.text = _distanceToBountyTotal.ToString() + "$";
		_earnings = _bountyEarned + _distanceToBountyTotal;
		
		lbl_earnings.text = _earnings.ToString () + "$";
		
		_totalBounty = _totalBounty + _earnings;
		lbl_totalBounty.text = _totalBounty.ToString () + "$";
		PlayerPrefs.SetInt ("_kTotalBountyBalance", _totalBounty);
		
		// The best is replaced only when this run's earnings are strictly greater.
		if(_earnings > _personalbestbounty)
		{
			_personalbestbounty = _earnings;
			PlayerPrefs.SetInt("_kPersonalBestBounty", _personalbestbounty);
		}
		lbl_personalbestbounty.text = _personalbestbounty.ToString () + "$";
		
		iTween.MoveTo(panelGameStats, iTween.Hash("y", 0, "delay", 0.7f, "time", 0.85f, "easetype", iTween.EaseType.easeOutBack, "space", Space.Self));
		
		AppLovin.InitializeSdk();
		AppLovin.ShowInterstitial();
		
		AdmobAd.Instance().LoadInterstitialAd();
	}
	
	#endregion
	#region Game Stats
	void	btnGameStatsPanel_ResetPersonalBest_Clicked()
	{
		// Clears the stored best and its label. The cached _personalbestbounty field is left as it
		// is.
		lbl_personalbestbounty.text = "0$";
		PlayerPrefs.SetInt("_kPersonalBestBounty", 0);
	}
	
	IEnumerator btnGameStatsPanel_Restart_Clicked()
	{
		// Reloads the current scene. Start then resets the static flags.
		Application.LoadLevel(Application.loadedLevel);
		yield return new WaitForSeconds(1f);
	}
	
	void	btnGameStatsPanel_GameCenter_Clicked()
	{
	}
	
	IEnumerator btnGameStatsPanel_Quit_Clicked()
	{
		iTween.MoveTo(panelGameStats, iTween.Hash("y", 4, "delay", 0.2f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack, "space", Space.Self));
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1.0f, 1.0f);
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel(2);
	}
	
	/// <summary>
	/// Jumps to scene 2 at once, with no slide or fade as in the quit handler.
	/// </summary>
	void	btnGameStatsPanel_Exit_Clicked()
	{
		Application.LoadLevel(2);
	}
	
	void 	btnGameStatsPanel_BuyFullVersion_Clicked ()
	{
		// do nothing
	}
	
	#endregion
	#endregion
	
	/// <summary>
	/// Keyboard mirror of the on-screen buttons. Escape treats a timeScale of 0 as paused and
	/// resumes; otherwise it starts the pause coroutine by name.
	/// </summary>
	void	ProcessMacControls()
	{
		if(Input.GetKeyDown (KeyCode.C))
		{
			GameObject.Find("Cameralocker").SendMessage ("ChangeCamera");		
		}
		
		if(Input.GetKeyDown(KeyCode.Space))
		{
			obj_SkateController.Pedal ();
		}
		
		// Number 1 key
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			obj_SkateController.Ollie();
		}
		
		// Number 2 key
		if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			obj_SkateController.Kickflip();
		}
		
		// Shift
		if(Input.GetKeyDown(KeyCode.LeftShift))
		{
			StartCoroutine("Jump");
		}
		
		// Escape key: Pause or resume game
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Time.timeScale == 0f)
			{
				btnPauseMenuPanel_Resume_Clicked();
			}
			else
			{
				StartCoroutine("btnGameControlsPanel_Pause_Clicked");
			}
		}
	}
	
	#region GameControls
	/// <summary>
	/// Jumps only when the controller is grounded. Camera height following is off during the jump.
	/// Height and air time come from the first speed band reached from the top; for example, speed
	/// 11 gives 3.6 units over 1.1 s.
	/// </summary>
	IEnumerator Jump()
	{
		if(!obj_SkateController.character.isGrounded)
		{
			yield break;
		}
		
		CameraLocker.obj_CameraLocker.followHeight = false;
		
		if(obj_SkateController.speed >= 12f)
		{
			jumpHeight = 4.1f;
			inAirDuration = 1.0f;
		}
		else if (obj_SkateController.speed >= 10f)
		{
			jumpHeight = 3.6f;
			inAirDuration = 1.1f;			
		}
		else if (obj_SkateController.speed >=8f)
		{
			jumpHeight = 3.0f;
			inAirDuration = 1.0f;			
		}
		else if (obj_SkateController.speed>= 5f)
		{
			jumpHeight = 2.70f;
			inAirDuration = 1.0f;
		}
		else if (obj_SkateController.speed >= 3f)
		{
			jumpHeight = 2.50f;
			inAirDuration = 1.0f;
		}
		else if (obj_SkateController.speed >= 1.2f)
		{
			jumpHeight = 2.30f;
			inAirDuration = 1.0f;
		}
		else if (obj_SkateController.speed < 1.2f)
		{
			// Below 1.2 there is no jump, so height following is turned back on at once and the
			// tween is skipped.
			jumpHeight = 0f;
			inAirDuration = 0f;
			CameraLocker.obj_CameraLocker.followHeight = true;
		}

		
		if(inAirDuration != 0)
		{
			iTween.MoveAdd(Go_Skater, new Vector3(0, jumpHeight , 0), inAirDuration);
			// Following resumes after 1 second whatever inAirDuration was chosen.
			yield return new WaitForSeconds(1.0f);
			CameraLockerEnableFollowHeight();
		}
	}
	
	void CameraLockerEnableFollowHeight()
	{
		CameraLocker.obj_CameraLocker.followHeight = true;
	}
	
	void btnGameControlsPanel_Camera_Clicked()
	{
		GameObject.Find("Cameralocker").SendMessage ("ChangeCamera");		
	}

	void btnGameControlsPanel_Padel_Clicked()
	{
		obj_SkateController.Pedal ();
	}
	
	void btnGameControlsPanel_Jump_Clicked()
	{
		StartCoroutine("Jump");
	}
	
	void btnGameControlsPanel_Ollie_Clicked()
	{
		obj_SkateController.Ollie();
	}
	
	void btnGameControlsPanel_OllieFlip_Clicked()
	{
		obj_SkateController.Kickflip();
	}
	
	// Dpad Taps
	
	void btnDpadControls_A_Pressed()
	{
		obj_SkateController.Kickflip();
	}
	
	void btnDpadControls_B_Pressed()
	{
		StartCoroutine ("Jump");
	}
	
	void btnDpadControls_C_Pressed()
	{
		obj_SkateController.Ollie();
	}
	
	void btnDpadControls_D_Pressed()
	{
		obj_SkateController.Pedal();
	}
	
	void btnDpadControls_Select1_Pressed()
	{
		StartCoroutine ("Jump");
	}
	
	void btnDpadControls_Select2_Pressed()
	{
		obj_SkateController.Pedal();
	}
	
	void btnDpadControls_DPad_up_Pressed()
	{
		StartCoroutine("Jump");
	}
	
	void btnDpadControls_DPad_down_Pressed()
	{
		obj_SkateController.Pedal();
	}
	
	/// <summary>
	/// Each held frame advances lerpAmt by deltaTime/0.15. Mathf.Lerp clamps, so steering tops out
	/// at maxVal. The value is negated for left and scaled by deltaTime×50. At 60 fps the first
	/// frame gives Lerp(0.1, 1, 0.111) ≈ 0.2, then −0.2×0.0167×50 ≈ −0.167.
	/// </summary>
	void btnDpadControls_DPad_left_Pressed()
	{
		_isDpad_left_pressed = true;
		if(steerLR <= 1)
		{
			if(lerpAmt <= 1)
			{
				lerpAmt += Time.deltaTime / timeToMove;
			}
			steerLR = Mathf.Lerp(minVal, maxVal, lerpAmt);
			
			steerLR = -steerLR;
			steerLR = steerLR * Time.deltaTime * 50f;
			
			obj_SkateController.Dpad_SteerLR_Value = steerLR;
		}
	}
	
	void btnDpadControls_DPad_right_Pressed()
	{
		_isDpad_right_pressed = true;
		if(steerLR <= 1)
		{
			if(lerpAmt <= 1)
			{
				lerpAmt += Time.deltaTime / timeToMove;
			}
			steerLR = Mathf.Lerp(minVal, maxVal, lerpAmt);
			
			steerLR = steerLR * Time.deltaTime * 50f;
			
			obj_SkateController.Dpad_SteerLR_Value = steerLR;
		}
	}
	
	/// <summary>
	/// Releasing either side resets the ramp and zeroes the controller's D-pad steering.
	/// </summary>
	void btnDpadControls_DPad_left_released()
	{
		_isDpad_left_pressed = false;
		steerLR = 0f;
		lerpAmt = 0f;
		obj_SkateController.Dpad_SteerLR_Value = 0;
	}
	
	void btnDpadControls_DPad_right_released()
	{
		_isDpad_right_pressed = false;
		steerLR = 0f;
		lerpAmt = 0f;
		obj_SkateController.Dpad_SteerLR_Value = 0;
	}
	#endregion
}
