// The game's start: plays Unity's part for one session on the engine stand-in, as a player would,
// and prints what the game shows.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		Scenes.Register();
		// Host.Start comes after Scenes.Register, which gives Host.Level the builder for each
		// level number; level 0 is Scenes.Startup.
		Host.Start(0);
		Host.Seconds(0.5f);
		Console.WriteLine("Level " + Application.loadedLevel + ": controls " + PlayerPrefs.GetInt("_kControlsSetup") + ", skater " + PlayerPrefs.GetInt("_kSelectedCharacter") + ", timer " + PlayerPrefs.GetInt("_kTimerOption") + ", music " + PlayerPrefs.GetFloat("_kMusicVolume"));
		Host.Seconds(4f);
		Console.WriteLine("Main panel at " + GameObject.Find("Panel_Main").transform.localPosition);

		Click("btnMainPanel_Options_Clicked", 2f);
		// The slider's value is set directly instead of through a click; Find reaches Slider_Music
		// only while it and every parent above it are active.
		GameObject.Find("Slider_Music").GetComponent<UISlider>().sliderValue = 0.4f;
		Click("btnOptionsPanel_SelectRider_Clicked", 2f);
		Click("btnSkaterPanel_Skater2_Mike_Clicked", 1f);
		Click("btnSkaterPanel_Back_Clicked", 2f);
		Click("btnOptionsPanel_SelectTrack_Clicked", 2f);
		Click("btnSelectTrackPanel_Track2_bridge_Clicked", 1f);
		Click("btnSelectTrackPanel_Back_Clicked", 2f);
		Click("btnOptionsPanel_Back_Clicked", 2f);
		Console.WriteLine("Options: music " + PlayerPrefs.GetFloat("_kMusicVolume") + " (_BGAudio " + GameObject.Find("_BGAudio").audio.volume + "), skater " + PlayerPrefs.GetInt("_kSelectedCharacter") + ", track " + PlayerPrefs.GetInt("_kSelectedTrack"));
		Click("btnMainPanel_Play_Clicked", 2f);
		Click("btnModePanel_Mode_1_Min_Clicked", 2f);
		Click("btnPlayPanel_Dpad_Clicked", 1f);
		Console.WriteLine("Level " + Application.loadedLevel + ": timer " + PlayerPrefs.GetInt("_kTimerOption") + ", controls " + PlayerPrefs.GetInt("_kControlsSetup"));

		GameObject player = GameObject.Find("Player");
		for (int push = 0; push < 10; push++) {
			Scenes.Click("_GameManager", "btnDpadControls_DPad_down_Pressed");
			Host.Seconds(0.3f);
		}
		Show();
		GameObject right = GameObject.Find("Button_DPad_right");
		right.SendMessage("OnPress", true, SendMessageOptions.RequireReceiver);
		Host.Seconds(1f);
		right.SendMessage("OnPress", false, SendMessageOptions.RequireReceiver);
		Scenes.Click("_GameManager", "btnDpadControls_DPad_right_released");
		Console.WriteLine("Steered right to x = " + player.transform.position.x.ToString("F2"));
		// Instantiate renames only the root of a clone, so the collectibles' children keep names
		// such as Coin_11; Find returns the first active object of that name.
		Host.Contact(player, GameObject.Find("Coin_11"));
		Host.Contact(player, GameObject.Find("Bag"));
		Host.Frames(1);
		Show();
		Host.Contact(GameObject.Find("_FollowController"), GameObject.Find("Enter_Marker_2"));
		Console.WriteLine("Passed a marker: track piece 1 moved to z = " + GameObject.Find("Track_1").transform.position.z);

		// This loop ends only when ReverseTimer.timeOut turns true; each round presses down once
		// and then advances five seconds.
		while (!ReverseTimer.timeOut) {
			Scenes.Click("_GameManager", "btnDpadControls_DPad_down_Pressed");
			Host.Seconds(5f);
			Show();
		}
		Host.Seconds(5f);
		foreach (string label in new string[] { "Label_BountyEarned", "Label_DistanceTotal", "Label_DistanceBounty", "Label_Earnings", "Label_TotalBounty", "Label_PersonalBest" }) {
			Console.WriteLine("Stats " + label + ": " + Scenes.Label(label));
		}
		Scenes.Click("_GameManager", "btnGameStatsPanel_Quit_Clicked");
		Host.Seconds(1f);
		Console.WriteLine("Level " + Application.loadedLevel + "; RevMob fullscreens shown: " + RevMobFullscreen.shown + ", AppLovin interstitials: " + AppLovin.interstitialsShown);
	}

	/// <summary>
	/// Every menu handler is sent to _MainMenu, the object Scenes.MainMenu gives the
	/// MainMenuGUIController; Scenes.Click throws a NullReferenceException if no active object has
	/// that name.
	/// </summary>
	static void Click(string handler, float wait)
	{
		Scenes.Click("_MainMenu", handler);
		Host.Seconds(wait);
	}

	static void Show()
	{
		// Each label is looked up by name at call time, so Show works only while Label_Timer,
		// Label_Speed, Label_Distance and Label_Bounty are active.
		Console.WriteLine(Scenes.Label("Label_Timer") + " | " + Scenes.Label("Label_Speed") + " | " + Scenes.Label("Label_Distance") + " | " + Scenes.Label("Label_Bounty"));
	}
}
