using UnityEngine;

/// <summary>
/// The more-games page, kept across scenes; the back key closes it.
/// </summary>
public class WebViewTest : MonoBehaviour {
	public static WebViewTest me;
	// Menus ignore taps while the page shows.
	public static bool ismoreGamesShowing;

	public static string MOREGAMES_URL = "https://play.google.com/store/apps/developer?id=YOUR_DEVELOPER_NAME";

	void Awake () {
		me = this;
		DontDestroyOnLoad(gameObject);
	}

	public void showMoreGames() {
		ismoreGamesShowing = true;
		Application.OpenURL(MOREGAMES_URL);
	}

	void Update () {
		if (ismoreGamesShowing && Input.GetKeyDown(KeyCode.Escape)) {
			ismoreGamesShowing = false;
			Debug.Log("more games page closed");
		}
	}
}
