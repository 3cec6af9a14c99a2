// Stand-in for the Google Analytics plugin (Analytics): a stand-in that logs each event hit.
using UnityEngine;

public class Analytics {
	public static Analytics gua = new Analytics();

	public void sendEventHit (string category, string action, string label) {
		Debug.Log("analytics: " + category + " / " + action + (label == null ? "" : " / " + label));
	}
}
