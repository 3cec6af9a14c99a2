using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the bow chosen in the bow shop among the five bow models of the level.
/// </summary>
public class BowSwitcher : MonoBehaviour {
	public static BowSwitcher bows;
	// 1-based; set by the bow shop.
	public static int currentBow = 1;

	public List<GameObject> bowModels = new List<GameObject>();

	void Awake () {
		bows = this;
	}

	public void switchTo(int n) {
		for (int i = 0; i < bowModels.Count; i++)
			bowModels[i].SetActive(i == n - 1);
	}
}
