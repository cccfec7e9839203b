/*
 * Handles the Escape key, which Unity also reports for the Android back button. On Android it
 * sends the app to the background; on other platforms it quits.
 */
using UnityEngine;

public class MainGameManager : MonoBehaviour {



    public void QuitGame()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Calling moveTaskToBack on the current activity keeps the process alive rather than
            // ending it.
            AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call<bool>("moveTaskToBack", true);
        }
        else
        {
            Application.Quit();
        }
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitGame();
        }

    }
}
