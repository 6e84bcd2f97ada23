using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the level's target and ends the round: a victory records the level's results, opens the next
/// level and pays the score in coins; both outcomes return to the menu's level list.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager mInstance;

    public int TotalObjectiveCount;
    public Text ObjectiveInfoText;
    public GameObject mCurrentPlayer;
    // The seconds left on the countdown, written by TimerController each frame.
    public float Gameplay_Seconds;

    void Awake()
    {
        mInstance = this;
    }

    public void UpdateObjectiveCount()
    {
        ObjectiveInfoText.text = "" + TotalObjectiveCount;
    }

    public void SetVictory()
    {
        int level = LevelManager.mInstance.CurrentLevel;
        LevelData.SetLevelBestScore(level, Gameplay_Seconds);
        LevelData.SetLevelStars(level, Gameplay_Seconds >= 120 ? 3 : Gameplay_Seconds >= 60 ? 2 : 1);
        // Level buttons are named by their number, so the next zero-based level, level + 1, is button level + 2.
        PlayerPrefs.SetString("Level" + (level + 2), "YES");
        GameData.SetTotalCoins(GameData.GetTotalCoins() + ScoreManager.mInstance.mScore);
        PlayerPrefs.SetString("TargetGUI", "Levels");
        PlayerPrefs.SetString("ShowRatePopup", "YES");
        SceneManager.LoadScene(0);
    }

    public void SetFailed()
    {
        PlayerPrefs.SetString("TargetGUI", "Levels");
        SceneManager.LoadScene(0);
    }
}
