/*
 * Makes the archer fire on its own: after idle it queues the shoot-reload clip, and from 0.5 s on
 * spawns a 2 s arrow once per that clip's length.
 */
using UnityEngine;
using System.Collections;

public class MmArcherAnimations : MonoBehaviour {

	public GameObject enemy;
	public GameObject Arrow;
	public GameObject SpawningPOint;

	// Use this for initialization
	void Start(){

		 gameObject.animation.PlayQueued("attack_idle1",QueueMode.PlayNow);
		gameObject.animation.PlayQueued("attack_forwardshootreload",QueueMode.CompleteOthers).speed = 1;
	
		StartCoroutine (Anims ());	}
	IEnumerator Anims1(){
		yield return new WaitForSeconds (gameObject.animation["attack_forwardshootreload"].length);
		GameObject Cloner;
			Cloner = Instantiate(Arrow, SpawningPOint.transform.position,SpawningPOint.transform.rotation)as GameObject;
			Destroy(Cloner,2.0f);
		// Restarts itself, so the loop never ends.
		StartCoroutine(Anims1());
				

	}
	IEnumerator Anims(){
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (Anims1());
	}
}
