using UnityEngine;
using UnityEngine.UI;

public class SetBestTime : MonoBehaviour {//This script sets the records

	public Text BestTimerText;

	public void Set(string mTimer){

		// The heading is drawn smaller than the record using rich-text size.
		BestTimerText.text = "<size=13>Best Record</size>\n"+mTimer;
	}

}
