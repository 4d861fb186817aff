/*
 * Tests a track level started the way the menu starts it, through GameTest.Run. Results are read
 * from labels, prefs, object positions and the skater's fields. Host advances frames or seconds,
 * presses keys and reports contacts between named objects; these contacts drive collecting,
 * crashing and track recycling. Game presses handlers on the game manager. Items parked at 1000 or
 * -1000 are hidden, and the stats and pause panels sit at y 4 until shown at y 0.
 */
using UnityEngine;
using Xunit;

public class TrackTests : GameTest
{
	[Theory]
	[InlineData(1024, 0.9f)]
	[InlineData(800, 1f)]
	public void Wide_screens_shrink_the_controls_panel(int width, float scale)
	{
		// Width is set before Run so the panel reads it at start. A width of 1024 scales it to
		// 0.9, while 800 leaves it at 1.
		Screen.width = width;
		Run();
		Assert.Equal(scale, Find("Panel_GameControls").transform.localScale.x);
	}

	[Theory]
	[InlineData(0, 0, true)]
	[InlineData(1, 1, true)]
	[InlineData(1, 0, false)]
	public void Game_Center_and_iPod_items_show_on_iOS_only(int mobile, int android, bool hidden)
	{
		// These flags come from the menu's startup. The iPod items and Game Center show only for
		// mobile without Android.
		PlayerPrefs.SetInt("_kUseMobileControls", mobile);
		PlayerPrefs.SetInt("_kIsPlayerAndroid", android);
		Run();
		Assert.Equal(hidden, Find("_iPodStuff").transform.position.y == 1000f);
		Assert.Equal(hidden, Find("Texture_GameCenter").transform.position.y == 1000f);
	}

	[Fact]
	public void Endless_run_with_the_joystick_has_no_timer_and_creates_missing_stats()
	{
		// Timer 100 is endless and controls 3 is the joystick set. That set moves to the origin,
		// set 2 is parked at y -1000, and the timer label is removed.
		Run(timer: 100, controls: 3);
		Assert.Equal(Vector3.zero, Local("_Controls_Set3"));
		Assert.Equal(-1000f, Local("_Controls_Set2").y);
		Assert.Equal(0f, Find("RotationJoystick").GetComponent<EasyJoystick>().JoystickPositionOffset.x);
		Assert.Null(Find("Label_Timer"));
		Assert.True(PlayerPrefs.HasKey("_kPersonalBestBounty"));
		Assert.True(PlayerPrefs.HasKey("_kTotalBountyBalance"));
		// Seventy seconds is past the one-minute mode, yet the run goes on and the stats panel
		// stays at y 4.
		Host.Seconds(70f);
		Assert.False(GameManager.isGameOver);
		Assert.Equal(4f, Local("Panel_GameStats").y);
	}

	[Fact]
	public void Timer_counts_down_and_at_zero_the_run_ends_on_the_stats_screen()
	{
		Run(timer: 1);
		// Traced times: after 1 s the label reads 00:58, after 49.3 s it reads 00:10, and at 58.5
		// s there is no timeout yet. At 59.5 s it reads zero, and four seconds later the stats
		// panel shows Time Up.
		Assert.Equal("Timer:  00:59:00", Scenes.Label("Label_Timer"));
		Host.Seconds(1f);
		Assert.StartsWith("Timer:  00:58:", Scenes.Label("Label_Timer"));
		Host.Seconds(48.3f);
		Assert.StartsWith("Timer:  00:10:", Scenes.Label("Label_Timer"));
		Host.Seconds(9.2f);
		Assert.False(ReverseTimer.timeOut);
		Host.Seconds(1f);
		Assert.Equal("Timer:  00:00:00", Scenes.Label("Label_Timer"));
		Host.Seconds(4f);
		Assert.Equal(0f, Local("Panel_GameStats").y);
		Assert.Equal("Time Up", Scenes.Label("txt_GameAlert"));
	}

	[Fact]
	public void With_no_saved_timer_option_the_label_stays_blank_and_the_run_goes_on()
	{
		// Only the controls are saved, so the timer option is missing: the label stays empty,
		// nothing times out, and the stats stay hidden.
		PlayerPrefs.SetInt("_kControlsSetup", 2);
		Host.Start(3);
		Host.Seconds(5f);
		Assert.Equal(string.Empty, Scenes.Label("Label_Timer"));
		Assert.False(ReverseTimer.timeOut);
		Assert.Equal(4f, Local("Panel_GameStats").y);
	}

	[Theory]
	[InlineData(2, "01")]
	[InlineData(4, "03")]
	public void Timer_label_starts_from_the_chosen_minutes(int option, string minutes)
	{
		// One second in, option 2 reads 01:58 and option 4 reads 03:58, so the minutes shown are
		// the option less one.
		Run(timer: option);
		Host.Seconds(1f);
		Assert.StartsWith("Timer:  " + minutes + ":58:", Scenes.Label("Label_Timer"));
	}

	[Fact]
	public void Pushes_raise_the_speed_to_the_top_shift_gears_and_the_skater_rolls()
	{
		SkaterControllerComplete skater = Run();
		// The first push shows the speeding-up dialog growing. At 2 per push, thirteen pushes
		// would give 26, but speed stops at its top of 20. After ten seconds the label shows a
		// lower 17.5 and the skater is still on the ground.
		Game("btnGameControlsPanel_Padel_Clicked", 0.3f);
		Assert.True(Find("Dialog_SpeedingUp").transform.localScale.x > 1f);
		for (int i = 0; i < 12; i++) {
			Game("btnGameControlsPanel_Padel_Clicked");
		}
		Assert.Equal(20f, skater.speed);
		Host.Seconds(10f);
		Assert.Equal("Speed: 17.5", Scenes.Label("Label_Speed"));
		Assert.Equal("Distance: 0.19 Km", Scenes.Label("Label_Distance"));
		Assert.Equal(0f, Find("Player").transform.position.y);
	}

	[Theory]
	[InlineData(3, 0f, 1f, 6f)]
	[InlineData(1, 0.5f, 0f, 6f)]
	[InlineData(2, 0.5f, 0f, 0f)]
	public void Skater_steers_by_the_joystick_and_by_tilt_under_motion_controls(int controls, float tilt, float axis, float x)
	{
		// The joystick steers under controls 3 and tilt under controls 1. Tilt 0.5 or axis 1 moves
		// the skater about 6 sideways in one second, while controls 2 ignores tilt and leaves x at
		// 0.
		PlayerPrefs.SetFloat("_kMotionSenstivity", 2f);
		Run(controls: controls);
		Input.acceleration = new Vector3(tilt, 0f, 0f);
		Find("RotationJoystick").GetComponent<EasyJoystick>().JoystickAxis = new Vector2(axis, 0f);
		Host.Seconds(1f);
		Assert.Equal(x, Find("Player").transform.position.x, 0.2);
	}

	[Fact]
	public void Coins_and_bags_pay_the_player_by_layer_with_a_sound()
	{
		Run();
		GameObject player = Find("Player");
		// Coin_11 and Coin_12 together pay 150; Coin_12 alone pays 100 in the game-over test. A
		// bag touched by the car pays nothing and plays no sound. When the player touches it, it
		// adds 500, bringing the bounty to 650.
		Host.Contact(player, Find("Coin_11"));
		Host.Contact(player, Find("Coin_12"));
		Host.Contact(Find("Car"), Find("Bag"));
		Assert.Equal(150, GameManager._bountyEarned);
		Assert.False(Find("_BagSound").audio.isPlaying);
		Host.Contact(player, Find("Bag"));
		Host.Frames(1);
		Assert.Equal("Bounty: $ 650", Scenes.Label("Label_Bounty"));
		Assert.True(Find("_CoinSound").audio.isPlaying);
		Assert.True(Find("_BagSound").audio.isPlaying);
	}

	[Fact]
	public void Crash_with_a_vehicle_ends_the_run()
	{
		// Controls 3 puts the joystick on screen, so the crash can be seen moving it to x -1000
		// and shrinking it to zero. The crash also stops the skater, plays Fall, removes the timer
		// label and shows Game Over. Within four seconds the stats panel comes in.
		SkaterControllerComplete skater = Run(controls: 3);
		skater.speed = 10f;
		Host.Contact(Find("Player"), Find("Car"));
		Host.Frames(1);
		EasyJoystick joystick = Find("RotationJoystick").GetComponent<EasyJoystick>();
		Assert.Equal(-1000f, joystick.JoystickPositionOffset.x);
		Assert.Equal(0f, joystick.ZoneRadius + joystick.TouchSize);
		Assert.Equal("Game Over", Scenes.Label("txt_GameAlert"));
		Assert.Equal(0f, skater.speed);
		Assert.True(skater.animation.IsPlaying("Fall"));
		Assert.Null(Find("Label_Timer"));
		Host.Seconds(4f);
		Assert.Equal(0f, Local("Panel_GameStats").y);
	}

	[Theory]
	[InlineData(5000, "5000$", 5000)]
	[InlineData(500, "1100$", 1100)]
	public void Game_over_clears_the_track_and_the_stats_pay_bounty_and_whole_km(int best, string bestShown, int bestSaved)
	{
		PlayerPrefs.SetInt("_kTotalBountyBalance", 1000);
		PlayerPrefs.SetInt("_kPersonalBestBounty", best);
		// The ad counters are static, so only their growth is checked: two more interstitials
		// loaded and one more shown.
		int admob = AdmobAd.Instance().interstitialsLoaded;
		int appLovin = AppLovin.interstitialsShown;
		SkaterControllerComplete skater = Run(timer: 100);
		Host.Contact(skater.gameObject, Find("Coin_12"));
		skater.distanceTotal = 2.7f;
		Host.Contact(skater.gameObject, Find("Car"));
		Host.Seconds(3f);
		// Game over removes the vehicles, collectibles and track objects and disables the prefab
		// placer.
		Assert.Null(Find("_Vehicles_coming"));
		Assert.Null(Find("_Vehicles_going"));
		Assert.Null(Find("_Collectibles(Clone)"));
		Assert.Null(Find("pCylinder1"));
		Assert.False(Find("_GameManager").GetComponent<PlacePrefabs>().enabled);
		Assert.True(Find("_GameOverSound").audio.isPlaying);
		// Worked through: 2.7 km pays for 2 whole km, giving 1000. Earnings are 100 + 1000 = 1100,
		// and the balance of 1000 becomes 2100. The best is the larger of the saved best and the
		// earnings: 5000 stays, while 500 becomes 1100.
		Assert.Equal("100$", Scenes.Label("Label_BountyEarned"));
		Assert.Equal("2.7Km", Scenes.Label("Label_DistanceTotal"));
		Assert.Equal("1000$", Scenes.Label("Label_DistanceBounty"));
		Assert.Equal("1100$", Scenes.Label("Label_Earnings"));
		Assert.Equal("2100$", Scenes.Label("Label_TotalBounty"));
		Assert.Equal(2100, PlayerPrefs.GetInt("_kTotalBountyBalance"));
		Assert.Equal(bestShown, Scenes.Label("Label_PersonalBest"));
		Assert.Equal(bestSaved, PlayerPrefs.GetInt("_kPersonalBestBounty"));
		Assert.Equal(admob + 2, AdmobAd.Instance().interstitialsLoaded);
		Assert.Equal(appLovin + 1, AppLovin.interstitialsShown);
	}

	[Fact]
	public void Stats_buttons_reset_the_best_restart_and_leave_for_the_menu()
	{
		PlayerPrefs.SetInt("_kPersonalBestBounty", 900);
		// Reset zeroes the best both on screen and in prefs.
		Run(4);
		Game("btnGameStatsPanel_ResetPersonalBest_Clicked");
		Assert.Equal("0$", Scenes.Label("Label_PersonalBest"));
		Assert.Equal(0, PlayerPrefs.GetInt("_kPersonalBestBounty"));
		// Moving the player forward shows that Restart reloads the same level with the player back
		// at z 0.
		Find("Player").transform.position = new Vector3(0f, 0f, 50f);
		Game("btnGameStatsPanel_Restart_Clicked");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(0f, Find("Player").transform.position.z);
		// Quit fades for 0.7 s while level 4 stays loaded, then loads the menu. Exit loads the
		// menu without a wait.
		Game("btnGameStatsPanel_Quit_Clicked", 0.7f);
		Assert.Equal(4, Application.loadedLevel);
		Host.Seconds(0.2f);
		Assert.Equal(2, Application.loadedLevel);
		Run();
		Game("btnGameStatsPanel_Exit_Clicked");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Pause_freezes_the_run_resume_goes_on_and_quit_leaves_for_the_menu()
	{
		SkaterControllerComplete skater = Run(controls: 1);
		skater.speed = 10f;
		// Controls 1 is the motion set. Pausing sets timeScale to 0 and shows the pause panel, and
		// then five seconds move neither the skater nor the timer.
		Game("btnGameControlsPanel_Pause_Clicked", 2f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, Local("Panel_PauseMenu").y);
		float z = skater.transform.position.z;
		string timer = Scenes.Label("Label_Timer");
		Host.Seconds(5f);
		Assert.Equal(z, skater.transform.position.z);
		Assert.Equal(timer, Scenes.Label("Label_Timer"));
		Game("btnPauseMenuPanel_Resume_Clicked", 2f);
		// Resuming under motion controls keeps the screen awake and the run moves again. With
		// controls 2 saved, resume sets the sleep timeout to 1 instead.
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(4f, Local("Panel_PauseMenu").y);
		Assert.Equal(0f, Local("Panel_GameControls").y);
		Assert.True(skater.transform.position.z > z);
		PlayerPrefs.SetInt("_kControlsSetup", 2);
		Game("btnPauseMenuPanel_Resume_Clicked");
		Assert.Equal(1, Screen.sleepTimeout);
		// Resuming 1.6 s after pausing still restores timeScale to 1. Quitting from the pause menu
		// also restores it before the menu loads.
		Game("btnGameControlsPanel_Pause_Clicked", 1.6f);
		Game("btnPauseMenuPanel_Resume_Clicked", 2f);
		Assert.Equal(1f, Time.timeScale);
		Game("btnGameControlsPanel_Pause_Clicked", 2f);
		Game("btnPauseMenuPanel_Quit_Clicked", 1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void Touch_buttons_push_play_tricks_and_jump()
	{
		SkaterControllerComplete skater = Run();
		Animation animation = skater.animation;
		// Each of the four push handlers adds 2, so the speed reaches 8.
		foreach (string push in new string[] { "btnGameControlsPanel_Padel_Clicked", "btnDpadControls_D_Pressed", "btnDpadControls_Select2_Pressed", "btnDpadControls_DPad_down_Pressed" }) {
			Game(push);
		}
		Assert.Equal(8f, skater.speed);
		Game("btnGameControlsPanel_Ollie_Clicked");
		Assert.True(animation.IsPlaying("Ollie"));
		Game("btnDpadControls_A_Pressed");
		Assert.True(animation.IsPlaying("Kickflip"));
		Game("btnDpadControls_C_Pressed");
		Assert.True(animation.IsPlaying("Ollie"));
		Game("btnGameControlsPanel_OllieFlip_Clicked");
		Assert.True(animation.IsPlaying("Kickflip"));
		// Each jump handler lifts the skater within 0.2 s, and two seconds pass before the next
		// one. None of these handlers writes to Host.log.
		Game("btnGameControlsPanel_Camera_Clicked");
		foreach (string jump in new string[] { "btnGameControlsPanel_Jump_Clicked", "btnDpadControls_B_Pressed", "btnDpadControls_Select1_Pressed", "btnDpadControls_DPad_up_Pressed" }) {
			Game(jump, 0.2f);
			Assert.True(skater.transform.position.y > 0f);
			Host.Seconds(2f);
		}
		Assert.Empty(Host.log);
	}

	[Fact]
	public void Dpad_steering_eases_in_repeats_while_held_and_resets_on_release()
	{
		SkaterControllerComplete skater = Run();
		GameObject left = Find("Button_DPad_left");
		// Holding the button gives no steering at 0.2 s, a first negative step at 0.3 s and a
		// larger one 0.25 s later. So held steering starts after a delay and then repeats.
		left.SendMessage("OnPress", true, SendMessageOptions.RequireReceiver);
		Host.Seconds(0.2f);
		Assert.Equal(0f, skater.Dpad_SteerLR_Value);
		Host.Seconds(0.1f);
		float first = skater.Dpad_SteerLR_Value;
		Host.Seconds(0.25f);
		Assert.True(skater.Dpad_SteerLR_Value < first && first < 0f);
		left.SendMessage("OnPress", false, SendMessageOptions.RequireReceiver);
		// Releasing resets the value to 0 with the skater left of centre. Pressing right sets the
		// opposite of the first step at once, and releasing it resets the value again.
		Game("btnDpadControls_DPad_left_released", 1f);
		Assert.Equal(0f, skater.Dpad_SteerLR_Value);
		Assert.True(skater.transform.position.x < 0f);
		Game("btnDpadControls_DPad_right_Pressed");
		Assert.Equal(-first, skater.Dpad_SteerLR_Value, 4);
		Game("btnDpadControls_DPad_right_released");
		Assert.Equal(0f, skater.Dpad_SteerLR_Value);
	}

	[Fact]
	public void Keyboard_pushes_plays_tricks_jumps_and_pauses()
	{
		SkaterControllerComplete skater = Run();
		// These three keys give about one push, 2, and leave Kickflip playing. Alpha1 plays Ollie,
		// LeftShift jumps, and Escape toggles pause.
		foreach (KeyCode key in new KeyCode[] { KeyCode.Space, KeyCode.C, KeyCode.Alpha2 }) {
			Host.Press(key);
			Host.Frames(1);
		}
		Assert.Equal(2f, skater.speed, 0.1);
		Assert.True(skater.animation.IsPlaying("Kickflip"));
		Host.Press(KeyCode.Alpha1);
		Host.Frames(1);
		Assert.True(skater.animation.IsPlaying("Ollie"));
		Host.Press(KeyCode.LeftShift);
		Host.Seconds(0.2f);
		Assert.True(skater.transform.position.y > 0f);
		Host.Press(KeyCode.Escape);
		Host.Seconds(2f);
		Assert.Equal(0f, Time.timeScale);
		Host.Press(KeyCode.Escape);
		Host.Frames(1);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Jump_height_follows_the_speed_and_needs_the_ground_and_1_2_speed()
	{
		SkaterControllerComplete skater = Run();
		// Speed 1 gives no jump at all. Speed 3 peaks lower than speed 12, and a second press in
		// the air leaves the peak unchanged to three decimals.
		Assert.Equal(0f, Peak(skater, 1f, false));
		float low = Peak(skater, 3f, false);
		float high = Peak(skater, 12f, false);
		Assert.True(high > low && low > 0f);
		Assert.Equal(high, Peak(skater, 12f, true), 3);
		// After landing, the camera follows height again.
		Assert.True(CameraLocker.obj_CameraLocker.followHeight);
	}

	// the highest the skater gets in a jump; again: jumps a second time in the air
	static float Peak(SkaterControllerComplete skater, float speed, bool again)
	{
		// Runs 100 frames after the press and keeps the highest y seen. Above speed 1.2, frame 10
		// is mid-jump: the camera must have stopped following height, and a second press is made
		// if asked.
		skater.speed = speed;
		Game("btnGameControlsPanel_Jump_Clicked");
		float peak = 0f;
		for (int i = 0; i < 100; i++) {
			Host.Frames(1);
			if (i == 10 && speed > 1.2f) {
				Assert.False(CameraLocker.obj_CameraLocker.followHeight);
				if (again) {
					Game("btnGameControlsPanel_Jump_Clicked");
				}
			}
			peak = Mathf.Max(peak, skater.transform.position.y);
		}
		return peak;
	}

	[Theory]
	[InlineData(3, 426f, 430f)]
	[InlineData(4, 2020.1f, 2025f)]
	public void Markers_move_the_track_pieces_ahead_and_respawn_the_coins(int level, float pieceLength, float coinsStep)
	{
		Run(level);
		GameObject follower = Find("_FollowController");
		// On level 3 pieces are 426 long and coins step by 430. Marker 2 moves Track_1 to 852 and
		// the coins to 430. Marker 1 moves Track_2 to 1278 and the coins to 860, with Coin_11 220
		// further on at 1080.
		Host.Contact(follower, Find("Enter_Marker_2"));
		Assert.Equal(2f * pieceLength, Find("Track_1").transform.position.z, 2);
		Assert.Equal(coinsStep, Find("_Collectibles(Clone)").transform.position.z);
		Host.Contact(follower, Find("Enter_Marker_1"));
		Assert.Equal(3f * pieceLength, Find("Track_2").transform.position.z, 2);
		Assert.Equal(2f * coinsStep, Find("_Collectibles(Clone)").transform.position.z);
		Assert.Equal(2f * coinsStep + 220f, Find("Coin_11").transform.position.z, 2);
	}

	[Fact]
	public void A_vehicle_reaching_the_back_stopper_moves_400_ahead()
	{
		Run();
		GameObject car = Find("Car");
		// Touching a coin leaves the car at 150; touching the back stopper moves it 400 ahead, to
		// 550.
		Host.Contact(car, Find("Coin_11"));
		Assert.Equal(150f, car.transform.position.z);
		Host.Contact(car, Find("_BackStopper"));
		Assert.Equal(550f, car.transform.position.z);
	}

	[Fact]
	public void Followers_keep_up_with_the_skater_and_the_scenery_animates()
	{
		SkaterControllerComplete skater = Run();
		skater.speed = 10f;
		Quaternion coin = Find("Coin_11").transform.rotation;
		Vector3 helicopter = Find("Helicopter").transform.position;
		Host.Seconds(1f);
		// After one second at speed 10 the skater is past z 9. The follow controller is at its z
		// at height 5, the back stopper 2 behind, and the skyline 400 ahead.
		float z = skater.transform.position.z;
		Assert.True(z > 9f);
		Assert.Equal(new Vector3(0f, 5f, z), Find("_FollowController").transform.position);
		Assert.Equal(new Vector3(0f, 4f, z - 2f), Find("_BackStopper").transform.position);
		Assert.Equal(new Vector3(0f, 83f, z + 400f), Find("_Skyline").transform.position);
		// The camera locker sits on its first point. The helicopter keeps y 18 while moving in x,
		// the coins spin, and the crowd plays Cheer at speed 0.8.
		Assert.Equal(Find("CameraLockerPoint_1").transform.position, Find("Cameralocker").transform.position);
		Assert.Equal(18f, Find("Helicopter").transform.position.y);
		Assert.NotEqual(helicopter.x, Find("Helicopter").transform.position.x);
		Assert.NotEqual(coin, Find("Coin_11").transform.rotation);
		Animation crowd = Find("Crowd").GetComponent<Animation>();
		Assert.Equal(0.8f, crowd["Cheer"].speed);
		Assert.True(crowd.IsPlaying("Cheer"));
	}
}
