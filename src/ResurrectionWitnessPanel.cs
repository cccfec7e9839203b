/*
 * Lets the player bring the witness at WitnessId back to life for cost coins. OnEnable compares
 * coins with cost and shows either the confirm button and text or the no-money message.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResurrectionWitnessPanel : MonoBehaviour {

  public int WitnessId;
  public int cost;
  public Text titleWitness;
  public GameObject confirmButton;
  public GameObject NoMoneyResurrection;
  public GameObject ResurrectionText;
	
  void OnEnable () {
    titleWitness.text = GameData.instance.pet.witness[WitnessId];
    if (GameData.instance.coins >= cost) {
      confirmButton.SetActive(true);
      ResurrectionText.SetActive(true);
      NoMoneyResurrection.SetActive(false);
    } else {
      confirmButton.SetActive(false);
      NoMoneyResurrection.SetActive(true);
      ResurrectionText.SetActive(false);
    }		
  }
	
  public void Resurrect () {
    // Coins are checked again on confirmation. On success the witness is marked alive, the cost is
    // paid and the alive counter is recounted.
    if (GameData.instance.coins >= cost) {
      GameData.instance.pet.witnessStatus[WitnessId] = 1;
      GameData.instance.AddCoins(-cost);
      GameData.instance.pet.UpdateWitnessAliveCounter();
    }
    // The interface refreshes whether or not the resurrection went through.
    if (GameObject.Find("Interface") != null) {
      GameObject.Find("Interface").GetComponent<InterfaceUpdateData>().RefreshData();
    }
  }
}
