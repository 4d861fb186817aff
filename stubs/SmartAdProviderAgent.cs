// Stand-in for SmartAdLib's provider agents (the objects AdmobAdAgent, InmobiAdAgent, MmediaAdAgent,
// MobclixAdAgent, AppleIAdAgent): ad services are not rebuilt. It takes SmartAdAgent's requests and
// answers the SmartAdAgent object a frame later with its OnSA... messages and { provider[, error] }.
// The user closes an interstitial a second after it shows.
using System.Collections;
using UnityEngine;

public class SmartAdProviderAgent : MonoBehaviour
{
	// whether this provider has an ad to give
	public bool hasAd;
	public bool bannerVisible;
	public int interstitialsShown;
	bool _interstitialReady;

	void LoadBannerAd(string[] parms)
	{
		StartCoroutine(Answer(0f, hasAd ? "OnSAReceiveAd" : "OnSAFailedToReceiveAd"));
	}

	void HideBannerAd()
	{
		bannerVisible = false;
		Tell("OnSAAdHidden");
	}

	void ShowBannerAd()
	{
		bannerVisible = true;
		Tell("OnSAAdShown");
	}

	void DestroyBannerAd()
	{
		bannerVisible = false;
	}

	void LoadInterstitialAd(string[] parms)
	{
		StartCoroutine(Answer(0f, hasAd ? "OnSAReceiveAdInterstitial" : "OnSAFailedToReceiveAdInterstitial"));
	}

	void ShowInterstitialAd()
	{
		if (_interstitialReady) {
			_interstitialReady = false;
			interstitialsShown++;
			Tell("OnSAPresentScreenInterstitial");
			StartCoroutine(Answer(1f, "OnSADismissScreenInterstitial"));
		}
	}

	IEnumerator Answer(float delay, string message)
	{
		yield return new WaitForSeconds(delay);
		bannerVisible |= message == "OnSAReceiveAd";
		_interstitialReady |= message == "OnSAReceiveAdInterstitial";
		Tell(message);
	}

	void Tell(string message)
	{
		string[] parms = message.Contains("Failed") ? new string[] { name, "No ad to show" } : new string[] { name };
		GameObject.Find("SmartAdAgent").SendMessage(message, parms, SendMessageOptions.RequireReceiver);
	}
}
