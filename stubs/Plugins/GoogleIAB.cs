// Stand-in for the Google Play billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase,
// GoogleSkuInfo, Prime31.Utils): a stand-in that never takes payment; every purchase is refused.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB {
	static string publicKey;
	static List<string> owned = new List<string>();

	public static void init (string key) {
		publicKey = key;
	}

	// Answers at once with the owned products among the skus and one sku info per sku.
	public static void queryInventory (string[] skus) {
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus) {
			if (owned.Contains(sku)) purchases.Add(new GooglePurchase(sku));
			infos.Add(new GoogleSkuInfo(sku));
		}
		GoogleIABManager.raiseQueryInventorySucceeded(purchases, infos);
	}

	// No payment can be made here, so every purchase is refused.
	public static void purchaseProduct (string sku, string payload) {
		string reason = "unpaid";
		Debug.Log("billing: purchase of " + sku + " refused: " + reason);
		GoogleIABManager.raisePurchaseFailed(reason);
	}

	// TEST ONLY: marks a product as bought before, so the next inventory query returns it.
	// Nothing in the program calls this; only tests do.
	public static void markOwnedForTest (string sku) {
		if (!owned.Contains(sku)) owned.Add(sku);
	}
}

public static class GoogleIABManager {
	// Subscribed by the store; never raised, since no payment is taken and a query never fails.
	#pragma warning disable 67
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	#pragma warning restore 67
	public static event Action<string> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

	internal static void raisePurchaseFailed (string error) {
		if (purchaseFailedEvent != null) purchaseFailedEvent(error);
	}

	internal static void raiseQueryInventorySucceeded (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
	}
}

public class GooglePurchase {
	public string productId;

	public GooglePurchase (string productId) { this.productId = productId; }

	public override string ToString () { return "purchase " + productId; }
}

public class GoogleSkuInfo {
	public string productId;

	public GoogleSkuInfo (string productId) { this.productId = productId; }

	public override string ToString () { return "sku " + productId; }
}

namespace Prime31 {
	public static class Utils {
		// Logs each item of a list, or the object itself.
		public static void logObject (object obj) {
			IEnumerable list = obj as IEnumerable;
			if (list == null || obj is string) {
				Debug.Log(obj);
				return;
			}
			foreach (object item in list)
				Debug.Log(item);
		}
	}
}
