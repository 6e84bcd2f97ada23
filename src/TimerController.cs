/*
 * Runs a level countdown. InitiateCountDownTimer sets the start value and enables it, and each
 * frame subtracts elapsed time, pushes the remaining seconds to GameManager and redraws the text.
 * When time runs out, survival mode counts as victory and any other mode as failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerController : MonoBehaviour
{

    public static TimerController mInstance;

    public Text mTimerText;

    float mTimer;
    public bool canRunTimer;

    void Awake()
    {
        mInstance = this;
    }
	public void InitiateCountDownTimer(float MaxTimer){

		mTimer = MaxTimer;
		canRunTimer = true;

	}
    // Update is called once per frame
    void Update()
    {
        if (canRunTimer)
        {
            mTimer -= Time.deltaTime;

            if (mTimer < 0)
            {
                // Clamping before display makes the last frame show 00:00 instead of a negative
                // time.
                mTimer = 0;
                canRunTimer = false;

                if (ChaseManager.mInstance.SurvivalMode)
                {
                    GameManager.mInstance.SetVictory();
                }
                else
                {
                    GameManager.mInstance.SetFailed();
                }
            }

            DisplayTimer();
        }
    }

    void DisplayTimer()
    {
        GameManager.mInstance.Gameplay_Seconds = mTimer;
        // For example, 125.4 seconds shows 02:05. The small trailing pair comes from the game
        // clock, not from the remaining time.
        string Minutes = Mathf.Floor(mTimer / 60).ToString("00");
        string Seconds = Mathf.Floor(mTimer % 60).ToString("00");
        string MilliSecond = Mathf.Floor((Time.time * 100) % 100).ToString("00");

        mTimerText.text = Minutes + ":" + Seconds + "<size=20>:" + MilliSecond + "</size>";
    }
}
