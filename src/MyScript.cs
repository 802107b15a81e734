using UnityEngine;

public class MyScript : MonoBehaviour {

	public int MyValue;
	public string pass;

	// Update is called once per frame
	void Update () {
		// Any value set in the Inspector or by code is forced into the range 1 to 10 on the next
		// frame.
		MyValue = Mathf.Clamp(MyValue, 1, 10);
	}
}
