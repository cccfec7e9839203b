/*
 * Shows whether the ad-removal product is already owned and forwards purchase clicks to the
 * UnionStoreManager on MainGameControl.
 */
using UnityEngine;

public class StoreButtons : MonoBehaviour {

  public GameObject Loading;
  public GameObject RemoveAdsBuy;
  public GameObject RemoveAdsBought;
  private UnionStoreManager storeManager;

  // Use this for initialization
  void Start () {
    if (GameObject.Find("MainGameControl") != null) {
      storeManager = GameObject.Find("MainGameControl").GetComponent<UnionStoreManager>();
    }
    // Ownership is read from the Android in-app purchase inventory, and one of the bought or buy
    // objects ends up active.
    if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("access_all_features")) {
      RemoveAdsBought.SetActive(true);
      RemoveAdsBuy.SetActive(false);
    } else {
      RemoveAdsBought.SetActive(false);
      RemoveAdsBuy.SetActive(true);
    }
  }

  public void OnClickRemoveAdsButton() {
    // storeManager is set only if MainGameControl existed at Start.
    storeManager.PurchaseProduct();
  }
}
