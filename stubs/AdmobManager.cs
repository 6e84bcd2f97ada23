// Plain stand-in for the ad service: it shows no ad, and says so in one line.
using UnityEngine;

public class AdmobManager : MonoBehaviour
{
    public static AdmobManager mInstance;

    void Awake()
    {
        mInstance = this;
    }

    public void ShowInterstitial()
    {
        Debug.Log("Interstitial ad: none shown by the stand-in");
    }
}
