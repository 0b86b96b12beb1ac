// Stand-in for the crash-report SDK's Android binding: records that it was started and how.
using UnityEngine;

public class CrittercismConfig
{
    public string CustomVersionName { get; private set; }

    public void SetCustomVersionName(string name) { CustomVersionName = name; }
}

public static class CrittercismAndroid
{
    public static int InitCount { get; private set; }
    public static string AppId { get; private set; }
    public static string VersionName { get; private set; }

    /// <summary>
    /// Only records and logs here; the real SDK starts crash reporting.
    /// </summary>
    public static void Init(string appId, CrittercismConfig config)
    {
        InitCount++;
        AppId = appId;
        VersionName = config.CustomVersionName;
        Debug.Log("Crash reporting started: " + appId + " (" + VersionName + ")");
    }

    public static void Reset() { InitCount = 0; AppId = VersionName = null; }
}
