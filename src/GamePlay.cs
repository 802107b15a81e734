using UnityEngine;

/// <summary>
/// The GamePlay level's view switch: the aim button swaps the archer camera and its movement stick
/// for the aim camera and its look stick, and back.
/// </summary>
public class GamePlay : MonoBehaviour {

	public static bool viewChek;
	public static bool ArcherCameraSwitch;
	public Camera ArcherCamera;
	public Camera AimCamera;
	public GameObject JoyStick1;
	public GameObject JoyStick2;
	public GameObject AimButton;

	void Start () {
		ArcherCameraSwitch = true;
		viewChek = false;
		AimButton.GetComponent<DialogButton>().TouchDown_Click_Event += AimButtonAction;
	}

	void AimButtonAction (GameObject obj) {
		ArcherCameraSwitch = !ArcherCameraSwitch;
		ArcherCamera.enabled = ArcherCameraSwitch;
		AimCamera.enabled = !ArcherCameraSwitch;
		JoyStick1.SetActive(ArcherCameraSwitch);
		JoyStick2.SetActive(!ArcherCameraSwitch);
	}
}
