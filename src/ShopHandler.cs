using UnityEngine;
using UnityEngine.UI;


public class ShopHandler : MonoBehaviour {
    public GameObject HomeGUI;
    public GameObject GarageGUI;
    public GameObject OptionsGUI;
    public GameObject ChooseLevelGUI;

    GameObject TargetGUI;
    GameObject TargetCurrency;
    public GameObject CoinsPopup;

  
    /// <summary>
    /// Remembers the first active panel among home, garage, options and level choice, hides it and
    /// shows Target. If none is active, TargetGUI keeps its earlier value, and with none recorded
    /// nothing is hidden.
    /// </summary>
    public void OpenShop(GameObject Target ){
        TargetCurrency = Target;
        if (HomeGUI.activeSelf)
        {
            TargetGUI = HomeGUI;

        }
        else
        if (GarageGUI.activeSelf)
        {
            TargetGUI = GarageGUI;
            
        }
        else
        if (OptionsGUI.activeSelf)
        {
            TargetGUI = OptionsGUI;
            
        }
        else if (ChooseLevelGUI.activeSelf)
        {
            TargetGUI = ChooseLevelGUI;
            
        }
        if (TargetGUI)
            TargetGUI.SetActive(false);
        TargetCurrency.SetActive(true);
    }

    public void CloseShop()
    {
        // When no panel was recorded, only the coins popup is closed.
        if (TargetGUI)
        {
            TargetGUI.SetActive(true);
            TargetCurrency.SetActive(false);
        }
        else
        {
            CoinsPopup.SetActive(false);
        }
    }

}
