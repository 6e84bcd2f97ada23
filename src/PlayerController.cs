/*
 * Spawns the car chosen under CurrentVehicle in Awake, then in Start hands it to the camera,
 * GameManager and ChaseManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public int currentVehicle;
    public List<GameObject> mPlayers;

    GameObject PlayerCar;

    void Awake()
    {
        currentVehicle = PlayerPrefs.GetInt("CurrentVehicle", 0);

        PlayerCar = Instantiate(mPlayers[currentVehicle], mPlayers[currentVehicle].transform.localPosition, Quaternion.identity);
    }

    // Use this for initialization
    void Start()
    {
        // Start runs after every Awake, so instances set in Awake are ready.
        RCC_Camera.mInstance.SetPlayerCar(PlayerCar);
        GameManager.mInstance.mCurrentPlayer = PlayerCar;
        ChaseManager.mInstance.mAllVehicles.Add(PlayerCar.transform);
    }

}
