/*
 * Opens the saved-games screen: a new save stores the game as JSON, a picked save is loaded into
 * GameData (which refuses a save of a lower level). Start connects again when cloud save was left on.
 */
using UnityEngine;
using UnionAssets.FLE;

public class UnionSaveManager : MonoBehaviour {

	void Start () {
		if (PlayerPrefs.GetInt("initCloudSave") == 1)
			GooglePlayConnection.Instance.Connect();
	}

	public void ShowSavedGamesUI () {
		SavedGames.ShowSavedGamesUI(GameData.instance.convertDataToJSON, GameData.instance.LoadDataFromJSON);
	}
}
