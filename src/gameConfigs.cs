using System.Collections.Generic;
using UnityEngine;
using FB;

/// <summary>
/// Kept across scenes: runs the actions actions.xml lists for each page (the ads), opens more
/// games and posts the store link.
/// </summary>
public class gameConfigs : MonoBehaviour {
	public static gameConfigs mee;

	public static string APP_ID = "YOUR_APP_ID";
	public static string STORE_LINK = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";

	Dictionary<string, List<LoadXML.PageAction>> pages;

	void Awake () {
		mee = this;
		DontDestroyOnLoad(gameObject);
		pages = LoadXML.readActions();
	}

	public void runActions(string page, int level) {
		if (!pages.ContainsKey(page))
			return;
		// Once no-ads is bought no ad shows.
		bool noAds = PlayerPrefs.GetString(gameEnum.NoAds) == "true";
		foreach (LoadXML.PageAction action in pages[page]) {
			if (!action.runsOn(level))
				continue;
			if (action.name == "banner" && !noAds)
				AdmobAd.Instance().ShowBannerAd();
			if (action.name == "interstitial" && !noAds)
				AdmobAd.Instance().ShowInterstitialAd();
		}
	}

	public static void moreGames() {
		WebViewTest.me.showMoreGames();
	}

	/// <summary>
	/// The loader hands the social SDK on when it wakes; then the store link is posted.
	/// </summary>
	public static void postOnFacebook() {
		FBComponentFactory.GetComponent<Facebook.IOSFacebookLoader>(IfNotExist.AddNew);
		if (CompiledFacebookLoader.facebook != null)
			CompiledFacebookLoader.facebook.Feed(STORE_LINK, "YOUR_GAME_NAME");
	}
}
