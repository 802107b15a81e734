/*
 * At start, places the player on the child whose index equals the saved Level; child order sets
 * each level's spot, and an unset Level gives child 0.
 */
using UnityEngine;

public class PlayerPositionController : MonoBehaviour {

	public Transform[] playerPositions;

	public GameObject player;
	// Use this for initialization
	void Start () {
		Debug.Log("player position by Level is :"+PlayerPrefs.GetInt("Level"));
		playerPositions = new Transform[transform.childCount];	
		for(int i=0;i<transform.childCount;i++){
			playerPositions[i] = transform.GetChild(i);
		}
		player.transform.position = playerPositions[PlayerPrefs.GetInt("Level")].position;
	}
	

}
