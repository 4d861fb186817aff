/*
 * Tests the main menu end to end. Launch runs level 0, which sets prefs and moves on to the menu
 * at level 2. Tests then press handlers by name through Menu, let time pass, and read prefs, panel
 * positions and Host.log. Panels slide along x between -10, 0 and 10, and items placed at y 1000
 * count as hidden.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Startup_sets_default_prefs_keeps_saved_ones_and_loads_the_menu()
	{
		// A saved value must survive startup, while missing keys get the defaults checked below.
		PlayerPrefs.SetInt("_kControlsSetup", 2);
		Launch();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("_kControlsSetup"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("_kMotionSenstivity"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("_kSfxVolume"));
		Assert.Equal(1, PlayerPrefs.GetInt("_kSelectedTrack"));
		Assert.Equal(3, PlayerPrefs.GetInt("_kSelectedCharacter"));
		Assert.Equal(2, PlayerPrefs.GetInt("_kTimerOption"));
		Assert.True(PlayerPrefs.HasKey("_kRevMobBannerAdIsVisible"));
	}

	[Theory]
	[InlineData(RuntimePlatform.OSXPlayer, 0, 0, false)]
	[InlineData(RuntimePlatform.Android, 1, 1, false)]
	[InlineData(RuntimePlatform.IPhonePlayer, 1, 0, true)]
	public void Startup_sets_the_platform_flags_and_iOS_banners(RuntimePlatform platform, int mobile, int android, bool banners)
	{
		Launch(platform);
		Assert.Equal(mobile, PlayerPrefs.GetInt("_kUseMobileControls"));
		Assert.Equal(android, PlayerPrefs.GetInt("_kIsPlayerAndroid"));
		// The bool cast is false when Find returns null, so this checks whether each banner was
		// spawned; only iPhone gets them.
		Assert.Equal(banners, (bool)Find("iAd_Banner(Clone)"));
		Assert.Equal(banners, (bool)Find("Admob_Banner(Clone)"));
	}

	[Theory]
	[InlineData(RuntimePlatform.OSXPlayer, true, true, false)]
	[InlineData(RuntimePlatform.Android, false, true, false)]
	[InlineData(RuntimePlatform.IPhonePlayer, false, false, true)]
	public void Menu_layout_follows_the_platform(RuntimePlatform platform, bool desktop, bool gameCenterHidden, bool quitHidden)
	{
		Launch(platform);
		// On desktop the mobile options are moved away and the common options sit at y 0 instead
		// of 0.2.
		Assert.Equal(desktop, Find("_MobileOptions").transform.position.y == 1000f);
		Assert.Equal(desktop ? 0f : 0.2f, Local("_CommonOptions").y, 4);
		// Game Center is hidden on every platform except iPhone, and Quit is hidden on iPhone
		// only.
		Assert.Equal(gameCenterHidden, Find("Texture_GameCenter").transform.position.y == 1000f);
		Assert.Equal(quitHidden, Find("Button_Quit").transform.position.y == 1000f);
	}

	[Fact]
	public void Menu_fades_in_slides_in_and_places_the_highlights_from_prefs()
	{
		PlayerPrefs.SetInt("_kSelectedTrack", 2);
		Launch();
		// Right after launch the camera is still mostly faded. Four seconds later the fade is gone
		// and the main panel sits at x 0.
		Assert.True(iTween.cameraFadeAmount > 0.5f);
		Host.Seconds(4f);
		Assert.Equal(0f, iTween.cameraFadeAmount);
		Assert.Equal(0f, Local("Panel_Main").x);
		Assert.Equal(new Vector3(-283f, -118f, 2f), Local("Sprite_SkaterHighlight"));
		Assert.Equal(10.60033f, Find("Sprite_TrackHighlight").transform.position.x, 4);
	}

	[Fact]
	public void Options_load_from_prefs_and_save_what_the_player_sets()
	{
		PlayerPrefs.SetFloat("_kSfxVolume", 0.3f);
		Launch();
		UISlider music = Find("Slider_Music").GetComponent<UISlider>();
		UISlider sfx = Find("Slider_SFX").GetComponent<UISlider>();
		UICheckbox sounds = Find("Checkbox_AllSounds").GetComponent<UICheckbox>();
		// Sliders start from prefs: music at its default 1 and effects at the saved 0.3.
		Assert.Equal(1f, music.sliderValue);
		Assert.Equal(0.3f, sfx.sliderValue);
		Assert.True(sounds.isChecked);
		music.sliderValue = 0.5f;
		sfx.sliderValue = 0.7f;
		Find("Slider_Motion").GetComponent<UISlider>().sliderValue = 2f;
		Find("Checkbox_Vibration").GetComponent<UICheckbox>().isChecked = true;
		sounds.isChecked = false;
		// One frame lets the menu write the changes to prefs. Music also sets the live background
		// volume, and turning all sounds off mutes the listener.
		Host.Frames(1);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("_kMusicVolume"));
		Assert.Equal(0.5f, Find("_BGAudio").audio.volume);
		Assert.Equal(2f, PlayerPrefs.GetFloat("_kMotionSenstivity"));
		Assert.Equal(1, PlayerPrefs.GetInt("_kUseDeviceVibration"));
		Assert.Equal(0, PlayerPrefs.GetInt("_kUseAllSounds"));
		Assert.Equal(0f, AudioListener.volume);
		// After one second the track has loaded, so its own sources show the saved volumes and the
		// listener stays muted.
		Menu("btnPlayPanel_Joystick_Clicked", 1f);
		Assert.Equal(0.7f, Find("_BGSfx").audio.volume);
		Assert.Equal(0.5f, Find("_BGMusic").audio.volume);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void Menu_buttons_slide_panels_open_more_games_and_quit()
	{
		Launch();
		Host.Seconds(4f);
		Menu("btnMainPanel_Play_Clicked");
		Assert.Equal(-10f, Local("Panel_Main").x);
		Assert.Equal(0f, Local("Panel_Mode").x);
		Menu("btnModePanel_Back_Clicked");
		Assert.Equal(10f, Local("Panel_Mode").x);
		Menu("btnMainPanel_Options_Clicked");
		Assert.Equal(0f, Local("Panel_Options").x);
		Menu("btnOptionsPanel_Back_Clicked");
		Assert.Equal(10f, Local("Panel_Options").x);
		Assert.Equal(0f, Local("Panel_Main").x);
		// These handlers only write to Host.log, so no time needs to pass.
		Menu("btnMainPanel_MoreGames_Clicked", 0f);
		Menu("btnMainPanel_Quit_Clicked", 0f);
		Assert.Equal(new string[] { "OpenURL http://www.dormetor.com", "Quit" }, Host.log);
	}

	[Theory]
	[InlineData("btnModePanel_Mode_Endless_Clicked", 100)]
	[InlineData("btnModePanel_Mode_4_Min_Clicked", 4)]
	[InlineData("btnModePanel_Mode_2_Min_Clicked", 2)]
	[InlineData("btnModePanel_Mode_1_Min_Clicked", 1)]
	public void Game_mode_sets_the_timer_and_shows_the_controls_panel(string button, int option)
	{
		Launch();
		Menu("btnMainPanel_Play_Clicked");
		Menu(button);
		Assert.Equal(option, PlayerPrefs.GetInt("_kTimerOption"));
		Assert.Equal(0f, Local("Panel_Play").x);
	}

	[Fact]
	public void Mode_buttons_are_ignored_while_the_full_version_alert_shows()
	{
		Launch();
		// While the alert is up, the mode button changes nothing: the timer keeps the default 2
		// and the play panel stays at x 10.
		Menu("ShowFullVersionAlert", 1f);
		Assert.Equal(0f, Local("Panel_FullVersionAlert").y);
		Menu("btnModePanel_Mode_1_Min_Clicked");
		Assert.Equal(2, PlayerPrefs.GetInt("_kTimerOption"));
		Assert.Equal(10f, Local("Panel_Play").x);
	}

	[Theory]
	[InlineData("btnPlayPanel_Joystick_Clicked", 1, 3, 3)]
	[InlineData("btnPlayPanel_Motion_Clicked", 1, 1, 3)]
	[InlineData("btnPlayPanel_Dpad_Clicked", 2, 2, 4)]
	public void Controls_button_saves_the_set_fades_and_loads_the_chosen_track(string button, int track, int controls, int level)
	{
		PlayerPrefs.SetInt("_kSelectedTrack", track);
		Launch();
		// After 0.6 s the menu is still fading. After 0.2 s more, track 1 has loaded as level 3 or
		// track 2 as level 4.
		Menu(button, 0.6f);
		Assert.Equal(2, Application.loadedLevel);
		Host.Seconds(0.2f);
		Assert.Equal(level, Application.loadedLevel);
		Assert.Equal(controls, PlayerPrefs.GetInt("_kControlsSetup"));
		Assert.Equal(Vector3.zero, Local("_Controls_Set" + controls));
	}

	[Fact]
	public void Skater_and_track_choices_are_saved_and_the_highlight_moves()
	{
		Launch();
		// Waits for the panels to slide in before choosing.
		Host.Seconds(1f);
		Menu("btnSkaterPanel_Skater1_Ronnie_Clicked", 1f);
		Assert.Equal(1, PlayerPrefs.GetInt("_kSelectedCharacter"));
		// Each choice saves its number and moves the highlight: skater 1 to x -0.3, skater 4 to x
		// 1, track 2 to x 0.6 and track 1 to x -0.5.
		Assert.Equal(-0.3f, Local("Sprite_SkaterHighlight").x, 4);
		Menu("btnSkaterPanel_Skater4_Jeni_Clicked", 1f);
		Assert.Equal(4, PlayerPrefs.GetInt("_kSelectedCharacter"));
		Assert.Equal(1f, Local("Sprite_SkaterHighlight").x, 4);
		Menu("btnSelectTrackPanel_Track2_bridge_Clicked", 1f);
		Assert.Equal(2, PlayerPrefs.GetInt("_kSelectedTrack"));
		Assert.Equal(0.6f, Local("Sprite_TrackHighlight").x, 4);
		Menu("btnSelectTrackPanel_Track1_city_Clicked", 1f);
		Assert.Equal(1, PlayerPrefs.GetInt("_kSelectedTrack"));
		Assert.Equal(-0.5f, Local("Sprite_TrackHighlight").x, 4);
	}
}
