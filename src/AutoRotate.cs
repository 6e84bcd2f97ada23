/*
 * Spins the object every frame at xSpeed, ySpeed and zSpeed degrees per second about each axis. A
 * one-finger swipe resets the spin about Y: the swipe length sets the speed and the swipe
 * direction sets its sign.
 */
using UnityEngine;


public class AutoRotate : MonoBehaviour
{
    public float xSpeed;
    public float ySpeed;
    public float zSpeed;
	public Rigidbody mRigidbody;

	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;


	void Start ()
    {
	}

    public void ResetRotation()
    {
        // Fixed pose with no tilt and -50 degrees about Y.
        transform.localEulerAngles =new Vector3(0,-50f,0);
    }

	// Update is called once per frame
	void Update () {

		transform.Rotate(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, zSpeed * Time.deltaTime);
		Swipe();
	} 
	void Swipe(){
		if(Input.touches.Length > 0){
		Touch t = Input.GetTouch(0);
			if(t.phase == TouchPhase.Began){
				firstPressPos = new Vector2(t.position.x, t.position.y);
					
			}
			if(t.phase == TouchPhase.Ended){
				secondPressPos = new Vector2(t.position.x, t.position.y);
				currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				
				// Speed comes from the swipe length in pixels, so it is never negative at this
				// point; a 300-pixel swipe gives 300 / 7.5 = 40 degrees per second.
				ySpeed  = currentSwipe.magnitude / 7.5f;
				// After normalizing, a component under 0.5 in size marks a mostly straight swipe.
				// Up and down swipes only log, and diagonal swipes keep the positive speed.
				currentSwipe.Normalize();
				
				// Swipe up
				if(currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f){
				Debug.Log("up swipe");
				}
				
				// Swipe down
				if(currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f){

				Debug.Log("down swipe");
				}
				
				// Swipe left
				if(currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f){

				Debug.Log("left swipe");
				// A left swipe flips the spin to negative.
				ySpeed=-ySpeed;
				
				}
				
				// Swipe right
				if(currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f){
					// Speed is already non-negative here, so a right swipe keeps a positive spin.
					if(ySpeed <= 0){
						ySpeed=-ySpeed;
					}
				}


		}
		}
	}


}
