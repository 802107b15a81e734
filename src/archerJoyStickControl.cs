using UnityEngine;

public class archerJoyStickControl : MonoBehaviour {

	float yValue;
	JoyStick moveJoystickArcher;
	static bool UpMove;
	static bool DownMove;
	public GameObject moveJoystickObject2;
	// Use this for initialization
	void Start () {
		UpMove = true;
		DownMove = true;
		moveJoystickArcher = (moveJoystickObject2.GetComponent("JoyStick")as JoyStick);
	
	}
	
	// Update is called once per frame
	void Update () {
		// rotation.x here is the quaternion component, not degrees, taken with w not negative, as a
		// rotation and its negative are the same; 0.08 is about 9 degrees of pitch.
		float rotationX = transform.rotation.w < 0 ? -transform.rotation.x : transform.rotation.x;
		if(rotationX >= -0.08f && rotationX <= 0.08){
			UpMove = true;
			DownMove = true;
		}
		if(rotationX > 0.08f){
			DownMove = false;
			UpMove = true;
		}
		if(rotationX < -0.08f){
			DownMove = true;
			UpMove = false;
		}
		// Euler x wraps at 360, so these two clamps keep pitch between about -10 and +10 degrees.
		if(transform.localEulerAngles.x < 350f  && transform.localEulerAngles.x > 340f){
			transform.localEulerAngles = new Vector3(350f,transform.localEulerAngles.y,transform.localEulerAngles.z);
		}
		if(transform.localEulerAngles.x > 6  && transform.localEulerAngles.x < 10f){
			transform.localEulerAngles = new Vector3(6,transform.localEulerAngles.y,transform.localEulerAngles.z);
		}
		
		// When the stick is between 0.1 and -0.1 and not zero, yValue keeps its last value, and a
		// locked direction does the same.
		if(moveJoystickArcher.GetPosition().y  == 0  ){
			
			yValue = 0;
			
		}
		else if(moveJoystickArcher.GetPosition().y  > 0.1f &&UpMove){
			// Pushing the stick up pitches the view up with a negative x rotation of 8 degrees per
			// second; yaw turns 15 degrees per second at full sideways push.
			yValue = -8*Time.deltaTime;
		}else if(moveJoystickArcher.GetPosition().y  < -0.1f && DownMove){
			yValue = +8*Time.deltaTime;
		}
		transform.Rotate(yValue , moveJoystickArcher.GetPosition().x*15*Time.deltaTime , 0);
	}
}
