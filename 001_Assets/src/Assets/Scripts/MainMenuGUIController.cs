using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the main menu by sliding panels along local x with iTween: x 0 is on screen, -10 is
/// parked left and 10 is parked right. Handlers write the player's choices (timer mode, control
/// scheme, character, track) to PlayerPrefs, which the game scenes read. Awake loads the saved
/// options into the sliders and checkboxes and moves platform-specific buttons off screen. Update
/// then writes the widget values back every frame, so changes take effect and persist without a
/// save step. The play handlers fade the camera out and load scene 3 or 4 depending on the selected
/// track. While the full-version alert is showing, the guarded mode and track handlers ignore
/// clicks.
/// </summary>
public class MainMenuGUIController : MonoBehaviour {
		
	//---------- MENU PANELS -----------
	public GameObject panelMain;
	
	public GameObject panelMode;
	public GameObject panelPlay;
	public GameObject panelOptions;
	public GameObject panelSkaterSelection;
	public GameObject panelSelectTrack;
	
	/// <summary>
	/// ShowFullVersionAlert slides this panel to local y 0.
	/// </summary>
	public GameObject panelFullVersionAlert;
	
	//----------------------------------
	
	//--------- OPTIONS PANEL -----------
	public UISlider panelOptions_SFXSlider;
	/// <summary>
	/// SetDataToPlayerPrefs copies the slider values into PlayerPrefs every frame. The music slider
	/// also sets bgAudio.volume directly.
	/// </summary>
	public UISlider panelOptions_MusicSlider;
	public UISlider panelOptions_MotionSlider;
	
	/// <summary>
	/// The All Sounds checkbox mutes or unmutes the global AudioListener. The Vibration checkbox
	/// only stores _kUseDeviceVibration.
	/// </summary>
	public UICheckbox panelOptions_AllSoundsCheckbox;
	public UICheckbox panelOptions_VibrationCheckbox;
	//-----------------------------------
	
	private AudioSource bgAudio;
	
	//--------- SKATER SELECTION ------------
	public GameObject player_Seletion_Highlight;
	//--------------------------------------
	
	//---------  SELECT TRACK -------------
	public GameObject panelSelectTrack_TrackSeletion_Highlight;
	//------------------------------------
	
	//------------------------------------
	private bool _showingFullVersionAlert;
	
	
	/// <summary>
	/// Awake runs before the first Update. The widgets therefore show the saved values before
	/// SetDataToPlayerPrefs writes them back. Without this load, the widgets' default values would
	/// overwrite the stored prefs.
	/// </summary>
	void Awake () {
		GetDataFromPlayerPrefs();
		
		ReverseTimer.timeOut = false;
		
		// On desktop, the mobile options and the Game Center texture are moved to y 1000 rather
		// than disabled, and the common options are lowered by 0.2. On Android only the Game
		// Center texture is hidden. On iPhone the Quit button is hidden instead.
		if (PlayerPrefs.GetInt("_kUseMobileControls") == 0) {
			GameObject.Find ("_MobileOptions").transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
			GameObject.Find ("Texture_GameCenter").transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
			
			// Transform.position returns a copy of the vector, so y is changed on a local and then
			// assigned back.
			Vector3 tempVect3 = GameObject.Find ("_CommonOptions").transform.position;
			tempVect3.y -= 0.2f;
			GameObject.Find ("_CommonOptions").transform.position = tempVect3;
		} else {
			if (PlayerPrefs.GetInt("_kIsPlayerAndroid") == 1) {
				GameObject.Find ("Texture_GameCenter").transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
			} else {
				GameObject.Find ("Button_Quit").transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
			}
		}
		
		// The scene must contain an object named _BGAudio with an AudioSource; otherwise
		// GetComponent is called on a null result from Find.
		bgAudio = GameObject.Find("_BGAudio").GetComponent<AudioSource>();
	}
	
	/// <summary>
	/// Fades in from a full black overlay over 1 s and waits 0.7 s. It then tweens the main panel
	/// to local x 0 (1 s delay, 2 s duration) and places both selection highlights from the saved
	/// prefs.
	/// </summary>
	IEnumerator Start() {
		AdmobAd.Instance().LoadInterstitialAd();
		
		_showingFullVersionAlert = false;
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(1.0f, 1.0f);

		yield return new WaitForSeconds(0.7f);
		
		iTween.MoveTo(panelMain, iTween.Hash("x", 0, "delay", 1.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		
		//skater selection position
		if (PlayerPrefs.GetInt("_kSelectedCharacter") == 1) {
			// Characters 1, 2 and 3 have their own positions. Any other stored value, including 4,
			// falls to the last branch.
			player_Seletion_Highlight.transform.localPosition = new Vector3(-85.0f, -118.0f, 2.0f);
		} else if (PlayerPrefs.GetInt("_kSelectedCharacter") == 2) {
			player_Seletion_Highlight.transform.localPosition = new Vector3(110.0f, -118.0f, 2.0f);
		} else if (PlayerPrefs.GetInt("_kSelectedCharacter") == 3) {
			player_Seletion_Highlight.transform.localPosition = new Vector3(-283.0f, -118.0f, 2.0f);
		} else {
			player_Seletion_Highlight.transform.localPosition = new Vector3(306.0f, -118.0f, 2.0f);
		}
		
		//select track position
		if (PlayerPrefs.GetInt("_kSelectedTrack") == 1) {
			// Track 1 has its own world position; any other track value uses the second.
			panelSelectTrack_TrackSeletion_Highlight.transform.position = new Vector3(9.5f, -0.3487286f, 1.700938f);
		} else {
			panelSelectTrack_TrackSeletion_Highlight.transform.position = new Vector3(10.60033f, -0.3487286f, 1.700938f);
		}
	}
	
	/// <summary>
	/// Each frame pushes every widget value to PlayerPrefs and applies it, so slider drags are
	/// heard immediately.
	/// </summary>
	void Update () {
		SetDataToPlayerPrefs();
	}
	
	/// <summary>
	/// GetFloat and GetInt return 0 for a missing key. The volume and sensitivity keys are seeded
	/// by InitialPlayerPrefs, but _kUseDeviceVibration is not, so Vibration starts unchecked until
	/// it has been stored once. InitialPlayerPrefs also resets _kMusicVolume to 1 on every launch,
	/// so the music slider opens at full.
	/// </summary>
	void GetDataFromPlayerPrefs () {
		panelOptions_MusicSlider.sliderValue = PlayerPrefs.GetFloat("_kMusicVolume");
		panelOptions_SFXSlider.sliderValue = PlayerPrefs.GetFloat("_kSfxVolume");
		panelOptions_MotionSlider.sliderValue = PlayerPrefs.GetFloat("_kMotionSenstivity");
		if (PlayerPrefs.GetInt("_kUseAllSounds") == 1) {
			panelOptions_AllSoundsCheckbox.isChecked = true;
		} else {
			panelOptions_AllSoundsCheckbox.isChecked = false;
		}
		
		if (PlayerPrefs.GetInt("_kUseDeviceVibration") == 1) {
			panelOptions_VibrationCheckbox.isChecked = true;
		} else {
			panelOptions_VibrationCheckbox.isChecked = false;
		}
	}
	
	/// <summary>
	/// The booleans are stored as 1 or 0 because PlayerPrefs has no bool type.
	/// GetDataFromPlayerPrefs reads them back by comparing against 1.
	/// </summary>
	void SetDataToPlayerPrefs () {
		PlayerPrefs.SetFloat("_kMusicVolume", panelOptions_MusicSlider.sliderValue);
		bgAudio.volume = panelOptions_MusicSlider.sliderValue;
		PlayerPrefs.SetFloat("_kSfxVolume", panelOptions_SFXSlider.sliderValue);
		PlayerPrefs.SetFloat("_kMotionSenstivity", panelOptions_MotionSlider.sliderValue);
		if (panelOptions_AllSoundsCheckbox.isChecked) {
			PlayerPrefs.SetInt("_kUseAllSounds", 1);
			// AudioListener.volume is global. Unchecking All Sounds therefore silences music and
			// effects together and leaves the stored slider volumes unchanged.
			AudioListener.volume = 1.0f;
		} else {
			PlayerPrefs.SetInt("_kUseAllSounds", 0);
			AudioListener.volume = 0.0f;
		}
		if (panelOptions_VibrationCheckbox.isChecked) {
			PlayerPrefs.SetInt("_kUseDeviceVibration", 1);
		} else {
			PlayerPrefs.SetInt("_kUseDeviceVibration", 0);
		}
	}
	
	/// <summary>
	/// Slides the alert in only once; later calls do nothing while the flag is set. Within this
	/// class only Start clears the flag, so the guarded handlers stay blocked after the alert
	/// appears.
	/// </summary>
	void ShowFullVersionAlert () {
		if (_showingFullVersionAlert == false) {
			_showingFullVersionAlert = true;
			iTween.MoveTo(panelFullVersionAlert, iTween.Hash("y", 0, "delay", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		}
	}
	
	//----- BUY FULL VERSION FUNCTIONS -----
	void btn_BuyFullVersion_Clicked () {
	}
	
	void btn_CancelBuyFullVersion_Clicked () {
	}
	//----------------------------------
	
	//----- MAIN PANEL FUNCTIONS -----
	void btnMainPanel_MoreGames_Clicked () {
		Application.OpenURL("http://www.dormetor.com");
	}
	
	/// <summary>
	/// The main panel leaves to x -10 over 1.5 s while the mode panel arrives at x 0 over 2 s. The
	/// other forward navigation handlers use the same timing, and back handlers send the current
	/// panel to x 10.
	/// </summary>
	void btnMainPanel_Play_Clicked () {
		iTween.MoveTo(panelMain, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		iTween.MoveTo(panelMode, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	
	void btnMainPanel_Options_Clicked () {
		iTween.MoveTo(panelMain, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		iTween.MoveTo(panelOptions, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	
	void btnMainPanel_Quit_Clicked () {
		Application.Quit();
	}
	
	void btnMainPanel_GameCenter_Clicked () {
	}
	//----------------------------------
	
	//----- MODE PANEL FUNCTIONS -----
	void btnModePanel_Back_Clicked () {
		// Ignored while the full-version alert is showing, like the other guarded handlers in this
		// class.
		if (_showingFullVersionAlert == false) {
			iTween.MoveTo(panelMain, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
			iTween.MoveTo(panelMode, iTween.Hash("x", 10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		}
	}
	
	/// <summary>
	/// Each mode handler stores its value in _kTimerOption (Endless 100, then 4, 2 or 1), then
	/// swaps the mode panel for the play panel.
	/// </summary>
	void btnModePanel_Mode_Endless_Clicked () {
		if (_showingFullVersionAlert == false) {
			PlayerPrefs.SetInt("_kTimerOption", 100);
			iTween.MoveTo(panelMode, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
			iTween.MoveTo(panelPlay, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		}
	}
	
	void btnModePanel_Mode_4_Min_Clicked () {
		if (_showingFullVersionAlert == false) {
			PlayerPrefs.SetInt("_kTimerOption", 4);
			iTween.MoveTo(panelMode, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
			iTween.MoveTo(panelPlay, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		}
	}
	
	void btnModePanel_Mode_2_Min_Clicked () {
		if (_showingFullVersionAlert == false) {
			PlayerPrefs.SetInt("_kTimerOption", 2);
			iTween.MoveTo(panelMode, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
			iTween.MoveTo(panelPlay, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		}
	}
	
	void btnModePanel_Mode_1_Min_Clicked () {
		if (_showingFullVersionAlert == false) {
			PlayerPrefs.SetInt("_kTimerOption", 1);
			iTween.MoveTo(panelMode, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
			iTween.MoveTo(panelPlay, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		}
	}
	//------------------------------------
	
	//----- PLAY PANEL FUNCTIONS -----
	private IEnumerator skipToPlayModeAndLaunchGame () {
		iTween.MoveTo(panelMode, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		
		PlayerPrefs.SetInt("_kControlsSetup", 1);
		
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1.0f);
        yield return new WaitForSeconds(0.7f);
			if (PlayerPrefs.GetInt("_kSelectedTrack") == 1) {
				Application.LoadLevel(3);
			} else {
				Application.LoadLevel(4);
			}
	}
	
	/// <summary>
	/// Each play handler stores its control scheme in _kControlsSetup (Motion 1, Dpad 2, Joystick
	/// 3) and starts a 1 s fade to black. The scene loads after 0.7 s, before the fade finishes:
	/// scene 3 for track 1 and scene 4 for any other track.
	/// </summary>
	private IEnumerator btnPlayPanel_Joystick_Clicked () {
		iTween.MoveTo(panelPlay, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		PlayerPrefs.SetInt("_kControlsSetup", 3);
		
		iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1.0f);
        yield return new WaitForSeconds(0.7f);
			if (PlayerPrefs.GetInt("_kSelectedTrack") == 1) {
				Application.LoadLevel(3);
			} else {
				Application.LoadLevel(4);
			}
	}
	
	private IEnumerator btnPlayPanel_Motion_Clicked () {
		iTween.MoveTo(panelPlay, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		PlayerPrefs.SetInt("_kControlsSetup", 1);
		
		iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1.0f);
        yield return new WaitForSeconds(0.7f);
			if (PlayerPrefs.GetInt("_kSelectedTrack") == 1) {
				Application.LoadLevel(3);
			} else {
				Application.LoadLevel(4);
			}
	}
	
	private IEnumerator btnPlayPanel_Dpad_Clicked () {
		iTween.MoveTo(panelPlay, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		PlayerPrefs.SetInt("_kControlsSetup", 2);
		
		iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1.0f, 1.0f);
        yield return new WaitForSeconds(0.7f);
			if (PlayerPrefs.GetInt("_kSelectedTrack") == 1) {
				Application.LoadLevel(3);
			} else {
				Application.LoadLevel(4);
			}
	}
	
	/// <summary>
	/// Returns straight to the main panel. The mode panel was parked at x -10 when a mode was
	/// chosen, and it stays there.
	/// </summary>
	void btnPlayPanel_Back_Clicked () {
		iTween.MoveTo(panelMain, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		iTween.MoveTo(panelPlay, iTween.Hash("x", 10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	//------------------------------------
	
	//----- OPTIONS PANEL FUNCTIONS -----
	void btnOptionsPanel_Back_Clicked () {
		iTween.MoveTo(panelMain, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		iTween.MoveTo(panelOptions, iTween.Hash("x", 10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	
	/// <summary>
	/// Opens the skater panel; the track panel below uses the same slide.
	/// </summary>
	void btnOptionsPanel_SelectRider_Clicked () {
		iTween.MoveTo(panelOptions, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		iTween.MoveTo(panelSkaterSelection, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	
	void btnOptionsPanel_SelectTrack_Clicked () {
		iTween.MoveTo(panelOptions, iTween.Hash("x", -10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		iTween.MoveTo(panelSelectTrack, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	//--------------------------------
	
	//----- SKATER SELECTION FUNCTIONS ----
	void btnSkaterPanel_Back_Clicked () {
		iTween.MoveTo(panelSkaterSelection, iTween.Hash("x", 10, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		iTween.MoveTo(panelOptions, iTween.Hash("x", 0, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	
	/// <summary>
	/// Each skater handler saves its index (1 to 4) and tweens the highlight's local x. The indexes
	/// match the cases Start uses to place the highlight.
	/// </summary>
	void btnSkaterPanel_Skater1_Ronnie_Clicked () {
		PlayerPrefs.SetInt("_kSelectedCharacter", 1);
		iTween.MoveTo(player_Seletion_Highlight, iTween.Hash("x", -0.3, "delay", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	
	void btnSkaterPanel_Skater2_Mike_Clicked () {
		PlayerPrefs.SetInt("_kSelectedCharacter", 2);
		iTween.MoveTo(player_Seletion_Highlight, iTween.Hash("x", 0.4, "delay", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	
	void btnSkaterPanel_Skater3_Alex_Clicked () {
		PlayerPrefs.SetInt("_kSelectedCharacter", 3);
		iTween.MoveTo(player_Seletion_Highlight, iTween.Hash("x", -0.9, "delay", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	
	void btnSkaterPanel_Skater4_Jeni_Clicked () {
		PlayerPrefs.SetInt("_kSelectedCharacter", 4);
		iTween.MoveTo(player_Seletion_Highlight, iTween.Hash("x", 1, "delay", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
	}
	//-------------------------------------
	
	//----- SELECT TRACK FUNCTIONS ----
	void btnSelectTrackPanel_Back_Clicked () {
		if (_showingFullVersionAlert == false) {
			iTween.MoveTo(panelOptions, iTween.Hash("x", 0, "delay", 0.0f, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
			iTween.MoveTo(panelSelectTrack, iTween.Hash("x", 10, "delay", 0.0f, "time", 1.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		}
	}
	
	/// <summary>
	/// Track handlers save 1 or 2 to _kSelectedTrack, which the play handlers use to choose scene 3
	/// or 4, and slide the highlight along local x.
	/// </summary>
	void btnSelectTrackPanel_Track1_city_Clicked () {
		if (_showingFullVersionAlert == false) {
			PlayerPrefs.SetInt("_kSelectedTrack", 1);
			iTween.MoveTo(panelSelectTrack_TrackSeletion_Highlight, iTween.Hash("x", -0.5, "delay", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		}
	}
	
	void btnSelectTrackPanel_Track2_bridge_Clicked () {
		if (_showingFullVersionAlert == false) {
			PlayerPrefs.SetInt("_kSelectedTrack", 2);
			iTween.MoveTo(panelSelectTrack_TrackSeletion_Highlight, iTween.Hash("x", 0.6, "delay", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "space", Space.Self));
		}
	}
	//------------------------------------
}
