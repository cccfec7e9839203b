/*
 * Scene loading helpers. LoadScene frees unused assets, stores the target name in
 * GameData.instance.loadScene and opens the scene named Empty instead; ResetScene reloads the
 * current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class CthulhuSceneManager : MonoBehaviour {

	/// <summary>
	/// Loads a scene from its name.
	/// </summary>
	/// <param name="sceneName">Scene name.</param>
	public void LoadScene(string sceneName){
		Resources.UnloadUnusedAssets();
		GameData.instance.loadScene = sceneName;
		UnityEngine.SceneManagement.SceneManager.LoadScene("Empty");
	}

	/// <summary>
	/// Reloads the current scene.
	/// </summary>
	public void ResetScene(){
		Application.LoadLevel(Application.loadedLevel);
	}
}
