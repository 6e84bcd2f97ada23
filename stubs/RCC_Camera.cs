// Small working replacement, not the vendor's code, for the car camera of the third-party vehicle
// physics package: each frame it keeps cam behind the player's car, looking at it.
using System;
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera mInstance;
    public Camera cam;
    const float distance = 8, height = 3;

    GameObject playerCar;

    void Awake()
    {
        mInstance = this;
    }

    public void SetPlayerCar(GameObject car)
    {
        playerCar = car;
    }

    void Update()
    {
        if (!playerCar)
            return;
        Transform car = playerCar.transform;
        double yaw = car.localEulerAngles.y * Math.PI / 180;
        cam.transform.position = car.position + new Vector3((float)(-Math.Sin(yaw) * distance), height, (float)(-Math.Cos(yaw) * distance));
        cam.transform.LookAt(car.position);
    }
}
