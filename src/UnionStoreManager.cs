/*
 * Buys access_all_features through billing; only a paid purchase stores removeAdsWasPurchased.
 */
using UnityEngine;

public class UnionStoreManager : MonoBehaviour {

	public void PurchaseProduct () {
		AndroidInAppPurchaseManager.Client.Purchase("access_all_features", OnPurchase);
	}

	void OnPurchase (bool paid) {
		if (paid) {
			PlayerPrefs.SetInt("removeAdsWasPurchased", 1);
			Debug.Log("Store: ads removed");
		} else {
			Debug.Log("Store: purchase failed, nothing was paid");
		}
	}
}
