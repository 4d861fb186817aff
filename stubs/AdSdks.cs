// Stand-ins for the ad SDKs the game calls (AdMob, AppLovin, RevMob). Ad services are not rebuilt:
// no network, no ad and nothing paid for; each records what it was asked. RevMob answers its
// listener object by SendMessage a frame later, as the SDK's callbacks would.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdmobAd
{
	static readonly AdmobAd _instance = new AdmobAd();

	public int interstitialsLoaded;

	public static AdmobAd Instance() { return _instance; }

	public void LoadInterstitialAd() { interstitialsLoaded++; }
}

public static class AppLovin
{
	public static bool initialized;
	public static int interstitialsShown;

	public static void InitializeSdk() { initialized = true; }

	public static void ShowInterstitial() { interstitialsShown++; }
}

public interface IRevMobListener
{
	void AdDidReceive(string revMobAdType);
	void AdDidFail(string revMobAdType);
	void AdDisplayed(string revMobAdType);
	void UserClickedInTheAd(string revMobAdType);
	void UserClosedTheAd(string revMobAdType);
	void InstallDidReceive(string message);
	void InstallDidFail(string message);
}

// the session, on an object kept across levels
public class RevMob : MonoBehaviour
{
	// whether RevMob has a fullscreen to give
	public static bool fill = true;
	string _listener;

	public static RevMob Start(Dictionary<string, string> appIds, string listenerObjectName)
	{
		GameObject go = new GameObject("RevMob");
		DontDestroyOnLoad(go);
		RevMob session = go.AddComponent<RevMob>();
		session._listener = listenerObjectName;
		return session;
	}

	public RevMobFullscreen CreateFullscreen()
	{
		StartCoroutine(Answer(fill ? "AdDidReceive" : "AdDidFail"));
		return new RevMobFullscreen { session = this };
	}

	IEnumerator Answer(string callback)
	{
		yield return null;
		Tell(callback);
	}

	internal void Tell(string callback)
	{
		GameObject.Find(_listener)?.SendMessage(callback, "Fullscreen", SendMessageOptions.DontRequireReceiver);
	}
}

public class RevMobFullscreen
{
	public static int shown;
	internal RevMob session;

	public void Show()
	{
		shown++;
		session.Tell("AdDisplayed");
	}
}

// an ad SDK's banner object, as the iOS iAd and AdMob banner prefabs hold: kept across levels
public class AdBanner : MonoBehaviour
{
	void Awake() { DontDestroyOnLoad(gameObject); }
}
