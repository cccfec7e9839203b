// Stand-in for the phone's native plug-ins: analytics and the message box print, local notifications are kept and printed.
using System.Collections.Generic;
using UnityEngine;

public class AndroidGoogleAnalytics : SA.Common.Pattern.Singleton<AndroidGoogleAnalytics> {
	public void StartTracking() { Debug.Log("Analytics: tracking started"); }
	public void SendView(string screen) { Debug.Log("Analytics: view " + screen); }
}

public static class AndroidMessage {
	public static void Create(string title, string message) { Debug.Log("Message: " + title + ": " + message); }
}

public class AndroidNotificationBuilder {
	public int Id, Seconds;
	public string Title, Message, SoundName;
	public bool Silent;

	public AndroidNotificationBuilder(int id, string title, string message, int seconds) {
		Id = id; Title = title; Message = message; Seconds = seconds;
	}

	public void SetSilentNotification() { Silent = true; }
	public void SetSoundName(string sound) { SoundName = sound; }
}

public class AndroidNotificationManager : SA.Common.Pattern.Singleton<AndroidNotificationManager> {
	public readonly List<AndroidNotificationBuilder> Scheduled = new List<AndroidNotificationBuilder>();

	/// <summary>
	/// Nothing reaches the device here: the plug-in posts the notification, while this stub only
	/// adds it to Scheduled and prints it.
	/// </summary>
	public void ScheduleLocalNotification(AndroidNotificationBuilder n) {
		Scheduled.Add(n);
		Debug.Log("Notification in " + n.Seconds + "s: " + n.Title + " / " + n.Message + " (" + (n.Silent ? "silent" : n.SoundName) + ")");
	}

	public void CancelAllLocalNotifications() {
		Scheduled.Clear();
		Debug.Log("Notifications: all cancelled");
	}
}
