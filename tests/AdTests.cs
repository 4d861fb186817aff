/*
 * Runs the game's two ad layers through scripted frames and level loads and checks what they show.
 * RevMobTests start from the game's own scenes through GameTest and count fullscreen ads and
 * banner-visibility prefs. SmartAdAgentTests register the ad plug-in's own scene and record every
 * static agent event as a string in one shared list. Tests then assert on the order and content of
 * those strings and steer the provider agents through their hasAd and bannerVisible fields.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RevMobTests : GameTest
{
	[Fact]
	public void RevMob_shows_a_received_fullscreen_in_the_menu_only_and_saves_banner_visibility()
	{
		// The counter is static, so the test compares against its value before launch rather than
		// against a fixed count.
		int shown = RevMobFullscreen.shown;
		Launch();
		Host.Frames(2);
		Assert.Equal(shown + 1, RevMobFullscreen.shown);
		// Level 3 is a track, and two frames there leave the count unchanged.
		Application.LoadLevel(3);
		Host.Frames(2);
		Assert.Equal(shown + 1, RevMobFullscreen.shown);
		Application.LoadLevel(2);
		// Loading the menu again shows one more fullscreen at once, with no frames run after the
		// load.
		Assert.Equal(shown + 2, RevMobFullscreen.shown);
		GameObject manager = Find("__MyRevMobManager");
		// RequireReceiver makes the send fail if no component on the manager handles the message.
		// A displayed banner stores 1 in the pref and a failed one stores 0.
		manager.SendMessage("AdDisplayed", "Banner", SendMessageOptions.RequireReceiver);
		Assert.Equal(1, PlayerPrefs.GetInt("_kRevMobBannerAdIsVisible"));
		manager.SendMessage("AdDidFail", "Banner", SendMessageOptions.RequireReceiver);
		Assert.Equal(0, PlayerPrefs.GetInt("_kRevMobBannerAdIsVisible"));
	}

	[Fact]
	public void RevMob_off_removes_its_manager()
	{
		Host.Start(0);
		Find("__MyRevMobManager").GetComponent<MyRevMobManager>().useRevMob = false;
		// After the flag is cleared and 0.2 s pass, neither the manager nor the object named
		// RevMob is left.
		Host.Seconds(0.2f);
		Assert.Null(Find("__MyRevMobManager"));
		Assert.Null(Find("RevMob"));
	}
}

public class SmartAdAgentTests
{
	/// <summary>
	/// The list is static because the agent events are static. Handlers are added once in the
	/// static constructor and each instance only clears the list, so handlers never pile up across
	/// tests.
	/// </summary>
	static readonly List<string> events = new List<string>();

	static SmartAdAgentTests()
	{
		SmartAdAgent.OnReceiveAd += p => events.Add("ReceiveAd " + p);
		SmartAdAgent.OnFailedToReceiveAd += (p, e) => events.Add("FailedToReceiveAd " + p);
		SmartAdAgent.OnPresentScreen += p => events.Add("PresentScreen " + p);
		SmartAdAgent.OnDismissScreen += p => events.Add("DismissScreen " + p);
		SmartAdAgent.OnLeaveApplication += p => events.Add("LeaveApplication " + p);
		SmartAdAgent.OnReceiveAdInterstitial += p => events.Add("ReceiveAdInterstitial " + p);
		SmartAdAgent.OnFailedToReceiveAdInterstitial += (p, e) => events.Add("FailedToReceiveAdInterstitial " + p);
		SmartAdAgent.OnPresentScreenInterstitial += p => events.Add("PresentScreenInterstitial " + p);
		SmartAdAgent.OnDismissScreenInterstitial += p => events.Add("DismissScreenInterstitial " + p);
		SmartAdAgent.OnLeaveApplicationInterstitial += p => events.Add("LeaveApplicationInterstitial " + p);
		SmartAdAgent.OnAdShown += p => events.Add("AdShown " + p);
		SmartAdAgent.OnAdHidden += p => events.Add("AdHidden " + p);
	}

	readonly SmartAdAgent agent;
	readonly SmartAdProviderAgent inmobi;

	// the plug-in's scene, before the agent's Start
	public SmartAdAgentTests()
	{
		Host.Reset();
		// Clears the agent's private static flag by reflection so that the agent in the freshly
		// started scene is treated as the first one and is not destroyed as a second.
		typeof(SmartAdAgent).GetField("_instanceFound", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		SmartAdScene.Register();
		Host.Start(0);
		// Cleared after the scene starts, so only events from the test's own frames reach the
		// assertions.
		events.Clear();
		agent = GameObject.Find("SmartAdAgent").GetComponent<SmartAdAgent>();
		inmobi = GameObject.Find("InmobiAdAgent").GetComponent<SmartAdProviderAgent>();
	}

	[Fact]
	public void Banner_falls_back_and_a_level_load_shows_an_interstitial_then_the_banner_again()
	{
		// In three frames the first provider fails both ad kinds, and the next one in priority
		// order then receives them.
		Host.Frames(3);
		Assert.Equal(new string[] { "FailedToReceiveAd AdmobAdAgent", "FailedToReceiveAdInterstitial AdmobAdAgent", "ReceiveAd InmobiAdAgent", "ReceiveAdInterstitial InmobiAdAgent" }, events);
		Assert.True(inmobi.bannerVisible);
		// Loading level 1 shows the loaded interstitial and hides the banner meanwhile. One second
		// later the banner is back and the dismissal has been raised.
		Application.LoadLevel(1);
		Host.Frames(3);
		Assert.Equal(1, inmobi.interstitialsShown);
		Assert.False(inmobi.bannerVisible);
		Host.Seconds(1f);
		Assert.True(inmobi.bannerVisible);
		Assert.Contains("DismissScreenInterstitial InmobiAdAgent", events);
		Assert.NotNull(GameObject.Find("SmartAdAgent"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void A_level_load_with_no_interstitial_to_show_keeps_the_banner_shown(bool inmobiListedLast)
	{
		if (inmobiListedLast) {
			agent.adPriorities = new SmartAdAgent.AdProvider[] { SmartAdAgent.AdProvider.Admob, SmartAdAgent.AdProvider.Inmobi };
		}
		// With hasAd false during the first frames no interstitial is loaded, so the later level
		// load has nothing to show. The banner stays up without an AdHidden event in both priority
		// orders.
		inmobi.hasAd = false;
		Host.Frames(3);
		inmobi.hasAd = true;
		Application.LoadLevel(1);
		Host.Seconds(2f);
		Assert.True(inmobi.bannerVisible);
		Assert.DoesNotContain("AdHidden InmobiAdAgent", events);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void After_a_fallback_a_level_load_leaves_one_banner_that_hides(bool dontHide)
	{
		// With automatic interstitials off, the level load only changes banners. The first
		// provider gets an ad only after the fallback already shows one.
		agent.autoLoadInterstitialOnLevelLoaded = false;
		agent.dontHideBannerAdWhenLoadingLevel = dontHide;
		SmartAdProviderAgent admob = GameObject.Find("AdmobAdAgent").GetComponent<SmartAdProviderAgent>();
		Host.Frames(3);
		admob.hasAd = true;
		Application.LoadLevel(1);
		Host.Frames(3);
		// When the flag is set, the fallback's banner stays and the first provider shows none.
		// Otherwise the first provider takes over and the fallback's banner is hidden.
		Assert.Equal(dontHide, inmobi.bannerVisible);
		Assert.Equal(!dontHide, admob.bannerVisible);
		agent.gameObject.SendMessage("HideBannerAd", SendMessageOptions.RequireReceiver);
		Assert.False(admob.bannerVisible || inmobi.bannerVisible);
	}

	[Fact]
	public void A_second_agent_is_destroyed()
	{
		GameObject second = new GameObject("Second");
		second.AddComponent<SmartAdAgent>();
		// Unity's bool conversion is false for a destroyed object, so this checks that the new
		// agent was destroyed while the first one remains.
		Assert.False(second);
		Assert.True(agent);
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, "ReceiveAd AppleIAdAgent")]
	[InlineData(RuntimePlatform.Android, "ReceiveAd InmobiAdAgent")]
	public void iAd_comes_first_on_iPhone_only(RuntimePlatform platform, string banner)
	{
		Application.platform = platform;
		// The provider is added with true. On iPhone it receives the banner first, while on
		// Android the usual fallback does.
		SmartAdScene.AddProvider(agent.gameObject, "AppleIAdAgent", true);
		Host.Frames(3);
		Assert.Equal(banner, events.Find(e => e.StartsWith("ReceiveAd ")));
	}

	[Fact]
	public void Scenes_not_listed_get_no_banner_and_no_interstitial()
	{
		// Banners are allowed in scene 0 only and interstitials in scene 2 only, so level 1 gets
		// neither and hiding the banner raises no event.
		agent.showBannerAdInScenes = new int[] { 0 };
		agent.showInterstitialAdInScenes = new int[] { 2 };
		Host.Frames(3);
		Assert.True(inmobi.bannerVisible);
		events.Clear();
		Application.LoadLevel(1);
		Host.Seconds(2f);
		Assert.False(inmobi.bannerVisible);
		Assert.Equal(0, inmobi.interstitialsShown);
		Assert.Empty(events);
	}

	[Fact]
	public void Every_callback_raises_its_event_unless_disabled()
	{
		string[] messages = { "ReceiveAd", "FailedToReceiveAd", "PresentScreen", "DismissScreen", "LeaveApplication", "ReceiveAdInterstitial", "FailedToReceiveAdInterstitial", "PresentScreenInterstitial", "DismissScreenInterstitial", "LeaveApplicationInterstitial", "AdShown", "AdHidden" };
		// While disabled, every callback is swallowed and no banner appears. Once enabled, each
		// message raises its event, taking the first array element as the provider name.
		agent.disabled = true;
		Host.Frames(3);
		foreach (string message in messages) {
			agent.gameObject.SendMessage("OnSA" + message, new string[] { "Mmedia", "error" }, SendMessageOptions.RequireReceiver);
		}
		Assert.Empty(events);
		Assert.False(inmobi.bannerVisible);
		agent.disabled = false;
		foreach (string message in messages) {
			agent.gameObject.SendMessage("OnSA" + message, new string[] { "Mmedia", "error" }, SendMessageOptions.RequireReceiver);
			Assert.Equal(message + " Mmedia", events[events.Count - 1]);
			events.Clear();
		}
	}
}
