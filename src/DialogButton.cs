using UnityEngine;

/// <summary>
/// A touch button; the engine only sends the touch while the button and its collider are enabled.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event System.Action<GameObject> TouchDown_Click_Event;

	void OnMouseDown () {
		if (TouchDown_Click_Event != null) {
			TouchDown_Click_Event(gameObject);
		}
	}
}
