using UnityEngine;

public class SetStars : MonoBehaviour {//This script shows a level's stars

	public GameObject[] mStars;

	/// <summary>
	/// Shows the first count stars and hides the rest; a count of 0 hides them all.
	/// </summary>
	public void SetStarCount(int count){

		for (int i = 0; i < mStars.Length; i++)
			mStars[i].SetActive(i < count);
	}

}
