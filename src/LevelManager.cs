/*
 * Configures the current level when the scene starts. The saved level index picks one of five
 * mission modes, repeating every five levels: destroy cars, reach points, crown, survival and last
 * stand. Each mode starts the shared countdown timer, sets objective totals and flags on the
 * GameManager and ChaseManager singletons, and fills the mission text from MissionInfo. Awake
 * publishes the singleton before any Start runs, and Start needs the TimerController, GameManager
 * and ChaseManager instances to be assigned already. CheckLevelProgress later turns a kill count
 * into victory or failure, but only for level index 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so another component's Start can already read it; a second LevelManager
    /// would replace it.
    /// </summary>
    public static LevelManager mInstance;
    public int CurrentLevel;
    /// <summary>
    /// Indexed directly by CurrentLevel, so it needs an entry for every level index from 0 up to
    /// the highest one used.
    /// </summary>
    public string[] MissionInfo;
    public Text MissionInfoText;

    /// <summary>
    /// Start sets at most one of these to true and never clears them; DestroyCars_Crowns is never
    /// set in this class.
    /// </summary>
    public bool DestroyCars, DestroyCars_Crowns, Achievepoints;
    /// <summary>
    /// Only level indices 0 to 4 activate one of these objects; later levels show no instruction
    /// object.
    /// </summary>
    public GameObject Level1Instructions;
    public GameObject Level2Instructions;
    public GameObject Level3Instructions;
    public GameObject Level4Instructions;
    public GameObject Level5Instructions;

    void Awake()
    {
        mInstance = this;
    }


    // Use this for initialization
    void Start()
    {
        // When the "CurrentLevel" key has never been saved, this returns 0 and the first level is
        // used.
        CurrentLevel = PlayerPrefs.GetInt("CurrentLevel", 0);

        // Targets scale with the tier CurrentLevel / 5 + 1. For example, index 11 gives 11 / 5 + 1
        // = 3 and is a points level with a target of 3 × 1000 = 3000. An index outside 0 to 19
        // matches no case, so nothing is set up.
        switch (CurrentLevel)
        {
            // TotalObjectiveCount is assigned before UpdateObjectiveCount is called, so the update
            // works with this level's total.
            case 0:
                Level1Instructions.SetActive(true);
                DestroyCars = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 1;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            // In points levels the total is a score (1000 per tier), not a count of objects.
            case 1:
                Level2Instructions.SetActive(true);
                Achievepoints = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 1000;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            // Turns on the crown object and crown mode together; the crown count equals the tier.
            case 2:
                Level3Instructions.SetActive(true);
                ChaseManager.mInstance.CrownSource.SetActive(true);
                ChaseManager.mInstance.CrownMode = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 1;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            // Survival and last stand levels turn off the objective text and leave
            // TotalObjectiveCount unchanged, so only the timer and the ChaseManager mode drive
            // these levels.
            case 3:
                Level4Instructions.SetActive(true);
                TimerController.mInstance.InitiateCountDownTimer(100);
                GameManager.mInstance.ObjectiveInfoText.enabled = false;
                // The leading newline appears only in the two modes that hide the objective text.
                MissionInfoText.text = "\n" + MissionInfo[CurrentLevel];
                ChaseManager.mInstance.SurvivalMode = true;
                break;

            // Last stand levels always run a 300 second timer, unlike survival, whose timer
            // varies.
            case 4:
                Level5Instructions.SetActive(true);
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.ObjectiveInfoText.enabled = false;
                MissionInfoText.text = "\n" + MissionInfo[CurrentLevel];
                ChaseManager.mInstance.LastStandMode = true;
                break;

            // The second round of modes starts here. It uses the same setup as indices 0 to 4 with
            // tier 2 targets and no instruction objects.
            case 5:
                DestroyCars = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 2;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            case 6:
                Achievepoints = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 2000;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            case 7:
                ChaseManager.mInstance.CrownSource.SetActive(true);
                ChaseManager.mInstance.CrownMode = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 2;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            case 8:
                TimerController.mInstance.InitiateCountDownTimer(200);
                GameManager.mInstance.ObjectiveInfoText.enabled = false;
                MissionInfoText.text = "\n" + MissionInfo[CurrentLevel];
                ChaseManager.mInstance.SurvivalMode = true;
                break;

            case 9:
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.ObjectiveInfoText.enabled = false;
                MissionInfoText.text = "\n" + MissionInfo[CurrentLevel];
                ChaseManager.mInstance.LastStandMode = true;
                break;

            // Tier 3 has three cars to destroy, so this is 10 / 5 + 1 = 3.
            case 10:
                DestroyCars = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 3;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            case 11:
                Achievepoints = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 3000;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            case 12:
                ChaseManager.mInstance.CrownSource.SetActive(true);
                ChaseManager.mInstance.CrownMode = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 3;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            case 13:
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.ObjectiveInfoText.enabled = false;
                MissionInfoText.text = "\n" + MissionInfo[CurrentLevel];
                ChaseManager.mInstance.SurvivalMode = true;
                break;

            case 14:
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.ObjectiveInfoText.enabled = false;
                MissionInfoText.text = "\n" + MissionInfo[CurrentLevel];
                ChaseManager.mInstance.LastStandMode = true;
                break;

            case 15:
                DestroyCars = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 4;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            case 16:
                Achievepoints = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 4000;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            case 17:
                ChaseManager.mInstance.CrownSource.SetActive(true);
                ChaseManager.mInstance.CrownMode = true;
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.TotalObjectiveCount = 4;
                MissionInfoText.text = MissionInfo[CurrentLevel];
                GameManager.mInstance.UpdateObjectiveCount();
                break;

            // Survival timers are 100, 200, 300 and 400 seconds for indices 3, 8, 13 and 18.
            case 18:
                TimerController.mInstance.InitiateCountDownTimer(400);
                GameManager.mInstance.ObjectiveInfoText.enabled = false;
                MissionInfoText.text = "\n" + MissionInfo[CurrentLevel];
                ChaseManager.mInstance.SurvivalMode = true;
                break;

            case 19:
                TimerController.mInstance.InitiateCountDownTimer(300);
                GameManager.mInstance.ObjectiveInfoText.enabled = false;
                MissionInfoText.text = "\n" + MissionInfo[CurrentLevel];
                ChaseManager.mInstance.LastStandMode = true;
                break;
        }
    }


    /// <summary>
    /// Only level index 1 reacts. There, a killCount of 2 or more calls SetVictory and anything
    /// lower, such as 1, calls SetFailed. For any other level the call does nothing.
    /// </summary>
    public void CheckLevelProgress(int killCount)
    {
        switch (CurrentLevel)
        {
            case 1:
                // Each call at level index 1 ends the level one way or the other; no call returns
                // without a result.
                if (killCount >= 2)
                    GameManager.mInstance.SetVictory();
                else
                    GameManager.mInstance.SetFailed();

                break;
        }
    }
}
