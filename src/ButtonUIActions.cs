/*
 * Opens UI windows by instantiating a prefab under a parent found by the prefab's tag, after
 * destroying existing objects with that tag. It also switches the top banner ad according to the
 * kind of window opened. Opening a "Section" clears every "Panel" first. adsManager stays null
 * unless Start found an AdsManager and ads were not removed, so every banner call checks it.
 */
using UnityEngine;

public class ButtonUIActions : MonoBehaviour {

  public GameObject GameObjectToClone;
  public bool InitialGameObject;
  public bool ClearAllOnStart;
  /// <summary>
  /// Filled by a tag query only when null and reset to null after each clear, so every
  /// ClearGameObjectsWithTag call works on a fresh query.
  /// </summary>
  private GameObject[] GameObjectsLoaded;
  private AdsManager adsManager;
  public bool showBannerTop = true;

  // Use this for initialization
  void Start () {
    if (InitialGameObject == true) {
      CloneGameObjectFunction(GameObjectToClone);  
    }
	
    if (GameObject.Find("AdsManager") != null && !GameData.instance.removeAdsWasPurchased) {
      adsManager = GameObject.Find("AdsManager").GetComponent<AdsManager>();
    }
  }
	
  public void ShowGameObject() {
    if (GameObjectToClone != null) {
      if (ClearAllOnStart == true) {
	ClearAll();
      }

      if (GameObjectToClone.tag == "Section") {
	ClearGameObjectsWithTag("Panel");
      }
      // Runs after the clears so the new window is not among the destroyed objects.
      CloneGameObjectFunction(GameObjectToClone);
      if (GameObjectToClone.tag == "Section" && !GameData.instance.removeAdsWasPurchased && adsManager != null) {
	adsManager.TopBanner.HideBanner();
      }
      if (showBannerTop && GameObjectToClone.tag == "Panel" && !GameData.instance.removeAdsWasPurchased && adsManager != null)
	adsManager.TopBanner.ShowBanner();
    } 
  }
	
  void CloneGameObjectFunction(GameObject Clone) {
    // The parent is looked up by name: a prefab tagged "Panel" goes under "PanelParent". Without
    // such an object nothing is cloned.
    GameObject go = GameObject.Find(Clone.tag + "Parent");
    if (go == null) {
      return;
    }
    Transform goTransform = go.transform;
    if (goTransform == null) {
      return;
    }
    ClearGameObjectsWithTag(Clone.tag);
    GameObject window = Instantiate(Clone, GameObjectToClone.transform.position, Clone.transform.rotation);
    // Passing false keeps the instance's local position, rotation and scale relative to the new
    // parent instead of its world placement.
    window.transform.SetParent(goTransform, false);
  }

  public void ClearGameObjectsWithTag(string tag) {
    if (GameObjectsLoaded == null) {
      GameObjectsLoaded = GameObject.FindGameObjectsWithTag(tag);
    }
    if (GameObjectsLoaded == null) {
      return;
    }
    foreach (GameObject go in GameObjectsLoaded) {
      Destroy(go);
    }
    GameObjectsLoaded = null;
  }

  public void ClearAll() {
    ClearGameObjectsWithTag("Section");
    ClearGameObjectsWithTag("Panel");
    if (!GameData.instance.removeAdsWasPurchased && adsManager != null) {
      adsManager.TopBanner.HideBanner();
    }
  }

  public void HideInterface () {
    GameObject.Find("Interface").GetComponent<InterfaceAnimation>().HideInterface();
  }


  public void ShowInterface () {
    GameObject.Find("Interface").GetComponent<InterfaceAnimation>().ShowInterface();
  }

}
