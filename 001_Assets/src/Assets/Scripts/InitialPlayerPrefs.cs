/*
 * Seeds PlayerPrefs at startup so that later scenes can read them. The platform flags, music
 * volume, character, timer option and ad-visibility flags are overwritten on every launch.
 * Sensitivity, effects volume, iPod, track and controls keys are set only when absent, so saved
 * choices survive. After a 0.1 s wait it may spawn iOS ad prefabs, then loads scene index 2.
 */
using UnityEngine;
using System.Collections;

public class InitialPlayerPrefs : MonoBehaviour {
	public bool useiAD;
	public bool useAdmobIphone;
	public Transform ios_iAd_prefab;
	public Transform ios_Admob_prefab;
	
	IEnumerator Start () {
		PlayerPrefs.SetInt("_kUseMobileControls", (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) ? 1 : 0);
		PlayerPrefs.SetInt("_kIsPlayerAndroid", (Application.platform == RuntimePlatform.Android) ? 1 : 0);
		
		if (PlayerPrefs.HasKey("_kMotionSenstivity") == false) {
			PlayerPrefs.SetFloat("_kMotionSenstivity", 1.0f);
		}
		
		PlayerPrefs.SetFloat("_kMusicVolume", 1.0f);
		
		if (PlayerPrefs.HasKey("_kSfxVolume") == false) {
			PlayerPrefs.SetFloat("_kSfxVolume", 1.0f);
		}
		
		if (PlayerPrefs.HasKey("_kUseiPod") == false) {
			PlayerPrefs.SetInt("_kUseiPod", 1);
		}
		
		PlayerPrefs.SetInt("_kUseAllSounds", 1);
		
		if (PlayerPrefs.HasKey("_kSelectedTrack") == false) {
			PlayerPrefs.SetInt("_kSelectedTrack", 1);
		}
		
		if (PlayerPrefs.HasKey("_kControlsSetup") == false) {
			PlayerPrefs.SetInt("_kControlsSetup", 1);
		}
		
		// Character 3 and timer option 2 are forced on every launch, whatever was chosen in an
		// earlier session.
		PlayerPrefs.SetInt("_kSelectedCharacter", 3);
		PlayerPrefs.SetInt("_kTimerOption", 2);
		
		// Ad visibility starts at 0 on each launch; MyRevMobManager sets the banner flag to 1 when
		// a banner is displayed.
		PlayerPrefs.SetInt("_kiAdIsVisible", 0);
		PlayerPrefs.SetInt("_kAdmobIphoneIsVisible", 0);
		PlayerPrefs.SetInt("_kRevMobBannerAdIsVisible", 0);
		
		yield return new WaitForSeconds(0.1f);
		
		// Ad prefabs spawn only on iPhone builds, where mobile controls are on and the player is
		// not Android, and only for the toggles that are enabled.
		if (PlayerPrefs.GetInt("_kUseMobileControls") == 1) {
			if (PlayerPrefs.GetInt("_kIsPlayerAndroid") == 0) {
				if (useiAD) {
					Instantiate(ios_iAd_prefab, Vector3.zero, Quaternion.identity);
				}
				if (useAdmobIphone) {
					Instantiate(ios_Admob_prefab, Vector3.zero, Quaternion.identity);
				}
			}
		}
		
		Application.LoadLevel(2);
	}
}
