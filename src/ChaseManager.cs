using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the level's mode flags, the crown and every vehicle in play, the player's car and the rivals.
/// </summary>
public class ChaseManager : MonoBehaviour
{
    public static ChaseManager mInstance;

    public GameObject CrownSource;
    public bool CrownMode, SurvivalMode, LastStandMode;
    public List<Transform> mAllVehicles = new List<Transform>();

    void Awake()
    {
        mInstance = this;
    }
}
