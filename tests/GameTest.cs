/*
 * Shared base for the game's test classes. Each instance resets the host and registers the game's
 * scenes. Static helpers start levels, press menu or game handlers by name, advance time and find
 * objects.
 */
using UnityEngine;
using Xunit;

// the engine stand-in's scene, prefs and time are shared
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		// xUnit creates a new instance for every test, so each test begins from cleared state.
		Host.Reset();
		Scenes.Register();
	}

	// the startup level, on to the menu
	protected static void Launch(RuntimePlatform platform = RuntimePlatform.OSXPlayer)
	{
		Application.platform = platform;
		Host.Start(0);
		Host.Seconds(0.2f);
	}

	protected static void Menu(string handler, float seconds = 2.5f)
	{
		Scenes.Click("_MainMenu", handler);
		Host.Seconds(seconds);
	}

	protected static void Game(string handler, float seconds = 0f)
	{
		Scenes.Click("_GameManager", handler);
		Host.Seconds(seconds);
	}

	// a track as the menu starts it
	protected static SkaterControllerComplete Run(int level = 3, int timer = 1, int controls = 2)
	{
		// Writes the prefs the menu would have saved. One frame runs Start on the track before the
		// player is looked up.
		PlayerPrefs.SetInt("_kTimerOption", timer);
		PlayerPrefs.SetInt("_kControlsSetup", controls);
		PlayerPrefs.SetInt("_kUseAllSounds", 1);
		Host.Start(level);
		Host.Frames(1);
		return Find("Player").GetComponent<SkaterControllerComplete>();
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static Vector3 Local(string name)
	{
		return Find(name).transform.localPosition;
	}
}
