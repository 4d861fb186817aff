// The game's levels as Unity's scenes would hold them, built for the engine stand-in: only the
// objects the scripts find by name or are wired with, with blank placeholders for the art.
// Levels: 0 startup, 2 main menu, 3 city track, 4 bridge track.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Level 1 has no builder here; Track(false) builds the city (level 3) and Track(true) the
	/// bridge (level 4), differing only in piece length and PlacePrefabs.isBridgeTrack.
	/// </summary>
	public static void Register()
	{
		Host.Level(0, Startup);
		Host.Level(2, MainMenu);
		Host.Level(3, () => Track(false));
		Host.Level(4, () => Track(true));
	}

	// an NGUI button: it sends its handler's name to its target
	public static void Click(string target, string handler)
	{
		// GameObject.Find returns null when no active object has the name, so a missing target
		// throws a NullReferenceException; this SendMessage overload uses RequireReceiver, which
		// logs an error when no behaviour has the handler.
		GameObject.Find(target).SendMessage(handler);
	}

	public static string Label(string name)
	{
		// Throws if the object is absent or inactive, or if it has no UILabel, since GetComponent
		// then returns null.
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	static void Startup()
	{
		// Fields are set after AddComponent, and AddComponent wakes the object at once unless
		// Host.holdAwake is above zero, so these settings reach Awake only when the level is built
		// with Awake held.
		InitialPlayerPrefs prefs = new GameObject("_InitialPlayerPrefs").AddComponent<InitialPlayerPrefs>();
		prefs.useiAD = true;
		prefs.useAdmobIphone = true;
		// Host.Asset hands back a GameObject, on which the AdBanner is added; the prefab fields
		// take that object's Transform.
		prefs.ios_iAd_prefab = Host.Asset(new GameObject("iAd_Banner")).AddComponent<AdBanner>().transform;
		prefs.ios_Admob_prefab = Host.Asset(new GameObject("Admob_Banner")).AddComponent<AdBanner>().transform;
		new GameObject("__MyRevMobManager").AddComponent<MyRevMobManager>().useRevMob = true;
	}

	static void MainMenu()
	{
		MainMenuGUIController gui = new GameObject("_MainMenu").AddComponent<MainMenuGUIController>();
		// Child places each panel at (x, y, 0): Panel_Main starts at (-10, 0, 0), the other panels
		// at (10, 0, 0), and the full-version alert at (0, 4, 0).
		gui.panelMain = Child("Panel_Main", null, -10f, 0f);
		gui.panelMode = Child("Panel_Mode", null, 10f, 0f);
		gui.panelPlay = Child("Panel_Play", null, 10f, 0f);
		gui.panelOptions = Child("Panel_Options", null, 10f, 0f);
		gui.panelSkaterSelection = Child("Panel_SkaterSelection", null, 10f, 0f);
		gui.panelSelectTrack = Child("Panel_SelectTrack", null, 10f, 0f);
		gui.panelFullVersionAlert = Child("Panel_FullVersionAlert", null, 0f, 4f);
		Child("Texture_GameCenter", gui.panelMain, 0f, -0.5f);
		Child("Button_Quit", gui.panelMain, 0f, -0.8f);
		// Option controls are positioned relative to their group: Slider_SFX sits at local (0,
		// -0.2) in _CommonOptions, itself at (0, 0.2) in Panel_Options at (10, 0), so its world
		// position is (10, 0, 0).
		GameObject common = Child("_CommonOptions", gui.panelOptions, 0f, 0.2f);
		gui.panelOptions_MusicSlider = Child("Slider_Music", common, 0f, 0f).AddComponent<UISlider>();
		gui.panelOptions_SFXSlider = Child("Slider_SFX", common, 0f, -0.2f).AddComponent<UISlider>();
		gui.panelOptions_AllSoundsCheckbox = Child("Checkbox_AllSounds", common, 0f, -0.4f).AddComponent<UICheckbox>();
		GameObject mobile = Child("_MobileOptions", gui.panelOptions, 0f, -0.4f);
		gui.panelOptions_MotionSlider = Child("Slider_Motion", mobile, 0f, 0f).AddComponent<UISlider>();
		gui.panelOptions_VibrationCheckbox = Child("Checkbox_Vibration", mobile, 0f, -0.2f).AddComponent<UICheckbox>();
		gui.player_Seletion_Highlight = Child("Sprite_SkaterHighlight", gui.panelSkaterSelection, 0f, 0f);
		gui.panelSelectTrack_TrackSeletion_Highlight = Child("Sprite_TrackHighlight", gui.panelSelectTrack, 0f, 0f);
		// A root object, so Program's GameObject.Find("_BGAudio") reaches it; its audio property
		// returns the first AudioSource, the one added here.
		Child("_BGAudio", null, 0f, 0f).AddComponent<AudioSource>();
	}

	static void Track(bool isBridge)
	{
		// Track_1 stays at z = 0 and Track_2 is set one piece ahead: z = 426 for the city, 2020.1
		// for the bridge.
		float pieceLength = isBridge ? 2020.1f : 426f;
		// The manager object is created empty first because the skater, follower and D-pad buttons
		// need a reference to it; its GameManager is added near the end, once every object it is
		// wired to exists.
		GameObject gm = new GameObject("_GameManager");

		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<CharacterController>();
		player.AddComponent<Animation>();
		SkaterControllerComplete skater = player.AddComponent<SkaterControllerComplete>();
		skater.go_GameManager = gm;
		// The three lock points are children of Player at local heights 3, 6 and 9, so they move
		// with the skater; the locker itself is a root object at (0, 3, 0).
		CameraLocker locker = Child("Cameralocker", null, 0f, 3f).AddComponent<CameraLocker>();
		locker.CameraLockerPoint_1 = Child("CameraLockerPoint_1", player, 0f, 3f).transform;
		locker.CameraLockerPoint_2 = Child("CameraLockerPoint_2", player, 0f, 6f).transform;
		locker.CameraLockerPoint_3 = Child("CameraLockerPoint_3", player, 0f, 9f).transform;

		FollowController follower = Child("_FollowController", null, 0f, 5f).AddComponent<FollowController>();
		// The follower carries a Collider, as do the Enter_Marker objects; Program passes
		// _FollowController and Enter_Marker_2 to Host.Contact.
		follower.gameObject.AddComponent<Collider>();
		follower.FollowObject = player.transform;
		follower.go_GameManager = gm;
		PlacePrefabs place = gm.AddComponent<PlacePrefabs>();
		place.isBridgeTrack = isBridge;
		place.BridgePrefab_1 = Child("Track_1", null, 0f, 0f).transform;
		place.BridgePrefab_2 = Child("Track_2", null, 0f, 0f).transform;
		// Set after Child, which resets localPosition to (x, y, 0); Enter_Marker_2 is Track_2's
		// child at local zero, so it shares this z.
		place.BridgePrefab_2.position = new Vector3(0f, 0f, pieceLength);
		Child("Enter_Marker_1", place.BridgePrefab_1.gameObject, 0f, 0f).AddComponent<Collider>();
		Child("Enter_Marker_2", place.BridgePrefab_2.gameObject, 0f, 0f).AddComponent<Collider>();

		GameObject collectibles = Host.Asset(new GameObject("_Collectibles"));
		// Layers 11, 12 and 13 give Coin_11, Coin_12 and Bag, each at local (0, 1, 20 × layer): z
		// = 220, 240 and 260.
		for (int layer = 11; layer <= 13; layer++) {
			GameObject item = Child(layer == 13 ? "Bag" : "Coin_" + layer, collectibles, 0f, 0f);
			item.layer = layer;
			item.transform.localPosition = new Vector3(0f, 1f, 20f * layer);
			item.AddComponent<Collider>();
			item.AddComponent<Collectible>();
			item.AddComponent<Torque>();
		}
		place.collectibles_prefab = collectibles.transform;
		// The clone's root becomes _Collectibles(Clone) at (0, -0.15, 0) while its children keep
		// their names, so the clone's Coin_11 lies at world (0, 0.85, 220); collectibles_prefab
		// still points at the original.
		Object.Instantiate(collectibles, new Vector3(0f, -0.15f, 0f), Quaternion.identity);
		foreach (string sound in new string[] { "_CoinSound", "_BagSound" }) {
			Child(sound, null, 0f, 0f).AddComponent<AudioSource>();
		}

		for (int i = 0; i < 2; i++) {
			GameObject lane = Child(i == 0 ? "_Vehicles_coming" : "_Vehicles_going", null, 0f, 0f);
			GameObject vehicle = Child(i == 0 ? "Car" : "Bus", lane, 0f, 0f);
			// i = 0 gives Car in _Vehicles_coming at (2, 0, 150); i = 1 gives Bus in
			// _Vehicles_going at (-2, 0, 250).
			vehicle.transform.localPosition = new Vector3(2f - 4f * i, 0f, 150f + 100f * i);
			vehicle.AddComponent<Collider>();
			vehicle.AddComponent<WehicleCollision>();
			vehicle.AddComponent<PlaceVehicles>();
		}
		GameObject stopper = Child("_BackStopper", null, 0f, 4f);
		stopper.layer = 9;
		stopper.AddComponent<Collider>();
		stopper.AddComponent<BackStopper>().Player = player.transform;
		Child("pCylinder1", null, 0f, 0f);
		Child("_Skyline", null, 0f, 83f).AddComponent<FollowControllerEnviornment>().FollowObject = player.transform;
		GOAnim helicopter = Child("Helicopter", null, 30f, 18f).AddComponent<GOAnim>();
		helicopter.target = player.transform;
		helicopter.target_follow = player.transform;
		GameObject crowd = Child("Crowd", null, -12f, 0f);
		// The Animation indexer creates the Cheer state the first time it is named, so this line
		// both adds the state and sets its speed.
		crowd.AddComponent<Animation>()["Cheer"].speed = 1f;
		AnimateSpeed cheer = crowd.AddComponent<AnimateSpeed>();
		cheer.StartTime = 0.5f;
		cheer.WaitTime = 2f;

		GameManager game = gm.AddComponent<GameManager>();
		game.obj_SkateController = skater;
		game.Go_Skater = player;
		// As a child of the Cameralocker at local (0, 0), the camera starts at world (0, 3, 0).
		game.mainCamera = Child("Main Camera", locker.gameObject, 0f, 0f);
		game.panelGameControls = Child("Panel_GameControls", null, 0f, 0f);
		game.panelPauseMenu = Child("Panel_PauseMenu", null, 0f, 4f);
		game.panelGameStats = Child("Panel_GameStats", null, 0f, 4f);
		game.panelGameAlert = Child("Panel_GameAlert", null, 4f, 0f);
		game.panelFullVersionAlert = Child("Panel_FullVersionAlert", null, 0f, 4f);
		game.panelGameControlsAlpha = game.panelGameControls.AddComponent<UIPanelAlpha>();
		game.bgAudio = Child("_BGMusic", null, 0f, 0f).AddComponent<AudioSource>();
		game.bgsfx = Child("_BGSfx", null, 0f, 0f).AddComponent<AudioSource>();
		game.gameOverSound = Child("_GameOverSound", null, 0f, 0f).AddComponent<AudioSource>();
		game.go_SpeedingUp = Child("Dialog_SpeedingUp", game.panelGameControls, 0f, 0.3f);
		game.debug_Speed = Child("_Debug_Speed", null, 0f, 0f).AddComponent<GUIText>();
		game.debug_distance = Child("_Debug_Distance", null, 0f, 0f).AddComponent<GUIText>();
		game.debug_bounty = Child("_Debug_Bounty", null, 0f, 0f).AddComponent<GUIText>();
		game.lbl_speed = Child("Label_Speed", game.panelGameControls, -1f, 0.9f).AddComponent<UILabel>();
		game.lbl_distance = Child("Label_Distance", game.panelGameControls, 0f, 0.9f).AddComponent<UILabel>();
		game.lbl_bounty = Child("Label_Bounty", game.panelGameControls, 1f, 0.9f).AddComponent<UILabel>();
		// The timer label also carries ReverseTimer; Program reads the static ReverseTimer.timeOut
		// to end its play loop.
		Child("Label_Timer", game.panelGameControls, 0f, 0.8f).AddComponent<UILabel>().gameObject.AddComponent<ReverseTimer>();
		// The control sets must exist before the joystick and D-pad lines, which find their
		// parents with GameObject.Find; under Panel_GameControls at (0, 0) each sits at world y =
		// -1000.
		for (int set = 1; set <= 3; set++) {
			Child("_Controls_Set" + set, game.panelGameControls, 0f, -1000f);
		}
		GameObject joystick = Child("RotationJoystick", GameObject.Find("_Controls_Set3"), -1f, -0.5f);
		joystick.AddComponent<EasyJoystick>().JoystickPositionOffset = new Vector2(-1000f, 0f);
		joystick.AddComponent<MyJoystickEventListener>().obj_SkateController = skater;
		// Only left and right buttons exist, each aimed at the manager object with
		// btnDpadControls_DPad_left_Pressed or btnDpadControls_DPad_right_Pressed; Program sends
		// the down message to _GameManager itself.
		foreach (string side in new string[] { "left", "right" }) {
			DpadRepeadButton button = Child("Button_DPad_" + side, GameObject.Find("_Controls_Set2"), 0f, 0f).AddComponent<DpadRepeadButton>();
			button.Target = gm;
			button.FunctionName = "btnDpadControls_DPad_" + side + "_Pressed";
		}
		// The inner Child call builds _iPodStuff under the pause menu at (0, -0.5), with
		// Label_SongTitle at its local origin.
		game.lbl_songTitle = Child("Label_SongTitle", Child("_iPodStuff", game.panelPauseMenu, 0f, -0.5f), 0f, 0f).AddComponent<UILabel>();
		game.panelPauseMenu_iPodCheckbox = Child("Checkbox_UseiPod", game.panelPauseMenu, 0f, -0.7f).AddComponent<UICheckbox>();
		Child("txt_GameAlert", game.panelGameAlert, 0f, 0f).AddComponent<UILabel>().text = "Time Up";
		Child("Texture_GameCenter", game.panelGameStats, 0f, -0.8f);
		// The six statistics labels step down from y = 0.5 to 0 in tenths; Program reads them by
		// these names after the time runs out.
		game.lbl_bountyEarned = Child("Label_BountyEarned", game.panelGameStats, 0f, 0.5f).AddComponent<UILabel>();
		game.lbl_distanceTotal = Child("Label_DistanceTotal", game.panelGameStats, 0f, 0.4f).AddComponent<UILabel>();
		game.lbl_distanceToBountyTotal = Child("Label_DistanceBounty", game.panelGameStats, 0f, 0.3f).AddComponent<UILabel>();
		game.lbl_earnings = Child("Label_Earnings", game.panelGameStats, 0f, 0.2f).AddComponent<UILabel>();
		game.lbl_totalBounty = Child("Label_TotalBounty", game.panelGameStats, 0f, 0.1f).AddComponent<UILabel>();
		game.lbl_personalbestbounty = Child("Label_PersonalBest", game.panelGameStats, 0f, 0f).AddComponent<UILabel>();
	}

	// a blank placeholder at (x, y) in its parent
	static GameObject Child(string name, GameObject parent, float x, float y)
	{
		// The GameObject constructor also adds a Transform and registers the object in
		// Host.objects, the list GameObject.Find searches.
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		// z is always 0 here; callers that need another z, such as the track pieces and
		// collectibles, set the position after Child returns.
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}
}
