using UnityEngine;

public class LookAt : MonoBehaviour 
{

	GameObject target;

	// Update is called once per frame
	void Update () 
    {
        // The camera is fetched lazily because RCC_Camera.mInstance may not exist yet when this
        // object starts.
        if (target == null)
            target = RCC_Camera.mInstance.cam.gameObject;
        else
        {
            transform.LookAt(target.transform.position);
        }
	}
}
