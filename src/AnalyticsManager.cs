using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Each event carries the current level.
/// </summary>
public static class AnalyticsManager
{
    public static void LevelStart()
    {
        Send("LevelStart");
    }

    public static void NextLevel()
    {
        Send("NextLevel");
    }

    public static void LevelRetry()
    {
        Send("LevelRetry");
    }

    public static void LevelFail()
    {
        Send("LevelFail");
    }

    static void Send(string eventName)
    {
        AnalyticsEvent.Custom(eventName, new Dictionary<string, object> { { "level", PlayerPrefsManager.GetCurrentLevel() } });
    }
}
