using UnityEngine;

public class spawner : MonoBehaviour {
	public GameObject  Arrow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each A press fires one arrow from this object's pose; it is destroyed after half a
		// second whether or not it hit anything.
		if (Input.GetKeyDown (KeyCode.A)) {
			GameObject arrow=Instantiate(Arrow,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
			Destroy(arrow,.5f);
		}
	}
}
