/*
 * Drives the level-select grid, where an entry in mLevels is unlocked when PlayerPrefs holds YES
 * under "Level" plus its object name. On start, every entry is refreshed for lock state, best time
 * and stars. The helpers read the shared currentIndex field instead of taking a parameter, so
 * callers must set it first. ChooseLevel stores the chosen index and loads the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionManager : MonoBehaviour
{

    public static LevelSelectionManager mInstance;

    public GameObject[] mLevels;

    int currentIndex;

    public GameObject mLoadingScene;
    private void Awake()
    {
        mInstance = this;
    }
    // Use this for initialization
    void Start()
    {

        // currentIndex is still 0 here, so the first level is always unlocked.
        PlayerPrefs.SetString("Level" + mLevels[currentIndex].name, "YES");

        for (int i = 0; i < mLevels.Length; i++)
        { 
			currentIndex = i;
           
			CheckLevelStatus();
			CheckLevelBestTime();
            CheckLevelStars();
        }
        currentIndex = 0;
		
    }
    /// <summary>
    /// Only writes the flags; the grid shows them the next time Start runs.
    /// </summary>
    public void UnlockAllLevels()
    {
        for (int i = 0; i < mLevels.Length; i++)
        {

            PlayerPrefs.SetString("Level" + mLevels[i].name, "YES");
        }
    }
    void CheckLevelStatus()
    {
        string mStatus = PlayerPrefs.GetString("Level" + mLevels[currentIndex].name, "NO");
        
        // A missing key reads as NO: the Lock child shows, Content hides and the button stops
        // responding. Each entry needs children named Lock and Content.
        if (mStatus.Equals("NO"))
        {

            mLevels[currentIndex].transform.Find("Lock").gameObject.SetActive(true);

            mLevels[currentIndex].transform.Find("Content").gameObject.SetActive(false);
            mLevels[currentIndex].GetComponent<Button>().interactable = false;

        }
        else
        {
            mLevels[currentIndex].transform.Find("Lock").gameObject.SetActive(false);
            mLevels[currentIndex].transform.Find("Content").gameObject.SetActive(true);
            mLevels[currentIndex].GetComponent<Button>().interactable = true;

        }
    }
	void CheckLevelStars(){

		mLevels[currentIndex].GetComponent<SetStars>().SetStarCount(LevelData.GetLevelStars(	currentIndex));
	}
    void CheckLevelBestTime()
    {
        mLevels[currentIndex].GetComponent<SetBestTime>().Set(LevelData.GetLevelBestScore(currentIndex));
    }
    public void ChooseLevel(int LevelNum)
    {
        // OpponentController reads this key to pick the opponent set; the next scene is loaded by
        // build index 1.
        PlayerPrefs.SetInt("CurrentLevel", LevelNum);
        mLoadingScene.SetActive(true);
        AdmobManager.mInstance.ShowInterstitial();
        SceneManager.LoadScene(1);

    }
}
