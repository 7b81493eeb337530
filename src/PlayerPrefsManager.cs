using UnityEngine;

public static class PlayerPrefsManager
{
    public static void SetlastSceneName(string sceneName)
    {
        PlayerPrefs.SetString("lastSceneName", sceneName);
    }

    public static string GetlastSceneName()
    {
        return PlayerPrefs.GetString("lastSceneName");
    }

    public static void SetCurrentLevel(int level)
    {
        PlayerPrefs.SetInt("currentLevel", level);
    }

    public static int GetCurrentLevel()
    {
        return PlayerPrefs.GetInt("currentLevel");
    }
}
