/*
 * Lets the player rename the witness at WitnessId, showing the current name as the placeholder
 * when the panel opens.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using System;

public class RenameWitnessNamePanel : MonoBehaviour {

  // Class used to rename witness.
  public int WitnessId;
  public InputField renameInput;
  public Text placeHolder;

  void OnEnable() {
    placeHolder.text = GameData.instance.pet.witness[WitnessId];
  }

  public void Confirm() {
    // Remove any strange characters
    string newName = Regex.Replace(renameInput.text, @"[^\w\._]", string.Empty);
    // The filter keeps letters, digits, underscores and dots, so "Ann Lee!" becomes "AnnLee". A
    // name with nothing left is ignored.
    if (newName != string.Empty) {
      GameData.instance.pet.witness[WitnessId] = newName;
      renameInput.text = null;
    }
  }
}
