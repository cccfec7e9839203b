/*
 * Opens the rename panel for a living witness and the resurrection panel for an eaten one.
 */
using UnityEngine;
using UnityEngine.UI;

public class WitnessButtonAction : MonoBehaviour {
  public int WitnessId;
  public GameObject RenameWitnessPanel;
  public GameObject ResurrectionPanel;
  public Text title;

  public void ShowWindow() {
    if (GameData.instance.pet.witnessStatus[WitnessId] == 1){
      // The id is set before activation because each panel reads WitnessId in OnEnable.
      RenameWitnessPanel.GetComponent<RenameWitnessNamePanel>().WitnessId = WitnessId;
      RenameWitnessPanel.SetActive(true);
    }
    else {
      ResurrectionPanel.GetComponent<ResurrectionWitnessPanel>().WitnessId = WitnessId;
      ResurrectionPanel.SetActive(true);
    }
  }

	
}
