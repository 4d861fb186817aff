// The plug-in's scene as Unity would hold it, built for the engine stand-in: the SmartAdAgent
// object (banner in every scene, interstitial on level load) with two stand-in provider agents,
// Admob with no ad to give and Inmobi with one. Level 1 is an empty level to load.
using UnityEngine;

public static class SmartAdScene
{
	public static void Register()
	{
		Host.Level(0, () => {
			GameObject go = new GameObject("SmartAdAgent");
			go.AddComponent<SmartAdAgent>().autoLoadInterstitialOnLevelLoaded = true;
			AddProvider(go, "AdmobAdAgent", false);
			AddProvider(go, "InmobiAdAgent", true);
		});
		Host.Level(1, () => new GameObject("Level 1"));
	}

	public static SmartAdProviderAgent AddProvider(GameObject smartAdAgent, string name, bool hasAd)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = smartAdAgent.transform;
		SmartAdProviderAgent provider = go.AddComponent<SmartAdProviderAgent>();
		provider.hasAd = hasAd;
		return provider;
	}
}
