/*
 * RevMob ad manager that persists across scene loads and starts one RevMob session when useRevMob
 * is on. Each later scene load prepares a fullscreen ad if none is pending. The ad is shown in
 * scene 2 when a scene-2 load finds it already received, or when it arrives while scene 2 is
 * loaded. After it is shown the reference is dropped, so the next load creates a new one. Banner
 * callbacks mirror visibility into _kRevMobBannerAdIsVisible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MyRevMobManager : MonoBehaviour, IRevMobListener {
	#region private members
	static readonly Dictionary<string, string> appIds = new Dictionary<string, string>() {
		{ "Android", "YOUR_REVMOB_ANDROID_APP_ID" },
		{ "IOS", "YOUR_REVMOB_IOS_APP_ID" }
	};
	#endregion
	
	#region fields
	RevMob revmob;
	RevMobFullscreen fullScreen;
	/// <summary>
	/// Set when a fullscreen ad arrives; cleared when one fails or is displayed.
	/// </summary>
	bool DoneReceivedFullScreen;
	#endregion
	
	#region inspector properties
	public bool useRevMob;
	bool useRevMob_ios_banner_Ads;
	#endregion
	
	#region IRevMobListener interface
	public void AdDidReceive(string revMobAdType) {
		if (revMobAdType == "Fullscreen") {
			DoneReceivedFullScreen = true;
			
			if (Application.loadedLevel == 2) {
     			fullScreen.Show();
     			fullScreen = null;
			}
		}
	}

	public void AdDidFail(string revMobAdType) {
		if (revMobAdType == "Banner") {
			PlayerPrefs.SetInt("_kRevMobBannerAdIsVisible", 0);
		}
		else if (revMobAdType == "Fullscreen") {
			DoneReceivedFullScreen = false;
		}
	}
	
	public void AdDisplayed(string revMobAdType) {
		if (revMobAdType == "Banner") {
			PlayerPrefs.SetInt("_kRevMobBannerAdIsVisible", 1);
		}
		else if (revMobAdType == "Fullscreen") {
			// Clearing the flag on display stops a later scene-2 load from showing the same ad
			// again.
			DoneReceivedFullScreen = false;
		}
	}
	public void UserClickedInTheAd(string revMobAdType){}
	public void UserClosedTheAd(string revMobAdType) { }
	public void InstallDidReceive(string message){}
	public void InstallDidFail(string message){}
	#endregion
	
	#region unity functions
	void Awake () {
		// Kept alive across scenes so that OnLevelWasLoaded runs on every load.
		DontDestroyOnLoad(gameObject);
	}
	
	IEnumerator Start () {
		// When disabled the manager destroys itself, so no session starts and the level hook does
		// nothing.
		if (!useRevMob) Destroy(gameObject);
		else { if (revmob == null && useRevMob) {
				revmob = RevMob.Start(appIds, "__MyRevMobManager");
		} }
		
		yield return new WaitForSeconds(1.0f);
	}
	
	void OnLevelWasLoaded (int currentLevel) {
		if (revmob != null) { 
			// A new fullscreen ad is created only when none is pending, so repeated loads reuse
			// one request.
			if (fullScreen == null) fullScreen = revmob.CreateFullscreen();
			
			if (currentLevel == 2 ) {
				if (DoneReceivedFullScreen == true) {
					    fullScreen.Show();
     					fullScreen = null;
				}
			}
		}
	}
	
	void OnApplicationPause (bool isPaused) {
		if (isPaused == false) {
			if (revmob != null) {
			}
		}
	}
	#endregion
}
