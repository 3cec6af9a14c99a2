// Stand-in for the native rate-this-app dialog plugin (RateMe): a stand-in that logs the dialog.
using UnityEngine;

public static class RateMe {
	// A null button is left out.
	public static void askToRate (string appId, string title, string message, string rateButton, string remindButton, string cancelButton) {
		string buttons = "";
		foreach (string b in new string[] { rateButton, remindButton, cancelButton })
			if (b != null) buttons += " [" + b + "]";
		Debug.Log("rate dialog: \"" + title + "\" \"" + message + "\"" + buttons);
	}
}
