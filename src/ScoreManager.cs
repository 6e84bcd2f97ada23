/*
 * Holds a running integer score, reached through the static mInstance set in Awake, and rewrites
 * scoreText whenever AddScore changes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public Text scoreText;
    public int mScore;

    public static ScoreManager mInstance;

    void Awake()
    {
        mInstance = this;
    }

    // Use this for initialization
    void Start()
    {
        DisplayScore();
    }

    public void AddScore(int num)
    {
        mScore += num;
        DisplayScore();
    }

    void DisplayScore()
    {
        scoreText.text = mScore.ToString();
    }

}
