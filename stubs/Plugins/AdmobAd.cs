// Stand-in for the AdMob ads plugin (AdmobAdAgent, AdmobAd): a stand-in that shows no ad; it logs
// the ad and raises the events the real plugin raises when one is received and shown.
using System;
using UnityEngine;

public static class AdmobAdAgent {
	public static event Action OnReceiveAd;
	public static event Action OnAdShown;
	public static event Action OnReceiveAdInterstitial;
	public static event Action OnPresentScreenInterstitial;
	public static event Action OnDismissScreenInterstitial;
	// Subscribed by the listener; never raised here (no ad fails, is clicked or hidden).
	#pragma warning disable 67
	public static event Action OnPresentScreen;
	public static event Action OnDismissScreen;
	public static event Action OnLeaveApplication;
	public static event Action OnLeaveApplicationInterstitial;
	public static event Action OnAdHidden;
	public static event Action<string> OnFailedToReceiveAd;
	public static event Action<string> OnFailedToReceiveAdInterstitial;
	#pragma warning restore 67

	static GameObject kept;

	// Keeps the first listener object across scenes; a later copy is destroyed while it lives.
	public static void RetainGameObject (ref bool instanceFound, GameObject go) {
		if (instanceFound && kept != null) {
			UnityEngine.Object.Destroy(go);
			return;
		}
		kept = go;
		instanceFound = true;
		UnityEngine.Object.DontDestroyOnLoad(go);
	}

	internal static void raiseBanner () {
		if (OnReceiveAd != null) OnReceiveAd();
		if (OnAdShown != null) OnAdShown();
	}

	internal static void raiseInterstitial () {
		if (OnReceiveAdInterstitial != null) OnReceiveAdInterstitial();
		if (OnPresentScreenInterstitial != null) OnPresentScreenInterstitial();
		if (OnDismissScreenInterstitial != null) OnDismissScreenInterstitial();
	}
}

public class AdmobAd {
	static AdmobAd instance;

	public static AdmobAd Instance () {
		if (instance == null) instance = new AdmobAd();
		return instance;
	}

	public void ShowBannerAd () {
		Debug.Log("ads: banner shows");
		AdmobAdAgent.raiseBanner();
	}

	// The interstitial is received, shown and dismissed at once.
	public void ShowInterstitialAd () {
		Debug.Log("ads: interstitial shows");
		AdmobAdAgent.raiseInterstitial();
	}
}
