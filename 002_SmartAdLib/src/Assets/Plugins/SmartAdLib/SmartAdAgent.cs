/*
 * Keeps one ad provider object active at a time, chosen from a priority list. Banner and
 * interstitial commands are forwarded to that object by name through SendMessage, and the next
 * provider is tried when one reports a load failure. Start links each configured provider to a
 * scene object found by a fixed name, then loads a banner and/or an interstitial according to the
 * inspector flags. OnLevelWasLoaded makes the same decision again for each new scene index.
 * Provider objects report back through the OnSA* methods, which raise the static events and drive
 * the fallback. Banner and interstitial each keep their own current agent and pointer, and
 * _needToShowBack links the two.
 */
using UnityEngine;
using System.Collections.Generic;

public class SmartAdAgent : MonoBehaviour {
	/*-------------------------------------------------------------------------*/
	public enum BannerAdType {
		/// <summary>
		/// Each member's position is sent to the provider agent as an integer string, from
		/// Universal_SmartBanner as 0 to Tablets_IAB_SkyScraper_160x600 as 5, so reordering or
		/// inserting members changes what the providers receive.
		/// </summary>
		Universal_SmartBanner,
		Universal_Banner_320x50,
		Tablets_IAB_MRect_300x250,
		Tablets_IAB_Banner_468x60,
		Tablets_IAB_LeaderBoard_728x90,
		Tablets_IAB_SkyScraper_160x600}
	;
	/*-------------------------------------------------------------------------*/
	public enum AdLayout {
		/// <summary>
		/// Sent to the agent as the member's integer position, from Top_Centered as 0 to
		/// Middle_Right as 8, so the order must match what the provider objects expect.
		/// </summary>
		Top_Centered,
		Top_Left,
		Top_Right,
		Bottom_Centered,
		Bottom_Left,
		Bottom_Right,
		Middle_Centered,
		Middle_Left,
		Middle_Right}
	;
	/*-------------------------------------------------------------------------*/
	public enum AdProvider {
		/// <summary>
		/// Start maps each member to a GameObject with a fixed name, and iAd is kept only when
		/// running on the iPhone player.
		/// </summary>
		iAd,
		Admob,
		Inmobi,
		Mmedia,
		Mobclix}
	;
	/*-------------------------------------------------------------------------*/
	public bool disabled = false;
	/*-------------------------------------------------------------------------*/
	public AdProvider[] adPriorities = new AdProvider[] { 
		AdProvider.iAd,
		AdProvider.Admob,
		AdProvider.Inmobi,
		AdProvider.Mmedia,
		AdProvider.Mobclix 
	};
	/*-------------------------------------------------------------------------*/
	public bool autoLoadBannerAd = true;
	/// <summary>
	/// When set, an interstitial is preloaded at Start and again after each dismissal, and it is
	/// shown on each allowed scene load.
	/// </summary>
	public bool autoLoadInterstitialOnLevelLoaded = false;
	/// <summary>
	/// Build indices of scenes that may show a banner; an empty array allows every scene, and Start
	/// checks for index 0 because OnLevelWasLoaded does not cover the first scene.
	/// </summary>
	public int[] showBannerAdInScenes = new int[0];
	/// <summary>
	/// Same rule as the banner list: an empty array allows interstitials in every scene.
	/// </summary>
	public int[] showInterstitialAdInScenes = new int[0];
	/*-------------------------------------------------------------------------*/
	public BannerAdType bannerAdType = BannerAdType.Universal_Banner_320x50;
	public AdLayout bannerAdLayout = AdLayout.Top_Centered;
	/// <summary>
	/// When set, a banner that has already been loaded is not reloaded on scene changes, so it
	/// stays in place instead of being destroyed and recreated.
	/// </summary>
	public bool dontHideBannerAdWhenLoadingLevel = false;
	/*-------------------------------------------------------------------------*/
	Dictionary<AdProvider, GameObject> _adAgents = new Dictionary<AdProvider, GameObject>();
	/// <summary>
	/// Index into adPriorities of the banner provider now in use; LoadNextBannerAd advances it past
	/// the provider that failed.
	/// </summary>
	int _priorityPointer = 0;
	/// <summary>
	/// Same as _priorityPointer, but for the interstitial chain, which falls back independently of
	/// the banner.
	/// </summary>
	int _priorityPointerInterstitial = 0;
	/// <summary>
	/// Provider object that receives every banner message; null means no banner is loaded.
	/// </summary>
	GameObject _currentAdAgent = null;
	GameObject _currentAdAgentInterstitial = null;
	/// <summary>
	/// Set when the banner should reappear after an interstitial is dismissed; while it is set, a
	/// newly received banner is hidden at once.
	/// </summary>
	bool _needToShowBack = false;
	/// <summary>
	/// Set once a LoadBannerAd message has been sent and cleared by DestroyBannerAd;
	/// InitLoadBannerAd checks it to skip reloading.
	/// </summary>
	bool _isBannerAdAlreadyLoaded = false;
	/// <summary>
	/// Remembers the hide flag from the last InitLoadInterstitialAd so that fallback loads pass the
	/// same value.
	/// </summary>
	bool _interstitialShouldHide = false;
	/*-------------------------------------------------------------------------*/
	private static bool _instanceFound = false;
	/*-------------------------------------------------------------------------*/
	private static OnReceiveAd_Delegate OnReceiveAd_Handler;
	private static OnFailedToReceiveAd_Delegate OnFailedToReceiveAd_Handler;
	private static OnPresentScreen_Delegate OnPresentScreen_Handler;
	private static OnDismissScreen_Delegate OnDismissScreen_Handler;
	private static OnLeaveApplication_Delegate OnLeaveApplication_Handler;
	private static OnReceiveAdInterstitial_Delegate OnReceiveAdInterstitial_Handler;
	private static OnFailedToReceiveAdInterstitial_Delegate OnFailedToReceiveAdInterstitial_Handler;
	private static OnPresentScreenInterstitial_Delegate OnPresentScreenInterstitial_Handler;
	private static OnDismissScreenInterstitial_Delegate OnDismissScreenInterstitial_Handler;
	private static OnLeaveApplicationInterstitial_Delegate OnLeaveApplicationInterstitial_Handler;
	private static OnAdShown_Delegate OnAdShown_Handler;
	private static OnAdHidden_Delegate OnAdHidden_Handler;
	/*-------------------------------------------------------------------------*/
	public delegate void OnReceiveAd_Delegate(string provider);
	public delegate void OnFailedToReceiveAd_Delegate(string provider, string err);
	public delegate void OnPresentScreen_Delegate(string provider);
	public delegate void OnDismissScreen_Delegate(string provider);
	public delegate void OnLeaveApplication_Delegate(string provider);
	public delegate void OnReceiveAdInterstitial_Delegate(string provider);
	public delegate void OnFailedToReceiveAdInterstitial_Delegate(string provider, string err);
	public delegate void OnPresentScreenInterstitial_Delegate(string provider);
	public delegate void OnDismissScreenInterstitial_Delegate(string provider);
	public delegate void OnLeaveApplicationInterstitial_Delegate(string provider);
	public delegate void OnAdShown_Delegate(string provider);
	public delegate void OnAdHidden_Delegate(string provider);
	/*-------------------------------------------------------------------------*/
	public static event OnReceiveAd_Delegate OnReceiveAd {
		add { OnReceiveAd_Handler += value; }
		remove { OnReceiveAd_Handler -= value; }
	}
	public static event OnFailedToReceiveAd_Delegate OnFailedToReceiveAd {
		add { OnFailedToReceiveAd_Handler += value; }
		remove { OnFailedToReceiveAd_Handler -= value; }
	}
	public static event OnPresentScreen_Delegate OnPresentScreen {
		add { OnPresentScreen_Handler += value; }
		remove { OnPresentScreen_Handler -= value; }
	}
	public static event OnDismissScreen_Delegate OnDismissScreen {
		add { OnDismissScreen_Handler += value; }
		remove { OnDismissScreen_Handler -= value; }
	}
	public static event OnLeaveApplication_Delegate OnLeaveApplication {
		add { OnLeaveApplication_Handler += value; }
		remove { OnLeaveApplication_Handler -= value; }
	}
	public static event OnReceiveAdInterstitial_Delegate OnReceiveAdInterstitial {
		add { OnReceiveAdInterstitial_Handler += value; }
		remove { OnReceiveAdInterstitial_Handler -= value; }
	}
	public static event OnFailedToReceiveAdInterstitial_Delegate OnFailedToReceiveAdInterstitial {
		add { OnFailedToReceiveAdInterstitial_Handler += value; }
		remove { OnFailedToReceiveAdInterstitial_Handler -= value; }
	}
	public static event OnPresentScreenInterstitial_Delegate OnPresentScreenInterstitial {
		add { OnPresentScreenInterstitial_Handler += value; }
		remove { OnPresentScreenInterstitial_Handler -= value; }
	}
	public static event OnDismissScreenInterstitial_Delegate OnDismissScreenInterstitial {
		add { OnDismissScreenInterstitial_Handler += value; }
		remove { OnDismissScreenInterstitial_Handler -= value; }
	}
	public static event OnLeaveApplicationInterstitial_Delegate OnLeaveApplicationInterstitial {
		add { OnLeaveApplicationInterstitial_Handler += value; }
		remove { OnLeaveApplicationInterstitial_Handler -= value; }
	}
	public static event OnAdShown_Delegate OnAdShown {
		add { OnAdShown_Handler += value; }
		remove { OnAdShown_Handler -= value; }
	}
	public static event OnAdHidden_Delegate OnAdHidden {
		add { OnAdHidden_Handler += value; }
		remove { OnAdHidden_Handler -= value; }
	}
	/*-------------------------------------------------------------------------*/
	void Awake() {
		// Runs before Start, so a duplicate agent brought in by a later scene is destroyed before
		// it can build its own provider table.
		RetainGameObject(ref _instanceFound, gameObject, this.GetType().ToString());
	}
	/*-------------------------------------------------------------------------*/
	void Start() {
		// Builds the provider-to-object table in priority order; providers whose object is not in
		// the scene are left out, and the load methods skip them.
		for (int i = 0; i < adPriorities.Length; i++) {
			AdProvider ap = adPriorities[i];
			GameObject go = null;
			switch(ap) {
			case AdProvider.iAd:
				go = GameObject.Find("AppleIAdAgent");
				break;
			case AdProvider.Admob:
				go = GameObject.Find("AdmobAdAgent");
				break;
			case AdProvider.Inmobi:
				go = GameObject.Find("InmobiAdAgent");
				break;
			case AdProvider.Mmedia:
				go = GameObject.Find("MmediaAdAgent");
				break;
			case AdProvider.Mobclix:
				go = GameObject.Find("MobclixAdAgent");
				break;
			default:
				go = GameObject.Find("AdmobAdAgent");
				break;
			}
			if (go != null) {
				// The iAd object is registered only on the iPhone player; elsewhere iAd has no
				// entry, and the search moves on to the next provider.
				if (go.name == "AppleIAdAgent") {
					if ((Application.platform == RuntimePlatform.IPhonePlayer) && !_adAgents.ContainsKey(ap)) {
						_adAgents.Add(ap, go);
					}
				} else {
					// A provider listed twice in adPriorities is registered once, and the first
					// entry wins.
					if (!_adAgents.ContainsKey(ap)) {
						_adAgents.Add(ap, go);
					}
				}
			}
		}
		if (!disabled) {
			if (autoLoadBannerAd) {
				bool isOk = false;
				// Example: showBannerAdInScenes = {0, 3} loads a banner here, while {2, 3} does
				// not; an empty list always does.
				if (showBannerAdInScenes.Length == 0) {
					isOk = true;
				} else {
					for (int i = 0; i < showBannerAdInScenes.Length; i++) {
						if (showBannerAdInScenes[i] == 0) {
							isOk = true;
							break;
						}
					}
				}
				if (isOk) {
					InitLoadBannerAd();
				}
			}
			if (autoLoadInterstitialOnLevelLoaded) {
				// Passes true so the interstitial loads without being shown; it is shown later by
				// ShowInterstitialAd on a scene load.
				InitLoadInterstitialAd(true);
			}
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnLevelWasLoaded(int level) {
		// Decides separately for banner and interstitial whether the new scene index is allowed,
		// using the same empty-means-all rule as Start.
		if (disabled) { return; }
		bool isOkBanner = false;
		bool isOkInterstitial = false;
		if (showBannerAdInScenes.Length == 0) {
			isOkBanner = true;
		} else {
			for (int i = 0; i < showBannerAdInScenes.Length; i++) {
				if (level == showBannerAdInScenes[i]) {
					isOkBanner = true;
					break;
				}
			}
		}
		if (showInterstitialAdInScenes.Length == 0) {
			isOkInterstitial = true;
		} else {
			for (int i = 0; i < showInterstitialAdInScenes.Length; i++) {
				if (level == showInterstitialAdInScenes[i]) {
					isOkInterstitial = true;
					break;
				}
			}
		}
		if (isOkBanner) {
			if (autoLoadBannerAd) {
				InitLoadBannerAd();
			}
		} else {
			// In a scene that does not allow banners, the current banner is destroyed rather than
			// hidden, so the next allowed scene reloads it from the top provider.
			DestroyBannerAd();
		}
		if (isOkInterstitial) {
			if (autoLoadInterstitialOnLevelLoaded) {
				// Records whether an interstitial agent exists before showing it, so the banner
				// can be hidden while it is up and shown again on dismissal.
				_needToShowBack = _currentAdAgentInterstitial != null;
				ShowInterstitialAd();
			}
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnSAReceiveAd(string[] parms) {
		if (disabled) { return; }
		if (OnReceiveAd_Handler != null) {
			// parms[0] is the provider's name; the failure variants also read parms[1] as the
			// error text, so the provider must send at least that many entries.
			OnReceiveAd_Handler(parms[0]);
		}
		if (_needToShowBack) {
			// A banner arriving while an interstitial is pending or on screen is hidden;
			// ShowBannerAdBack brings it back on dismissal.
			HideBannerAd();
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnSAFailedToReceiveAd(string[] parms) {
		if (disabled) { return; }
		if (OnFailedToReceiveAd_Handler != null) {
			OnFailedToReceiveAd_Handler(parms[0], parms[1]);
		}
		// Fallback: the failed banner is destroyed and the next provider in priority order is
		// tried, until the list is exhausted.
		LoadNextBannerAd();
	}
	/*-------------------------------------------------------------------------*/
	void OnSAPresentScreen(string[] parms) {
		if (disabled) { return; }
		if (OnPresentScreen_Handler != null) {
			OnPresentScreen_Handler(parms[0]);
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnSADismissScreen(string[] parms) {
		if (disabled) { return; }
		if (OnDismissScreen_Handler != null) {
			OnDismissScreen_Handler(parms[0]);
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnSALeaveApplication(string[] parms) {
		if (disabled) { return; }
		if (OnLeaveApplication_Handler != null) {
			OnLeaveApplication_Handler(parms[0]);
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnSAReceiveAdInterstitial(string[] parms) {
		if (disabled) { return; }
		if (OnReceiveAdInterstitial_Handler != null) {
			OnReceiveAdInterstitial_Handler(parms[0]);
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnSAFailedToReceiveAdInterstitial(string[] parms) {
		if (disabled) { return; }
		if (OnFailedToReceiveAdInterstitial_Handler != null) {
			OnFailedToReceiveAdInterstitial_Handler(parms[0], parms[1]);
		}
		// Interstitial fallback follows its own pointer, so a banner provider and an interstitial
		// provider can differ.
		LoadNextInterstitialAd();
	}
	/*-------------------------------------------------------------------------*/
	void OnSAPresentScreenInterstitial(string[] parms) {
		if (disabled) { return; }
		if (OnPresentScreenInterstitial_Handler != null) {
			OnPresentScreenInterstitial_Handler(parms[0]);
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnSADismissScreenInterstitial(string[] parms) {
		if (disabled) { return; }
		if (OnDismissScreenInterstitial_Handler != null) {
			OnDismissScreenInterstitial_Handler(parms[0]);
		}
		// Restores the banner hidden for the interstitial; it does nothing if _needToShowBack is
		// not set.
		ShowBannerAdBack();
		if (autoLoadInterstitialOnLevelLoaded) {
			// Preloads a fresh interstitial hidden, starting again from the top-priority provider.
			InitLoadInterstitialAd(true);
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnSALeaveApplicationInterstitial(string[] parms) {
		if (disabled) { return; }
		if (OnLeaveApplicationInterstitial_Handler != null) {
			OnLeaveApplicationInterstitial_Handler(parms[0]);
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnSAAdShown(string[] parms) {
		if (disabled) { return; }
		if (OnAdShown_Handler != null) {
			OnAdShown_Handler(parms[0]);
		}
	}
	/*-------------------------------------------------------------------------*/
	void OnSAAdHidden(string[] parms) {
		if (disabled) { return; }
		if (OnAdHidden_Handler != null) {
			OnAdHidden_Handler(parms[0]);
		}
	}
	/*-------------------------------------------------------------------------*/
	/*-------------------------------------------------------------------------*/
	void HideBannerAd() {
		if (_currentAdAgent != null) {
			// RequireReceiver makes Unity log an error if the provider object has no HideBannerAd
			// method.
			_currentAdAgent.SendMessage("HideBannerAd", SendMessageOptions.RequireReceiver);
		}
	}
	/*-------------------------------------------------------------------------*/
	void ShowBannerAd() {
		if (_currentAdAgent != null) {
			_currentAdAgent.SendMessage("ShowBannerAd", SendMessageOptions.RequireReceiver);
		}
	}
	/*-------------------------------------------------------------------------*/
	void HideBannerAdForShowBack() {
		// Marks the banner for restoring, even if no agent exists yet, so a banner that arrives
		// later is hidden as well.
		_needToShowBack = true;
		if (_currentAdAgent != null) {
			_currentAdAgent.SendMessage("HideBannerAd", SendMessageOptions.RequireReceiver);
		}
	}
	/*-------------------------------------------------------------------------*/
	void ShowBannerAdBack() {
		if (_needToShowBack) {
			if (_currentAdAgent != null) {
				_currentAdAgent.SendMessage("ShowBannerAd", SendMessageOptions.RequireReceiver);
			}
			// Cleared even when there is no agent, so one dismissal restores the banner at most
			// once.
			_needToShowBack = false;
		}
	}
	/*-------------------------------------------------------------------------*/
	void DestroyBannerAd() {
		if (_currentAdAgent != null) {
			_currentAdAgent.SendMessage("DestroyBannerAd", SendMessageOptions.RequireReceiver);
			// Clearing the agent and the loaded flag lets InitLoadBannerAd start over and issue a
			// new load.
			_currentAdAgent = null;
			_isBannerAdAlreadyLoaded = false;
		}
	}
	/*-------------------------------------------------------------------------*/
	void InitLoadBannerAd() {
		if (adPriorities.Length == 0) { return; }
		// With the keep-banner option on, an already loaded banner is left untouched across scene
		// loads.
		if (dontHideBannerAdWhenLoadingLevel && _isBannerAdAlreadyLoaded) { return; }
		_priorityPointer = 0;
		for (int i = 0; i < adPriorities.Length; i++) {
			AdProvider ap = adPriorities[i];
			if (_adAgents.ContainsKey(ap)) {
				// Picks the first registered provider in priority order; if it differs from the
				// current one, the old banner is destroyed before switching. If no provider is
				// registered, _currentAdAgent keeps whatever it held before.
				if (_currentAdAgent != _adAgents[ap]) { DestroyBannerAd(); }
				_currentAdAgent = _adAgents[ap];
				if (_currentAdAgent != null) {
					_priorityPointer = i;
				}
				break;
			}
		}
		if (_currentAdAgent != null) {
			int bannerType = (int)bannerAdType;
			int adLayout = (int)bannerAdLayout;
			// The loaded check is repeated here because DestroyBannerAd may have just cleared the
			// flag when the provider changed.
			if (dontHideBannerAdWhenLoadingLevel) {
				if (!_isBannerAdAlreadyLoaded) {
					LoadBannerAd(new string[] { bannerType.ToString(), adLayout.ToString(), "false" });
				}
			} else {
				LoadBannerAd(new string[] { bannerType.ToString(), adLayout.ToString(), "false" });
			}
		}
	}
	/*-------------------------------------------------------------------------*/
	void LoadNextBannerAd() {
		// Destroys the failed banner first, so _currentAdAgent is null from here on unless a later
		// provider is found.
		if (adPriorities.Length == 0) { return; }
		DestroyBannerAd();
		// Stops once the last priority has been tried. Example: with five providers and pointer 4,
		// no banner is loaded again until InitLoadBannerAd restarts from 0.
		if (_priorityPointer >= (adPriorities.Length - 1)) { return; }
		_priorityPointer++;
		// Example: with priorities {iAd, Admob, Inmobi} and only Admob registered, Init picks
		// index 1; after a failure the pointer becomes 2, Inmobi is missing, and no load is sent.
		for (int i = _priorityPointer; i < adPriorities.Length; i++) {
			AdProvider ap = adPriorities[i];
			if (_adAgents.ContainsKey(ap)) {
				_currentAdAgent = _adAgents[ap];
				if (_currentAdAgent != null) {
					_priorityPointer = i;
				}
				break;
			}
		}
		if (_currentAdAgent != null) {
			int bannerType = (int)bannerAdType;
			int adLayout = (int)bannerAdLayout;
			LoadBannerAd(new string[] { bannerType.ToString(), adLayout.ToString(), "false" });
		}
	}
	/*-------------------------------------------------------------------------*/
	void InitLoadInterstitialAd(bool hide) {
		if (adPriorities.Length == 0) { return; }
		// Stored for LoadNextInterstitialAd, which has no parameter of its own.
		_interstitialShouldHide = hide;
		_priorityPointerInterstitial = 0;
		_currentAdAgentInterstitial = null;
		for (int i = 0; i < adPriorities.Length; i++) {
			AdProvider ap = adPriorities[i];
			if (_adAgents.ContainsKey(ap)) {
				_currentAdAgentInterstitial = _adAgents[ap];
				if (_currentAdAgentInterstitial != null) {
					_priorityPointerInterstitial = i;
				}
				break;
			}
		}
		if (_currentAdAgentInterstitial != null) {
			// The hide flag is sent as the lowercase string "true" or "false" inside a one-element
			// array.
			_currentAdAgentInterstitial.SendMessage("LoadInterstitialAd", new string[] { hide.ToString().ToLower() }, SendMessageOptions.RequireReceiver);
		}
	}
	/*-------------------------------------------------------------------------*/
	void LoadNextInterstitialAd() {
		if (adPriorities.Length == 0) { return; }
		// Clearing the agent when the list is exhausted makes ShowInterstitialAd do nothing.
		if (_priorityPointerInterstitial >= (adPriorities.Length - 1)) { _currentAdAgentInterstitial = null; return; }
		_priorityPointerInterstitial++;
		_currentAdAgentInterstitial = null;
		for (int i = _priorityPointerInterstitial; i < adPriorities.Length; i++) {
			AdProvider ap = adPriorities[i];
			if (_adAgents.ContainsKey(ap)) {
				_currentAdAgentInterstitial = _adAgents[ap];
				if (_currentAdAgentInterstitial != null) {
					_priorityPointerInterstitial = i;
				}
				break;
			}
		}
		if (_currentAdAgentInterstitial != null) {
			_currentAdAgentInterstitial.SendMessage("LoadInterstitialAd", new string[] { _interstitialShouldHide.ToString().ToLower() }, SendMessageOptions.RequireReceiver);
		}
	}
	/*-------------------------------------------------------------------------*/
	void ShowInterstitialAd() {
		// Assumes the interstitial has been loaded by the provider; this component does not track
		// a loaded state for it.
		if (_currentAdAgentInterstitial != null) {
			_currentAdAgentInterstitial.SendMessage("ShowInterstitialAd", SendMessageOptions.RequireReceiver);
		}
	}
	/*-------------------------------------------------------------------------*/
	void LoadBannerAd(string[] parms) {
		// Needs at least three entries; shorter or null input is ignored. int.Parse and bool.Parse
		// throw on text they cannot read. The values are rebuilt as strings, with the bool
		// lowercased, before being forwarded.
		if (parms != null && parms.Length > 2) {
			int bannerType = int.Parse(parms[0]);
			int adLayout = int.Parse(parms[1]);
			bool hide = bool.Parse(parms[2]);
			if (_currentAdAgent != null) {
				_currentAdAgent.SendMessage("LoadBannerAd", new string[] { bannerType.ToString(), adLayout.ToString(), hide.ToString().ToLower() }, SendMessageOptions.RequireReceiver);
				// Set as soon as the request is sent, not when the provider reports success.
				_isBannerAdAlreadyLoaded = true;
			}
		}
	}
	/*-------------------------------------------------------------------------*/
	public static void RetainGameObject(ref bool instanceFound, GameObject go, string goName) {
		// Prevent this object from being destroyed.
		// --------------------------------------------------
		if (go == null) { return; }
		// The flag is passed by reference, so each caller keeps its own static flag. The first
		// object to arrive is kept, and any later one is destroyed.
		if (instanceFound) { // Destroy object if the same object is already created.
			Destroy(go);
			return;
		}
		instanceFound = true;
		if (goName != null) { go.name = goName; }
		// Walks up every ancestor and marks each one as well, because the object's parents must
		// also survive scene loads for the object to survive.
		for (Transform i = go.transform.parent; i != null; i = i.parent) {
			// Retain the parent object if the object has any parent.
			GameObject parent = i.gameObject;
			if (parent != null) {
				DontDestroyOnLoad(parent);
			}
		}
		DontDestroyOnLoad(go);
	}
	/*-------------------------------------------------------------------------*/
	/*-------------------------------------------------------------------------*/
}
