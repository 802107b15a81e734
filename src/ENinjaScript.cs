/*
 * Runs one enemy ninja by polling each frame. When the player is within 12 units, it swings a
 * random sword move at under 2 units. While the player is the archer in aim view, it faces them
 * and throws shurikens on a timed loop instead. Coroutines reset the flags that pace swings,
 * sounds and throws. A "bow" hit kills the enemy at once, while "Ninja" hits shrink a health bar
 * until a kill slows time, saves the score and shows a popup.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// An enemy fighter that swings when the player is close, throws shurikens from up to 12 units away
/// in the aim view, and dies from arrows or melee.
/// </summary>
public class ENinjaScript : MonoBehaviour {

	public GameObject ESpawnerPoint;
	public GameObject EShuriken;
	public GameObject PlayerNinja;
	public GameObject[] Enemyweapons;
	public GameObject[] Playerweapons;
	public GameObject playerHit;
	public GameObject enemyHit;
	public GameObject EnemyHealth;
	public GameObject PlayerHealth;
	public GameObject NinjaArea;
	public GameObject Blood;
	public GameObject scoreObject ;
	public TextMesh scoretext;
	public GameObject cameraRotation;
	public GameObject areaColl;
	/// <summary>
	/// A bit mask, not a layer index: 1 shifted by the index of NinjaLayer, as OverlapSphere
	/// expects.
	/// </summary>
	int enemyLayer;
	bool animWait = true;
	bool soundWait = true;
	/// <summary>
	/// Static, so this one value pauses the melee swings of every enemy at once.
	/// </summary>
	public static bool pausCheck = false;
	int score = 15;
	/// <summary>
	/// S_1H_360_Jump_swing appears twice, so Random.Range picks it 2 times in 16, while each other
	/// move gets 1 in 16.
	/// </summary>
	string[] AnimationNames = new string[]{"S_1H_5X_Combo",
		"S_1H_360_Jump_swing",
			"S_1H_sword_parry_low_front",
			"S_1H_sword_swing_high_straight_down",
			"S_1H_sword_swing_right",
			"S_1H_sword_thrust",
			"S_2W_L_parry_mid_front",
			"S_2W_L_swing_right",
			"S_2W_R_parry_front",
			"S_2W_R_swing_left",
			"S_2W_R_swing_right",
		"S_2W_scissors_bow",
			"S_2W_Smash Frenzy_on_place",
			"S_2W_windmill_bow_01",
		"S_arm_kick_right",
		"S_1H_360_Jump_swing"};
	public static bool cameraTurned =false;
	public AudioSource audioScorceGmObj;       // AudioSource object
	public AudioClip [] ninClip;        // AudioClip object
	public AudioClip NinjaShurkinSound;        // AudioClip object
	public AudioClip NinjaDeathSound;        // AudioClip object
	bool shukrinChk ;

	// Use this for initialization
	void Start () {
		enemyLayer = 1 << LayerMask.NameToLayer("NinjaLayer");
		cameraTurned = false;
		shukrinChk = true;

		foreach(GameObject item in Enemyweapons){

			item.GetComponent<MeshCollider>().enabled = false;
		
		}

	}
	
	// Update is called once per frame
	void Update () {

		// The sphere is centred on the player, so finding this enemy's own collider in it means
		// the enemy is within 12 units; other enemies' colliders are skipped.
		Collider[] hitColliders = Physics.OverlapSphere(PlayerNinja.transform.position,12 ,enemyLayer);
		if( hitColliders.Length > 0){
			for(int i=0;i<hitColliders.Length;i++){
				if(hitColliders[i].gameObject != gameObject) continue;
				float dist = Vector3.Distance(hitColliders[i].gameObject.transform.position,PlayerNinja.transform.position);	
				if(dist<2 && PlayerNinja.tag != "Untagged"  && gameObject.tag != "Untagged" && !pausCheck){
					
					int sampler =UnityEngine.Random.Range(0,AnimationNames.Length);
					if(animWait){
						gameObject.animation.CrossFade(AnimationNames[sampler]);
						animWait =false;
						StartCoroutine(animDelay());
					}
				}

				// Only colliders within 12 units reach this loop, so the 30 bound never narrows it
				// further.
				if(dist<30 && PlayerNinja.name == "archer_LOD1" && GamePlay.viewChek){
					gameObject.transform.LookAt(PlayerNinja.transform);
					gameObject.animation.Play("S_2W_R_swing_right");
					gameObject.animation["S_2W_R_swing_right"].speed = 0.8f;

					if(shukrinChk){
						StartCoroutine(shukringenertate());
					}
				}


			}
		}



	}
	/// <summary>
	/// Plays one random voice clip for the swing and reopens both gates after 1 s, so swings and
	/// sounds stay at one per second.
	/// </summary>
	IEnumerator animDelay(){
		if(soundWait){
			audioScorceGmObj.PlayOneShot(ninClip[UnityEngine.Random.Range(0,ninClip.Length)]);
			soundWait = false;
		}
		yield return new WaitForSeconds(1.0f);
		animWait = true;
		soundWait = true;
	}
	/// <summary>
	/// Clears shukrinChk so Update starts no second cycle, then plays the throw sound and waits 0.5
	/// s. shukringenertate2 then spawns a shuriken that lives 0.5 s and reopens the gate 1 s later,
	/// giving at most one throw per 1.5 s.
	/// </summary>
	IEnumerator shukringenertate(){
		shukrinChk = false;
		GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(NinjaShurkinSound);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(shukringenertate2());
	}
	IEnumerator shukringenertate2(){
		GameObject Cloner = (GameObject)Instantiate(EShuriken,ESpawnerPoint.transform.position,ESpawnerPoint.transform.rotation);
		Destroy(Cloner,0.5f);
		yield return new WaitForSeconds(1.0f);
		shukrinChk = true;
	}
	void OnCollisionEnter(Collision other){
		Debug.Log("Lornenex technology :"+other.collider.tag);	
		// An arrow kill is immediate and disables this script, so Update stops swinging and
		// throwing.
		if(other.collider.tag == "bow"){
			gameObject.tag ="Untagged";
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.animation.Stop();
			gameObject.animation.Play("S_Die_fall_backward");
			NewObjeciveScript.totalNinjaCount+=1;
			gameObject.GetComponent<ENinjaScript>().enabled = false ;
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(NinjaDeathSound);
			Debug.Log("Zii Bow shin");
		}

		if(other.collider.tag == "Ninja"){
				// Each contact while the player animates trims the bar by 2×deltaTime. With a 0.02
				// s step that is 0.04, so a bar of width 1 lasts about 25 hits.
				if(EnemyHealth.transform.localScale.x >= 0.01f && PlayerNinja.animation.isPlaying ){
					EnemyHealth.transform.localScale = new Vector3(EnemyHealth.transform.localScale.x- 2*Time.deltaTime,EnemyHealth.transform.localScale.y,EnemyHealth.transform.localScale.z);
					GameObject Cloner = Instantiate(Blood, gameObject.transform.position, gameObject.transform.rotation)as GameObject;
					Destroy(Cloner, 0.3f);
				}
			// The tag check keeps a dead enemy from being counted or scored twice.
			if(EnemyHealth.transform.localScale.x <= 0.01f && gameObject.tag != "Untagged"){
					foreach	(GameObject item in Enemyweapons){
						item.GetComponent<MeshCollider>().enabled = false;
					}
					// Slow motion at one fifth speed. desObj's 2 s wait runs on scaled time, so
					// normal speed returns after about 10 real seconds.
					Time.timeScale = 0.2f;
					gameObject.animation.Play("S_Die_fall_backward");
					PlayerNinja.animation.Play("S_Bowing");
					gameObject.tag = "Untagged";
					gameObject.GetComponent<BoxCollider>().enabled = false;
					NewObjeciveScript.totalNinjaCount+=1;
					DisplayTextOnCollision();
					// The saved score adds the score that the popup shows.
					PlayerPrefs.SetInt ("scoreValue",PlayerPrefs.GetInt ("scoreValue") + score);
					scoretext.text = (PlayerPrefs.GetInt ("scoreValue")).ToString ();
					PlayerPrefs.Save();
					gameObject.transform.GetChild(0).gameObject.SetActive(false);
					StartCoroutine(desObj());
			}
		}
	}
	IEnumerator desObj(){
		yield return new WaitForSeconds (2.0f);
		Time.timeScale = 1f;
			// cameraTurned is static, so only the first melee kill among all enemies turns the
			// camera, until a Start sets it back.
			if(!cameraTurned){
			cameraRotation.transform.Rotate( new Vector3(0,-290,0));
			cameraTurned = true;
			}		
	}
	/// <summary>
	/// Clones the score template at its own spot and shows the score. The clone grows to 0.4 and
	/// drifts 1 up and 0.1 to 0.9 right while fading. It is destroyed after 2 s of scaled time.
	/// </summary>
	void DisplayTextOnCollision(){

		GameObject temp;
		temp =Instantiate(scoreObject,scoreObject.transform.position,scoreObject.transform.rotation)as GameObject;
		temp.renderer.enabled = true;
		TextMesh text = temp.GetComponent<TextMesh>();
		text.text=score.ToString();
		
		iTween.ScaleTo(temp, iTween.Hash(
			"x",0.4f,
			"y",0.4f,
			"time",0.3f,
			"easetype", iTween.EaseType.easeOutBack
			));
		iTween.MoveTo(temp,iTween.Hash(
			"x",temp.transform.position.x + (UnityEngine.Random.Range(1f,9f)/10f ) ,
			"y",temp.transform.position.y +1,
			"time",1f,
			"easetype", iTween.EaseType.easeOutBack
			));
		iTween.FadeTo(temp,iTween.Hash("alpha",0,"time",1f));
		
		Destroy(temp, 2);		
	}
}
