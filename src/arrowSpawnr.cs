/*
 * Pushes the object's Rigidbody once at start along forward, scaled by force.
 */
using UnityEngine;

public class arrowSpawnr : MonoBehaviour {

	
	public float force = 1f;
	
	void  Start  (){
		gameObject.rigidbody.AddForce(transform.forward * force);	
	}
}
