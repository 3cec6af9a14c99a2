/*
 * Logs each ad callback that AdmobAdAgent raises through its static events while debug is on, and
 * four of them also send an event through Analytics.gua.sendEventHit under the "admobt" category.
 * Awake registers this game object with AdmobAdAgent and creates the AdmobAd instance as the game
 * starts. OnEnable and OnDisable add and remove the same twelve handlers, so callbacks reach this
 * component only while it is enabled.
 */
using UnityEngine;

public class AdmobAdListener : MonoBehaviour {
  /// <summary>
  /// Gates only the Debug.Log calls; the Analytics.gua.sendEventHit calls below run whether or not
  /// this is set.
  /// </summary>
  public bool debug = true;
  /// <summary>
  /// Static, so one flag is shared by every AdmobAdListener; Awake passes it by ref so
  /// RetainGameObject can both read it and set it for later instances.
  /// </summary>
  private static bool _instanceFound = false;

  void Awake() {
    AdmobAdAgent.RetainGameObject(ref _instanceFound, gameObject);

    // Initialize AdmobAd instance right at the game start
    AdmobAd.Instance();
  }

  void OnEnable() {
    // These events are static, so each handler added here must be removed in OnDisable with the
    // matching -= line.
    AdmobAdAgent.OnReceiveAd += OnReceiveAd;
    AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
    AdmobAdAgent.OnPresentScreen += OnPresentScreen;
    AdmobAdAgent.OnDismissScreen += OnDismissScreen;
    AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;
    AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
    AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
    AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
    AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
    AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
    AdmobAdAgent.OnAdShown += OnAdShown;
    AdmobAdAgent.OnAdHidden += OnAdHidden;
  }

  void OnDisable() {
    // Mirrors OnEnable one for one; without this a static event would keep a reference to this
    // component after it is disabled or destroyed and go on calling its handlers.
    AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
    AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
    AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
    AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
    AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;
    AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
    AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
    AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
    AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
    AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
    AdmobAdAgent.OnAdShown -= OnAdShown;
    AdmobAdAgent.OnAdHidden -= OnAdHidden;
  }

  void OnReceiveAd() {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnReceiveAd() Fired.");
  }

  void OnFailedToReceiveAd(string err) {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err);
    // Banner load failures are reported even with debug off, while OnFailedToReceiveAdInterstitial
    // only logs.
    Analytics.gua.sendEventHit("admobt", "AdmobNeat OnFailedToReceiveAd", null);
  }

  void OnPresentScreen() {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnPresentScreen() Fired.");
  }

  void OnDismissScreen() {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnDismissScreen() Fired.");
  }

  void OnLeaveApplication() {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnLeaveApplication() Fired.");
  }

  void OnReceiveAdInterstitial() {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");
  }

  void OnFailedToReceiveAdInterstitial(string err) {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
  }

  void OnPresentScreenInterstitial() {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
    // Presenting and dismissing an interstitial are both reported, so each shown interstitial
    // normally produces two hits.
    Analytics.gua.sendEventHit("admobt", "AdmobNeat OnPresentScreenInterstitial", null);
  }

  void OnDismissScreenInterstitial() {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
    Analytics.gua.sendEventHit("admobt", "AdmobNeat OnDismissScreenInterstitial", null);
  }

  void OnLeaveApplicationInterstitial() {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
    // Leaving the app from an interstitial is recorded under a label that describes it as an ad
    // click.
    Analytics.gua.sendEventHit("admobt", "AdmobNeat OnInterstitial Ad clicked.", null);
  }

  void OnAdShown() {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnAdShown() Fired.");
  }

  void OnAdHidden() {
    if (debug)
      Debug.Log(GetType().ToString() + " - OnAdHidden() Fired.");
  }
}
