using UnityEngine;

public class SetLanguageButton : MonoBehaviour {

  // Called in many Options Buttons for change the current language
  public void SetLanguage(string language) {
    GameObject.Find("LanguageManager").GetComponent<LanguageManager>().SetLanguage(language);
    PlayerPrefs.SetString("currentLanguage", language);
  }
}
