/*
 * Each time this object is enabled, ObjectToShow is deactivated when hideTheObject is set and
 * activated otherwise.
 */
using UnityEngine;

public class OnStartScript : MonoBehaviour {

  public GameObject ObjectToShow;
  public bool hideTheObject;
  // Use this for initialization
  void OnEnable () {
    if (hideTheObject) {
      ObjectToShow.SetActive(false);
    } else {
      ObjectToShow.SetActive(true);
    }
  }

}
