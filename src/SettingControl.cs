/*
 * Runs the settings screen. It loads the sound and notification toggles from PlayerPrefs into
 * sliders used as 0/1 switches, writes them back when they change, and shows the Google Play
 * connection in the cloud-save slider. Turning cloud save on connects and polls until connected,
 * then shows the saved-games button. It also offers deep sleep and leaving the app.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SA.Common.Pattern;
public class SettingControl : MonoBehaviour
{
	public Slider notifications;
	public Slider notificationsSound;
	public Slider generalSound;
	public Slider cloudSaveEnable;
	public GameObject enableCloudSaveButton;
	UnionSaveManager _saveManager;

    void Start()
	{
		// Missing keys default to 1, so sound and notifications start switched on.
		generalSound.value = PlayerPrefs.GetInt("areSoundsOn",1);
		notifications.value = PlayerPrefs.GetInt("areNotificationsOn",1);
		notificationsSound.value = PlayerPrefs.GetInt("arenotificationsSoundOn",1);
		// MainGameControl may be absent in this scene, and then _saveManager stays null.
		if(GameObject.Find("MainGameControl")!= null)
		{
			_saveManager = GameObject.Find("MainGameControl").GetComponent<UnionSaveManager>();	
		}
		
		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			cloudSaveEnable.value = 1;
			enableCloudSaveButton.SetActive(true);
		}
		else
		{
			cloudSaveEnable.value = 0;	
			enableCloudSaveButton.SetActive(false);
		}
	}
	
	public void SetNotifications()
	{	      
		// FloorToInt turns the slider value into an int for storage; for example 0.6 becomes 0.
		PlayerPrefs.SetInt("areNotificationsOn", Mathf.FloorToInt(notifications.value));	
	}

	public void SetNotificationsSounds()
	{	      
		PlayerPrefs.SetInt("arenotificationsSoundOn", Mathf.FloorToInt(notificationsSound.value));	
	}
	

	public void SetGeneralSound()
	{
		
		PlayerPrefs.SetInt("areSoundsOn", Mathf.FloorToInt(generalSound.value));	
		// Any value below 1 mutes all audio through the global AudioListener volume.
		if( Mathf.FloorToInt(generalSound.value) == 1)
		{
			AudioListener.volume =1;
		}
		else{		 
		 AudioListener.volume =0;
		} 
	}

	public void SetEnableCloudSave()
	{
		if( Mathf.FloorToInt(cloudSaveEnable.value) == 1)
		{			
			// The choice is stored under initCloudSave. Connect does not finish at once, which is
			// why the coroutine polls for the result.
			PlayerPrefs.SetInt("initCloudSave", 1);		
			GooglePlayConnection.Instance.Connect();
			StartCoroutine(EnableButtonCloudSaveCoroutine());
		}
		else
		{
			enableCloudSaveButton.SetActive(false);
			PlayerPrefs.SetInt("initCloudSave", 0);
			GooglePlayConnection.Instance.Disconnect();
		}			
	}

	public void SaveGameUI()
	{
		if(_saveManager != null)
		{
			_saveManager.ShowSavedGamesUI();
		}
	}

	public void DeepSleep()
	{
		GameData.instance.EnterDeepSleepMode ();
	}

	public void ShutdownApp()
	{
		// On Android the app is not quit: currentActivity from UnityPlayer is moved to the
		// background with moveTaskToBack.
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call<bool>("moveTaskToBack",true);
		}
		else {
			Application.Quit ();
		}
	}
	/// <summary>
	/// Checks once a second and keeps the button hidden until the Play Games connection reports
	/// connected. It then shows the button and stops.
	/// </summary>
	public IEnumerator EnableButtonCloudSaveCoroutine()
	{
		while (true) {		
			if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
			{				
				enableCloudSaveButton.SetActive(true);
				break;
			}
			else{
				enableCloudSaveButton.SetActive(false);
			}
			yield return new WaitForSeconds(1);
		}
	}

}
