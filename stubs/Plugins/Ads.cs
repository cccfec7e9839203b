// Stand-in for the ad banner plug-in: banners only print and remember whether they show.
using UnityEngine;

public class AdMobBanner : MonoBehaviour {
	public bool isShowing;

	public void ShowBanner() { isShowing = true; Debug.Log("Ads: banner shown"); }
	public void HideBanner() { isShowing = false; Debug.Log("Ads: banner hidden"); }
}

public class AdMobBannerInterstitial : MonoBehaviour {
	public bool isShowing;

	public void ShowBanner() { isShowing = true; Debug.Log("Ads: interstitial shown"); }
}
