using UnityEngine;

public class EnemyNinjaShuriken : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// The shuriken moves 30 units per second along its own forward axis; ENinjaScript destroys
		// it after 0.5 s, so it travels about 15 units.
		gameObject.transform.Translate(Vector3.forward*30*Time.deltaTime); 
	}
}
