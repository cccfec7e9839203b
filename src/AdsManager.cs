/*
 * Removes this component at start when access_all_features is already purchased, and on quit; the
 * GameObject and its banner objects stay.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {

	public AdMobBanner TopBanner, BottomBaner;
	public AdMobBannerInterstitial InterstitialBanner;


	// Use this for initialization
	void Start () {

		if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("access_all_features"))
		{
			Destroy(this);
		}

	
	}

	void OnApplicationQuit(){
		Destroy(this);
	}



}
