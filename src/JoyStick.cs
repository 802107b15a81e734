using UnityEngine;

public class JoyStick : MonoBehaviour {

	public bool joystickEnabled = true;

	// A hidden or locked stick gives no input, so only the stick on screen steers.
	public Vector2 GetPosition () {
		if (!gameObject.activeInHierarchy || !joystickEnabled) {
			return Vector2.zero;
		}
		return new Vector2(Mathf.Clamp(Input.GetAxis("Horizontal"), -1f, 1f), Mathf.Clamp(Input.GetAxis("Vertical"), -1f, 1f));
	}
}
