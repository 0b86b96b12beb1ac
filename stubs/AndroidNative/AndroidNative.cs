// Stand-in for the Android native plugin: its singletons, the push (cloud message) service and
// local notifications, kept in memory instead of handed to the device.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    var go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<T>();
                }
            }
            return _instance;
        }
    }
}

public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService>
{
    private string token;

    /// <summary>The id this device is registered under for push messages, issued on first use.</summary>
    public string registrationId
    {
        get { return token ?? (token = "device-" + Guid.NewGuid().ToString("N")); }
    }
}

public class LocalNotificationTemplate
{
    public int Id;
    public string Title;
    public string Message;
    public int DelaySeconds;
    public DateTime FireDate;
}

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
    public readonly List<LocalNotificationTemplate> Scheduled = new List<LocalNotificationTemplate>();
    private int lastId;

    public void CancelAllLocalNotifications()
    {
        Scheduled.Clear();
        Debug.Log("Notifications: all cancelled");
    }

    public int ScheduleLocalNotification(string title, string message, int seconds)
    {
        var n = new LocalNotificationTemplate { Id = ++lastId, Title = title, Message = message, DelaySeconds = seconds, FireDate = DateTime.Now.AddSeconds(seconds) };
        Scheduled.Add(n);
        Debug.Log("Notification scheduled in " + seconds + " s: " + title + " / " + message);
        return n.Id;
    }
}
