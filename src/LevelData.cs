using UnityEngine;

/// <summary>
/// Saved results per zero-based level: stars and the best record, the seconds left on the countdown.
/// The setters keep the better of the old and the new value; more time left is better.
/// </summary>
public static class LevelData
{
    public static int GetLevelStars(int level)
    {
        return PlayerPrefs.GetInt("LevelStars" + level, 0);
    }

    public static void SetLevelStars(int level, int stars)
    {
        if (stars > GetLevelStars(level))
            PlayerPrefs.SetInt("LevelStars" + level, stars);
    }

    /// <summary>
    /// The best record as "mm:ss", like the countdown's first two fields, or "--:--" until won.
    /// </summary>
    public static string GetLevelBestScore(int level)
    {
        int seconds = PlayerPrefs.GetInt("LevelBestScore" + level, -1);
        if (seconds < 0)
            return "--:--";
        return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
    }

    public static void SetLevelBestScore(int level, float secondsLeft)
    {
        int seconds = (int)Mathf.Floor(secondsLeft);
        if (seconds > PlayerPrefs.GetInt("LevelBestScore" + level, -1))
            PlayerPrefs.SetInt("LevelBestScore" + level, seconds);
    }
}
