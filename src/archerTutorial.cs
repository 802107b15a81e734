/*
 * Walks the player through a fixed tutorial chain: a joystick press starts an 8 s waypoint run,
 * then the aim button switches to the archer camera, then the bow button fires one arrow. Each
 * step starts from a button event and ends by turning that button's collider off and enabling the
 * next. After the shot, the hidden game objects return and the objective screen replaces the
 * tutorial.
 */
using UnityEngine;
using System.Collections;

public class archerTutorial : MonoBehaviour {
	public GameObject[] disableObjects;
	public GameObject tutorialObject;
	public GameObject AimPOint;
	public GameObject tutorialArrow;
	public GameObject SpawnerPoint;
	public GameObject	helpBtn;
	public GameObject	AimBtn;
	public GameObject	BowBtn;
	public GameObject	BowBtn1;
	public GameObject	jumpBtn;
	public GameObject JoystickTouchBtn;
	public GameObject ObjectiveScreen;

	public TextMesh joystickText;
	public TextMesh AimButtonText;
	public TextMesh	BowText;
	
	public Camera mainCamera;
	public Camera ArcherCamera;

	// Use this for initialization
	void Start () {
		// Hides the regular game objects until tutorialRoutine6 brings them back.
		foreach(GameObject item in disableObjects){
			item.SetActive(false);
		}
		helpBtn.GetComponent<BoxCollider>().enabled = false;
		AimBtn.GetComponent<BoxCollider>().enabled = false;
		jumpBtn.GetComponent<BoxCollider>().enabled = false;
		// The three handlers map joystick, aim and bow presses to the steps in order; aim stays
		// unclickable until tutorialRoutine3 enables its collider.
		JoystickTouchBtn.GetComponent<DialogButton>().TouchDown_Click_Event += HandleTouchDown_Click_Event;
		AimBtn.GetComponent<DialogButton>().TouchDown_Click_Event += HandleTouchDown_Click_Event1;
		BowBtn.GetComponent<DialogButton>().TouchDown_Click_Event += HandleTouchDown_Click_Event2;
		StartCoroutine(tutorialRoutine1());
	}
	
	// Update is called once per frame
	void Update () {
	}
	void HandleTouchDown_Click_Event (GameObject obj)
	{
		gameObject.animation["run"].wrapMode = WrapMode.Loop;
		gameObject.animation.Play("run");
		joystickText.text = " ";
		// Way_Points stays enabled only for the 8 s that tutorialRoutine2 waits.
		gameObject.GetComponent<Way_Points>().enabled = true;
		JoystickTouchBtn.GetComponent<BoxCollider>().enabled = false;
		StartCoroutine(tutorialRoutine2());
		
		
	}
	void HandleTouchDown_Click_Event1 (GameObject obj)
	{
		StartCoroutine(tutorialRoutine4());
	}
	void HandleTouchDown_Click_Event2 (GameObject obj)
	{
		StartCoroutine(tutorialRoutine5());
		BowBtn.GetComponent<BoxCollider>().enabled = false;
	}
	IEnumerator tutorialRoutine1(){
		gameObject.animation.Play("idle");
			joystickText.text = "		Use JoyStick\nto move your Archer";
		yield return new WaitForSeconds(3.0f);
	}
	IEnumerator tutorialRoutine2(){
		yield return new WaitForSeconds(8.0f);
		StartCoroutine(tutorialRoutine3());
	}
	IEnumerator tutorialRoutine3(){
		gameObject.animation.Play("alert_idle");
		gameObject.GetComponent<Way_Points>().enabled = false;
		AimBtn.GetComponent<BoxCollider>().enabled = true;
		AimButtonText.text = "Use this button\nto change Aim view";
		yield return new WaitForSeconds(2);
	}
	IEnumerator tutorialRoutine4(){
		// Switches from the main to the archer camera and shows the aim point and bow button, the
		// state that tutorialRoutine5's shot follows.
		mainCamera.enabled = false;
		ArcherCamera.enabled = true;
		AimPOint.SetActive (true);
		BowBtn.SetActive (true);
		AimBtn.GetComponent<BoxCollider>().enabled = false;
		gameObject.animation.Play("attack_idle");
		yield return new WaitForSeconds(1.0f);
		BowBtn1.SetActive (false);
	}
	IEnumerator tutorialRoutine5(){
		gameObject.animation.Play("attack_shootreload");
		gameObject.animation["attack_shootreload"].wrapMode = WrapMode.Once;
		GameObject Cloner;
		// The tutorial arrow lives 0.9 s, ending just before the 1 s wait hands over to
		// tutorialRoutine6.
		Cloner = Instantiate(tutorialArrow, SpawnerPoint.transform.position,SpawnerPoint.transform.rotation)as GameObject;
		Destroy (Cloner,0.9f);
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(tutorialRoutine6());
	}
	IEnumerator tutorialRoutine6(){
		gameObject.animation.Play("alert_idle");
		yield return new WaitForSeconds(1.0f);
		foreach(GameObject items in disableObjects){
			items.SetActive(true);
		}
		tutorialObject.SetActive(false);
		ObjectiveScreen.SetActive(true);
	}
}
