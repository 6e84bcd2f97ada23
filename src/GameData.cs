using UnityEngine;

/// <summary>
/// The player's coin balance, saved in PlayerPrefs.
/// </summary>
public static class GameData
{
    public static int GetTotalCoins()
    {
        return PlayerPrefs.GetInt("TotalCoins", 0);
    }

    public static void SetTotalCoins(int coins)
    {
        PlayerPrefs.SetInt("TotalCoins", coins);
    }
}
