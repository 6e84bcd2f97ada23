/*
 * Runs the garage. It shows one preview from mVehicles at a time, cycles through them, fills their
 * stat bars, and handles buying and equipping through PlayerPrefs. mVehicles, mVehicleName and
 * mVehiclePrice are parallel arrays indexed by currentIndex. Each vehicle's state is stored under
 * its object name plus PurchaseStatus or UsingStatus. The equipped index is written to
 * CurrentVehicle, which PlayerController reads to spawn the player's car.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicleSelectionManager : MonoBehaviour
{

    public static VehicleSelectionManager mInstance;

    public GameObject[] mVehicles;
    public string[] mVehicleName;
    public Text mVehicleNameObj;
    GameObject currentItem;
    int currentIndex;

    public GameObject mParent;
    public int[] mVehiclePrice;

    public GameObject InsufficientCoinsPopup;
    public Text BuyText;

    public GameObject BuyButton;
    public GameObject UseButton;
    public GameObject UsedButton;

    public Image vSpeed;
    public Image vAccelaration;
    public Image vAttack;
    public Image vHealth;

    public Text vSpeedValue;
    public Text vAccelarationValue;
    public Text vAttackValue;
    public Text vHealthValue;

    public float MaxSpeed;
    public float MaxAccelaration;
    public float MaxAttack;
    public float MaxHealth;

    void Awake()
    {
        mInstance = this;

    }
    // Use this for initialization
    void Start()
    {
        // Vehicle 0 is always owned. It is marked in use when no other vehicle has been chosen,
        // since a missing CurrentVehicle reads as 0.
        PlayerPrefs.SetString(mVehicles[0].name + "PurchaseStatus", "YES");
        if (PlayerPrefs.GetInt("CurrentVehicle", 0) == 0)
        {
            PlayerPrefs.SetString(mVehicles[0].name + "UsingStatus", "YES");
        }

        // currentIndex starts at 0, so the first preview is vehicle 0.
        InstantiateVehicle(currentIndex);
    }

    public void UnlockAllVehicles()
    {
        for (int i = 0; i < mVehicles.Length; i++)
        {
            PlayerPrefs.SetString(mVehicles[i].name + "PurchaseStatus", "YES");
        }
    }

    public void NextVehicle()
    {
        // The old preview is destroyed before the index moves, so only one exists at a time.
        Destroy(currentItem);
        currentIndex++;
        // Wraps around: with 16 vehicles, moving next from 15 goes to 0.
        if (currentIndex >= mVehicles.Length)
        {
            currentIndex = 0;
        }
        InstantiateVehicle(currentIndex);
    }
    public void PreviousVehicle()
    {
        Destroy(currentItem);
        currentIndex--;
        if (currentIndex < 0)
        {
            // Moving back from 0 wraps to the last index, for example 15 with 16 vehicles.
            currentIndex = mVehicles.Length - 1;
        }
        InstantiateVehicle(currentIndex);
    }

    void InstantiateVehicle(int target)
    {
        // The name uses currentIndex rather than target; both callers pass currentIndex.
        mVehicleNameObj.text = mVehicleName[currentIndex];
        if (mParent)
        {
            currentItem = Instantiate(mVehicles[target], mVehicles[target].transform.localPosition, mParent.transform.localRotation);
            // Parenting and then zeroing the local position places the preview at mParent's
            // origin, whatever the prefab's own position.
            currentItem.transform.parent = mParent.transform;
            currentItem.transform.localPosition = Vector3.zero;
        }
        else
        {
            currentItem = Instantiate(mVehicles[target], mVehicles[target].transform.localPosition, mVehicles[target].transform.localRotation);
        }

        CheckItemPurchasesStatus();
		CalculateVehicleSpecification();
    }
	void CalculateVehicleSpecification(){

		// Each case gives speed, acceleration, attack and health as fractions from 0 to 1. Indices
		// above 15 leave the bars as the previous vehicle set them.
		switch (currentIndex){
			case 0:
			SetVehicleSpecifications(.25f,.30f,.20f,.30f);
			break;
			case 1:
			SetVehicleSpecifications(.30f,.30f,.20f,.30f);
			break;
			case 2:
			SetVehicleSpecifications(.35f,.40f,.20f,.30f);
			break;
			case 3:
			SetVehicleSpecifications(.40f,.40f,.40f,.40f);
			break;
			case 4:
			SetVehicleSpecifications(.45f,.50f,.40f,.40f);
			break;
			case 5:
			SetVehicleSpecifications(.50f,.50f,.40f,.40f);
			break;
			case 6:
			SetVehicleSpecifications(.55f,.60f,.60f,.50f);
			break;
			case 7:
			SetVehicleSpecifications(.60f,.60f,.60f,.50f);
			break;
			case 8:
			SetVehicleSpecifications(.65f,.70f,.60f,.60f);
			break;
			case 9:
			SetVehicleSpecifications(.70f,.70f,.60f,.60f);
			break;
			case 10:
			SetVehicleSpecifications(.75f,.80f,.70f,.60f);
			break;
			case 11:
			SetVehicleSpecifications(.80f,.80f,.90f,.90f);
			break;
			case 12:
			SetVehicleSpecifications(.85f,.90f,.90f,.90f);
			break;
			case 13:
			SetVehicleSpecifications(.90f,.90f,.95f,.90f);
			break;
			case 14:
			SetVehicleSpecifications(.95f,1f,.95f,.90f);
			break;
			case 15:
			SetVehicleSpecifications(1f,1f,1f,.90f);
			break;

		}
	}
	void SetVehicleSpecifications(float mSpeed,float mAccelaration, float mAttack,float mHealth){
		vSpeed.GetComponent<Image>().fillAmount = mSpeed;
		// The label shows the maximum scaled by the fraction; with MaxSpeed 200 and 0.25, the bar
		// is a quarter full and reads 50.
		vSpeedValue.text = ""+(MaxSpeed*mSpeed);

		vAccelaration.GetComponent<Image>().fillAmount = mAccelaration;
		vAccelarationValue.text = ""+(MaxAccelaration*mAccelaration);

		vAttack.GetComponent<Image>().fillAmount = mAttack;
		vAttackValue.text = ""+(MaxAttack*mAttack);

		vHealth.GetComponent<Image>().fillAmount = mHealth;
		vHealthValue.text = ""+(MaxHealth*mHealth);
	}

    void CheckItemPurchasesStatus()
    {
        BuyText.text = "" + mVehiclePrice[currentIndex];
        string mStatus = PlayerPrefs.GetString(mVehicles[currentIndex].name + "PurchaseStatus", "NO");
        string mStatus2 = PlayerPrefs.GetString(mVehicles[currentIndex].name + "UsingStatus", "NO");

        // An unowned vehicle shows only Buy. An owned one shows Used if it is the equipped
        // vehicle, otherwise Use. A status other than YES or NO leaves the buttons unchanged.
        if (mStatus.Equals("NO"))
        {
            BuyButton.SetActive(true);
            UsedButton.SetActive(false);
            UseButton.SetActive(false);
        }
        else if (mStatus.Equals("YES"))
        {
            BuyButton.SetActive(false);
            if (mStatus2.Equals("YES"))
            {
                UsedButton.SetActive(true);
                UseButton.SetActive(false);
            }
            else
            {
                UsedButton.SetActive(false);
                UseButton.SetActive(true);
            }
        }
    }
    public void UseItem()
    {
        UsedButton.SetActive(true);
        UseButton.SetActive(false);

        // Clearing every flag first keeps at most one vehicle marked in use.
        for (int i = 0; i < mVehicles.Length; i++)
        {
            PlayerPrefs.SetString(mVehicles[i].name + "UsingStatus", "NO");
        }
        PlayerPrefs.SetString(mVehicles[currentIndex].name + "UsingStatus", "YES");
        PlayerPrefs.SetInt("CurrentVehicle", currentIndex);
    }

    public void PurchaseItem()
    {
        // Buying needs coins at least equal to the price; with 500 coins, a 500-coin vehicle
        // succeeds and leaves 0.
        if (GameData.GetTotalCoins() >= mVehiclePrice[currentIndex])
        {
            PurchaseSuccessful();
        }
        else
        {
            PurchaseFailed();
        }
    }
    void PurchaseSuccessful()
    {
        BuyButton.SetActive(false);
        // The new vehicle is equipped before the coins are taken and before it is marked owned.
        UseItem();
        GameData.SetTotalCoins(GameData.GetTotalCoins() - mVehiclePrice[currentIndex]);
        PlayerPrefs.SetString(mVehicles[currentIndex].name + "PurchaseStatus", "YES");

    }
    void PurchaseFailed()
    {
        // Only plays the popup's ScaleUp trigger; coins and ownership stay as they were.
        InsufficientCoinsPopup.GetComponent<Animator>().SetTrigger("ScaleUp");
      
    }

}
