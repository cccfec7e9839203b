/*
 * Shows a loading caption in the device's system language, frees memory, then immediately loads
 * the scene whose name GameData.instance.loadScene holds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EmptyScene : MonoBehaviour {

    public Text loadingText;

	// Use this for initialization
	void Start () {

        // The SystemLanguage enum is matched by its name string; any language not listed here
        // falls back to the English caption.
        switch (Application.systemLanguage.ToString())
        {
            case "Spanish":
                loadingText.text = "Cargando...";
                break;
            case "French":
                loadingText.text = "Chargement...";
                break;
            case "Portuguese":
                loadingText.text = "Carregando...";
                break;
            case "English":
                loadingText.text = "Loading...";
                break;
            case "Italian":
                loadingText.text = "Caricamento...";
                break;
            case "Russian":
                loadingText.text = "Загрузка...";
                break;
            default:
                loadingText.text = "Loading...";
                break;

        }
        
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        // GameData.instance must already exist, since its loadScene is read with no null check.
        SceneManager.LoadScene(GameData.instance.loadScene);

	}
	
	
}
