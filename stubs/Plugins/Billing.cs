// Stand-in for the in-app billing plug-in: nothing is owned unless a test marks it, and every purchase comes back unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidInAppPurchaseManager {
	public static readonly AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();
	public readonly AndroidInventory Inventory = new AndroidInventory();

	// Calls onResult with false (unpaid) every time.
	public void Purchase(string sku, Action<bool> onResult) {
		Debug.Log("Billing: purchase of " + sku + " not paid");
		onResult(false);
	}
}

public class AndroidInventory {
	readonly HashSet<string> _purchased = new HashSet<string>();

	public bool IsProductPurchased(string sku) { return _purchased.Contains(sku); }

	// For tests only (code in tests/): marks a product bought, or unmarks it.
	public void AddPurchase(string sku) { _purchased.Add(sku); }
	public void RemovePurchase(string sku) { _purchased.Remove(sku); }
}
