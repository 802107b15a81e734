/*
 * Drives an arrow that gets one forward push when it spawns and reacts when it strikes an object
 * tagged Enemy, hunt or ENinjabody. The struck object's exact name selects a branch. Each branch
 * spawns brief blood and plays hit or death animations. On a kill it also stops the target's
 * Way_Points movement, retags it, raises a static counter on NewObjeciveScript, and adds 15 to the
 * PlayerPrefs score shown on ScoreText99. A Hunter hit either ends the tutorial through RunGame or
 * counts a soldier kill.
 */
using UnityEngine;
using System.Collections;

public class arrowScript : MonoBehaviour {
	
/// <summary>
/// Death clips, one per target kind, each played once through the AudioSource on the object named
/// archer_LOD1 when that target dies.
/// </summary>
public AudioClip LionDeathSound;
public AudioClip FoxDeathSound;
public AudioClip ApeDeathSound;
public AudioClip HunterDeathSound;
public AudioClip CheetahDeathSound;
public AudioClip ElephentDeathSound;
public AudioClip DeerDeathSound;
public AudioClip WolfDeathSound;
public AudioClip HipoDeathSound;
public AudioClip BearDeathSound;
public AudioClip ZebraDeathSound;
	public GameObject Blood;
	/// <summary>
	/// The launch vector is transform.forward times this value, so 20 gives a force of length 20
	/// along the arrow's facing.
	/// </summary>
	public float force = 1f;

	private GameObject lastHitObject;

	void  Start  (){
		// The force is applied only once, so the arrow needs a Rigidbody, and this script adds no
		// further force afterwards.
		gameObject.rigidbody.AddForce(transform.forward * force);
	}

	/// <summary>
	/// Killed animals are retagged Untagged, so a later arrow striking a corpse fails the tag test
	/// below and scores nothing. The Hunter is handled by disabling its colliders instead.
	/// </summary>
	void  OnCollisionEnter  ( Collision other  ){
		if(other.gameObject.collider.tag=="Enemy" || other.gameObject.collider.tag=="hunt" || other.gameObject.collider.tag=="ENinjabody"){
			if (other.collider.gameObject!=lastHitObject) {
				lastHitObject=other.collider.gameObject;

			}
			// Logs the stored score as it stands before this hit changes it.
			Debug.Log("Gorilaaa :: " + PlayerPrefs.GetInt("newscoreValue"));

		// Names are matched exactly and case-sensitively, so a target whose name differs, such as
		// a spawned copy with a suffix, passes the tag test but triggers no branch.
		if(other.collider.gameObject.name.Equals("LION")){
				
				// Blood spawns at the arrow's own position rather than the contact point, and
				// lasts 0.2 seconds.
				GameObject Blod=Instantiate(Blood,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				Destroy(Blod,0.2f);
				

				// The hit reaction plays on every hit; on a killing hit it is stopped below and
				// replaced by the death clip.
				other.collider.gameObject.animation.Play("getHit");
				other.collider.gameObject.animation["getHit"].wrapMode=WrapMode.Once;
				other.collider.gameObject.animation["getHit"].wrapMode=WrapMode.Once;

				// HitCount is only read here. A value of 0 or below makes this hit a kill, while a
				// positive value leaves just the hit reaction. The lion must carry
				// AnimalBowHitCount and Way_Points components.
				if(other.collider.gameObject.GetComponent<AnimalBowHitCount>().HitCount<=0){										
					GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(LionDeathSound);
					// Disabling Way_Points keeps the waypoint script from running on the dead
					// animal.
					other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
					other.collider.gameObject.animation.Stop();
			
					other.collider.gameObject.animation.Play("death");
					// Speed 0.5 plays the death clip at half rate, so a two-second clip lasts four
					// seconds.
					other.collider.gameObject.animation["death"].speed=.5f;
					
					Camera.main.audio.PlayOneShot(LionDeathSound);


					other.collider.gameObject.tag="Untagged";
					NewObjeciveScript.totalLionCount+=1;
					
					
					
					// The stored score defaults to 0 when the key is missing, so an empty store
					// becomes 15 and a stored 30 becomes 45. Save writes it to disk at once.
					PlayerPrefs.SetInt("newscoreValue",PlayerPrefs.GetInt("newscoreValue",0)+15);
					PlayerPrefs.Save();
					// Refreshes the display from the stored value, so the scene needs an object
					// named ScoreText99 with a TextMesh.
					GameObject.Find("ScoreText99").GetComponent<TextMesh>().text=PlayerPrefs.GetInt("newscoreValue").ToString();
				} 

			}
			// The cheetah follows the same hit-count rule as the lion, but uses the clips Hit
			// Right and Death, with no slowed death and no camera sound.
			if(other.collider.gameObject.name.Equals("cheetahLP")){
				
				GameObject Blod=Instantiate(Blood,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				Destroy(Blod,0.2f);
				
				other.collider.gameObject.animation.Play("Hit Right");
				other.collider.gameObject.animation["Hit Right"].wrapMode=WrapMode.Once;
				
				if(other.collider.gameObject.GetComponent<AnimalBowHitCount>().HitCount<=0){
					GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(CheetahDeathSound);					
					other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
					other.collider.gameObject.animation.Stop();	
					other.collider.gameObject.animation.Play("Death");
					
					other.collider.gameObject.tag="Untagged";
					
					NewObjeciveScript.totalCheetahCount+=1;

					
					PlayerPrefs.SetInt("newscoreValue",PlayerPrefs.GetInt("newscoreValue",0)+15);
					PlayerPrefs.Save();
					GameObject.Find("ScoreText99").GetComponent<TextMesh>().text=PlayerPrefs.GetInt("newscoreValue").ToString();
				}
			}

			if(other.collider.gameObject.name.Equals("ELEPHANT")){
				
				GameObject Blod=Instantiate(Blood,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				Destroy(Blod,0.2f);
				
				other.collider.gameObject.animation.Play("getHit");
				other.collider.gameObject.animation["getHit"].wrapMode=WrapMode.Once;
				
				if(other.collider.gameObject.GetComponent<AnimalBowHitCount>().HitCount<=0){
					GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(ElephentDeathSound);
					other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
					other.collider.gameObject.animation.Stop();	
					other.collider.gameObject.animation.Play("death");
					
					
					other.collider.gameObject.tag="Untagged";
					
					
					NewObjeciveScript.totalElephentCount+=1;
					
					PlayerPrefs.SetInt("newscoreValue",PlayerPrefs.GetInt("newscoreValue",0)+15);
					PlayerPrefs.Save();
					GameObject.Find("ScoreText99").GetComponent<TextMesh>().text=PlayerPrefs.GetInt("newscoreValue").ToString();
				}
			}
			if(other.collider.gameObject.name.Equals("HIPPOPOTAMUS")){
				
				GameObject Blod=Instantiate(Blood,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				Destroy(Blod,0.2f);
				
				other.collider.gameObject.animation.Play("getHit");
				other.collider.gameObject.animation["getHit"].wrapMode=WrapMode.Once;
				
				if(other.collider.gameObject.GetComponent<AnimalBowHitCount>().HitCount<=0){
					GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(HipoDeathSound);
					other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
					other.collider.gameObject.animation.Stop();	
					other.collider.gameObject.animation.Play("death");
					
					other.collider.gameObject.tag="Untagged";
					
					
					NewObjeciveScript.totalHippoCount+=1;
					PlayerPrefs.SetInt("newscoreValue",PlayerPrefs.GetInt("newscoreValue",0)+15);
					PlayerPrefs.Save();
					GameObject.Find("ScoreText99").GetComponent<TextMesh>().text=PlayerPrefs.GetInt("newscoreValue").ToString();
				}
			}
			// The bear uses its own clip names, 4LegsGetHit and 2LegsDeath, which must exist on
			// its Animation component.
			if(other.collider.gameObject.name.Equals("BEAR")){
				
				GameObject Blod=Instantiate(Blood,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				Destroy(Blod,0.2f);
				
				other.collider.gameObject.animation.Play("4LegsGetHit");
				other.collider.gameObject.animation["4LegsGetHit"].wrapMode=WrapMode.Once;
				
				if(other.collider.gameObject.GetComponent<AnimalBowHitCount>().HitCount<=0){
					GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(BearDeathSound);
					other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
					other.collider.gameObject.animation.Stop();	
					other.collider.gameObject.animation.Play("2LegsDeath");
					
					other.collider.gameObject.tag="Untagged";
					
					NewObjeciveScript.totalBearCount+=1;
					PlayerPrefs.SetInt("newscoreValue",PlayerPrefs.GetInt("newscoreValue",0)+15);
					PlayerPrefs.Save();
					GameObject.Find("ScoreText99").GetComponent<TextMesh>().text=PlayerPrefs.GetInt("newscoreValue").ToString();
					
				}
			}
			// The gorilla has no hit reaction: a hit with HitCount above 0 only spawns blood, and
			// a kill plays Death Back at half speed.
			if(other.collider.gameObject.name.Equals("Gorilla")){
				
				GameObject Blod=Instantiate(Blood,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				Destroy(Blod,0.2f);
				
				if(other.collider.gameObject.GetComponent<AnimalBowHitCount>().HitCount<=0){
					GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(ApeDeathSound);
					other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
					other.collider.gameObject.animation.Stop();	
					other.collider.gameObject.animation.Play("Death Back");
					other.collider.gameObject.animation["Death Back"].speed=.5f;
					
					other.collider.gameObject.tag="Untagged";
					
					
					NewObjeciveScript.totalApeCount+=1;
					
					PlayerPrefs.SetInt("newscoreValue",PlayerPrefs.GetInt("newscoreValue",0)+15);
					PlayerPrefs.Save();
					GameObject.Find("ScoreText99").GetComponent<TextMesh>().text=PlayerPrefs.GetInt("newscoreValue").ToString();
				}
			}

			// The fox, deer, zebra and wolf skip the HitCount check, so any matching hit on them
			// kills and scores 15.
			if(other.collider.gameObject.name.Equals("Fox")){
				
				GameObject Blod=Instantiate(Blood,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				Destroy(Blod,0.2f);
				
				GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(FoxDeathSound);
				other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
				other.collider.gameObject.animation.Stop();	
				other.collider.gameObject.animation.Play("death");
				
				other.collider.gameObject.tag="Untagged";
				
				NewObjeciveScript.totalFoxCount+=1;
				
				PlayerPrefs.SetInt("newscoreValue",PlayerPrefs.GetInt("newscoreValue",0)+15);
				PlayerPrefs.Save();
				GameObject.Find("ScoreText99").GetComponent<TextMesh>().text=PlayerPrefs.GetInt("newscoreValue").ToString();
			}
			if(other.collider.gameObject.name.Equals("Deer")){
				
				GameObject Blod=Instantiate(Blood,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				Destroy(Blod,0.2f);
				
				
				GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(DeerDeathSound);
				other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
				other.collider.gameObject.animation.Stop();	
				other.collider.gameObject.animation.Play("Death");
				
				other.collider.gameObject.tag="Untagged";
			
	
				NewObjeciveScript.totalDeerCount+=1;

				PlayerPrefs.SetInt("newscoreValue",PlayerPrefs.GetInt("newscoreValue",0)+15);
				PlayerPrefs.Save();
				GameObject.Find("ScoreText99").GetComponent<TextMesh>().text=PlayerPrefs.GetInt("newscoreValue").ToString();
			}
			if(other.collider.gameObject.name.Equals("ZEBRA")){
				
				GameObject Blod=Instantiate(Blood,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				Destroy(Blod,0.2f);
				
				
				GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(ZebraDeathSound);
				other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
				other.collider.gameObject.animation.Stop();	
				other.collider.gameObject.animation.Play("death");
				
				other.collider.gameObject.tag="Untagged";
				
				NewObjeciveScript.totalZebraCount+=1;

				PlayerPrefs.SetInt("newscoreValue",PlayerPrefs.GetInt("newscoreValue",0)+15);
				PlayerPrefs.Save();
				GameObject.Find("ScoreText99").GetComponent<TextMesh>().text=PlayerPrefs.GetInt("newscoreValue").ToString();
			}
			
			if(other.collider.gameObject.name.Equals("Wolf")){
				
				GameObject Blod=Instantiate(Blood,gameObject.transform.position,gameObject.transform.rotation) as GameObject;
				Destroy(Blod,0.2f);
				
				
				GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(WolfDeathSound);
				other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
				other.collider.gameObject.animation.Stop();	
				other.collider.gameObject.animation.Play("Death");
				
				
				other.collider.gameObject.tag="Untagged";
				
				
				NewObjeciveScript.totalWolfCount+=1;
				PlayerPrefs.SetInt("newscoreValue",PlayerPrefs.GetInt("newscoreValue",0)+15);
				PlayerPrefs.Save();
				GameObject.Find("ScoreText99").GetComponent<TextMesh>().text=PlayerPrefs.GetInt("newscoreValue").ToString();
			}
			
			// The tutorial flag is read with default 0, so until it is set to 1, a hunter hit
			// counts as the tutorial kill.
			if(other.collider.gameObject.name.Equals("Hunter")){


				if(PlayerPrefs.GetInt("tutorial")!=1)
				{
					Debug.Log("Hnter tutorial!!!!");
					// On the tutorial path only the death animation plays, with no sound, counter
					// or score, before RunGame finishes the tutorial.
					other.collider.gameObject.animation.Stop();
					other.collider.gameObject.animation.Play("Daying_on_belt");
					StartCoroutine(RunGame());
				}
				else
				{

				GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(HunterDeathSound);
				// The hunter is not retagged. Disabling its own BoxCollider and the one on its
				// third child stops further arrows from hitting it, and this requires the hunter
				// to have at least three children.
				other.collider.gameObject.transform.GetChild(2).GetComponent<BoxCollider>().enabled=false;
				other.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
				other.collider.gameObject.GetComponent<Way_Points>().enabled=false;
				Debug.Log("hunter is on Check");
				other.collider.gameObject.animation.Stop();
				other.collider.gameObject.animation.Play("Daying_on_belt");				

					// A hunter kill raises the soldier counter but adds nothing to the score.
					NewObjeciveScript.totalSoldierCount+=1;


				}
			}
		} 
		
	}
	/// <summary>
	/// After 0.2 seconds of game time, stores tutorial as 1 and saves before loading GamePlay, so
	/// hunters in the reloaded scene take the normal path.
	/// </summary>
	IEnumerator  RunGame  (){
		yield return new WaitForSeconds(0.2f);
		PlayerPrefs.SetInt("tutorial",1);
		PlayerPrefs.Save();
		Application.LoadLevel("GamePlay");
	}
}
