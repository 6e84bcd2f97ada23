/*
 * Sets up the main menu from two one-shot PlayerPrefs flags, then offers rating, store, reset and
 * quit actions for UI buttons. Awake reads the flags and then restores their defaults, so each
 * request affects only the next menu load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMenu : MonoBehaviour
{
    public GameObject HomeGUI;
    public GameObject LevelsGUI;
	public GameObject RatePopup;
	public GameObject mAdv;

    // Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.GetString("ShowRatePopup", "NO") == "YES"){
			RatePopup.GetComponent<Animator>().SetTrigger("ScaleUp");
			RatePopup.GetComponent<AudioSource>().Play();
		}
        // Any value other than Home or Levels leaves both panels as the scene set them.
        switch (PlayerPrefs.GetString("TargetGUI", "Home"))
        {
            case "Home":
            mAdv.SetActive(true);
                HomeGUI.SetActive(true);
                LevelsGUI.SetActive(false);
                
                break;
            case "Levels":
                HomeGUI.SetActive(false);
                LevelsGUI.SetActive(true);
                break;
            default:
                break;
        }
        PlayerPrefs.SetString("ShowRatePopup", "NO");
        PlayerPrefs.SetString("TargetGUI", "Home");
    }
    
    public void RateGame()
    {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.demolitionderbysimulator");
		
    }
    public void MoreGames()
    {
       		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    public void ResetGameProgress()
    {
        PlayerPrefs.DeleteAll();
        // Reloading the active scene makes every component read the emptied PlayerPrefs defaults
        // again.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void Exit()
    {
        Application.Quit();
    }
}
