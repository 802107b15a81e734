/*
 * Handles the player's triggers and collisions. A mapPlace trigger turns on the map camera and
 * records the pickup in PlayerPrefs. A sheild trigger starts a scripted shot: it stops the Gorrila
 * movement script, switches cameras, fires one bullet and hides the controls. Colliding with one
 * of six named enemies plays the kill animations and loads the Game Over scene after a short
 * delay. Static counters are reset in Start because static fields keep their values across scene
 * loads. AttackButtonChek, set by the shield sequence, keeps the attack button hidden from then
 * on. A score value picked by tag can be shown as floating text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
public class GorrilaCollisionScript : MonoBehaviour {

/// <summary>
/// Static, so it is shared by every instance and kept between scenes.
/// </summary>
public static int col_chek=0;
private GameObject lastHitObject;
private int AttackButtonChek=0;
/// <summary>
/// Set to 1 after the first shield bullet so later shield entries do not spawn another one until
/// Start resets it.
/// </summary>
public static int BuletChek=0;
public static int HomeEntranceChek=0;
public static event System.Action<GameObject> GoatCollisionWithObjectType_;
/// <summary>
/// Points shown by DisplayTextOnCollision; goatCollidedWithObjectType replaces it, and 15 is used
/// until then.
/// </summary>
private int score = 15;
public GameObject scoreObject;
public GameObject bullet;
public GameObject Blood;
public GameObject Player1;
public Camera cam1;
public Camera cam2;
public Camera AnimatedCam;
public GameObject healthBar;
public GameObject AttackButton;
public GameObject Blinking_Button;
public GameObject fightButton;
public GameObject hintBtn;
public AudioClip FireSound;
public AudioClip FoxDeathSound;
public AudioClip ApeDeathSound;
public AudioClip LionDeathSound;
public AudioClip NinjaAtackSound;
public AudioClip Gorrilla_DeathSound;
public GameObject Joystick_Obj;
public GameObject JumpBtn;
public GameObject PlayerHealth;
public GameObject mapCamera;
public GameObject objectiveDialog;

public GameObject[] EnemyNinja;
public TextMesh scoretext;
public TextMesh scoretext2;
public TextMesh Health_Increasing_Animals_text;
// Use this for initialization
void Start () {
// Clears both stored score keys at the start of each level; the display reads scoreValue straight
// after the reset, so it shows 0.
PlayerPrefs.SetInt("newscoreValue", 0);
					PlayerPrefs.Save ();
			// Restores normal time in case the previous scene left the game paused or slowed.
			Time.timeScale=1;
						PlayerPrefs.SetInt ("scoreValue", 0);
			scoretext2.text = PlayerPrefs.GetInt ("scoreValue").ToString ();
			PlayerPrefs.Save ();

            AttackButtonChek = 0;
            HomeEntranceChek = 0;
            BuletChek = 0;


	}

	IEnumerator Bullet_Creator()
	{
		// Waits 0.1 seconds, then finds the spawned bullet by its clone name and turns on the
		// camera on its first child, so the view follows the shot.
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("AS_Bullet(Clone)").transform.GetChild (0).gameObject.GetComponent<Camera> ().enabled = true;
	}
void OnTriggerEnter(Collider other)
{

if (other.collider.tag=="mapPlace") {
Debug.Log (" . . . map Created . . .");
mapCamera.SetActive (true);
// The object named mapPlace is deactivated, so this pickup cannot trigger again in this scene.
GameObject.Find ("mapPlace").SetActive(false);
PlayerPrefs.SetInt ("mapPlace", 1);
PlayerPrefs.Save ();
}

                if (other.collider.tag == "sheild")
                {
                    if (GameObject.Find("AimAttackButton") != null)
                    {
                        GameObject.Find("AimAttackButton").SetActive(false);
                    }
                    Time.timeScale = 1;
                    // The shooter (the trigger's parent) turns to face the player, and the player
                    // turns back toward it.
                    other.collider.gameObject.transform.parent.LookAt(this.gameObject.transform);
                    // Disabling the movement script stops joystick movement, jumping and the enemy
                    // scan while the sequence plays.
                    this.gameObject.GetComponentInParent<Gorrila>().enabled = false;
                    cam1.enabled = false;
                    cam2.enabled = true;
                    this.gameObject.transform.LookAt(other.transform.parent.transform);
                    // Requires an object tagged hunt in the scene, or this line throws.
                    GameObject.FindWithTag("hunt").transform.LookAt(this.gameObject.transform);
                    AttackButtonChek = 1;
                    if (BuletChek == 0)
                    {
                        // The bullet spawns at the first child of the trigger object, using that
                        // child's position and rotation.
                        GameObject.Instantiate(bullet, other.collider.gameObject.transform.GetChild(0).position, other.collider.gameObject.transform.GetChild(0).rotation);
                        StartCoroutine(Bullet_Creator());
                    }
                    BuletChek = 1;
                    // Needs an AudioSource on the main camera.
                    Camera.main.audio.PlayOneShot(FireSound);
                    JumpBtn.SetActive(false);
                    hintBtn.SetActive(false);
                    Joystick_Obj.SetActive(false);
                    if (GameObject.Find("PauseButton") != null)
                    {
                        GameObject.Find("PauseButton").SetActive(false);
                    }

                }
}
void OnTriggerStay(Collider other)
{
// Runs on every physics step while inside a slide trigger, so the climbing clip and cam2 are
// applied again each step.
if (other.collider.gameObject.tag == "slide") {
Debug.Log ("slider");	
this.gameObject.animation.Play("M_Climbing_abyss_idle");
cam1.enabled=false;
cam2.enabled=true;
		}
       
      
}
void OnTriggerExit(Collider other)
{
if (other.collider.gameObject.tag == "slide") {
Debug.Log ("slider exit");
cam1.enabled = true;
cam2.enabled = false;
}
}

	void OnCollisionEnter(Collision collision) {
		// Each of the six matching blocks stops the enemy's waypoints, makes the two face each
		// other, freezes player movement, plays the enemy's attack clip and the player's death
		// clip, then starts GameOver.
		if (collision.collider.tag == "Enemy" && collision.collider.name == "LION") {
		
            (collision.collider.gameObject.GetComponent<Way_Points>()).enabled = false;
            this.gameObject.transform.LookAt(collision.collider.gameObject.transform);
            collision.collider.gameObject.transform.LookAt(this.gameObject.transform);
            this.gameObject.GetComponentInParent<Gorrila>().enabled = false;
            collision.collider.animation.Play("bite");
            this.gameObject.animation.Play("death");
            StartCoroutine(GameOver());
        }
        if (collision.collider.tag == "Enemy" && collision.collider.name == "HIPPOPOTAMUS") {
            (collision.collider.gameObject.GetComponent<Way_Points>()).enabled = false;
            this.gameObject.transform.LookAt(collision.collider.gameObject.transform);
            collision.collider.gameObject.transform.LookAt(this.gameObject.transform);
            this.gameObject.GetComponentInParent<Gorrila>().enabled = false;
            collision.collider.animation.Play("bite");
            this.gameObject.animation.Play("death");
            StartCoroutine(GameOver());
        }
        if (collision.collider.tag == "Enemy" && collision.collider.name == "cheetahLP") {
            (collision.collider.gameObject.GetComponent<Way_Points>()).enabled = false;
            this.gameObject.transform.LookAt(collision.collider.gameObject.transform);
            collision.collider.gameObject.transform.LookAt(this.gameObject.transform);
            this.gameObject.GetComponentInParent<Gorrila>().enabled = false;
            collision.collider.animation.Play("Attack Left PAw");
            this.gameObject.animation.Play("death");
            StartCoroutine(GameOver());
        }
        if (collision.collider.tag == "Enemy" && collision.collider.name == "ELEPHANT") {
            (collision.collider.gameObject.GetComponent<Way_Points>()).enabled = false;
            this.gameObject.transform.LookAt(collision.collider.gameObject.transform);
            collision.collider.gameObject.transform.LookAt(this.gameObject.transform);
            this.gameObject.GetComponentInParent<Gorrila>().enabled = false;
            collision.collider.animation.Play("tuskAttackL");
            this.gameObject.animation.Play("death");
            StartCoroutine(GameOver());
        }
        if (collision.collider.tag == "Enemy" && collision.collider.name == "BEAR") {
            (collision.collider.gameObject.GetComponent<Way_Points>()).enabled = false;
            this.gameObject.transform.LookAt(collision.collider.gameObject.transform);
            collision.collider.gameObject.transform.LookAt(this.gameObject.transform);
            this.gameObject.GetComponentInParent<Gorrila>().enabled = false;
            collision.collider.animation.Play("4LegsClawsAttackR");
            this.gameObject.animation.Play("death");
            StartCoroutine(GameOver());
        }
        if (collision.collider.tag == "Enemy" && collision.collider.name == "Gorilla") {
            (collision.collider.gameObject.GetComponent<Way_Points>()).enabled = false;
            this.gameObject.transform.LookAt(collision.collider.gameObject.transform);
            collision.collider.gameObject.transform.LookAt(this.gameObject.transform);
            this.gameObject.GetComponentInParent<Gorrila>().enabled = false;
            collision.collider.animation.Play("Attack Boxing");
            this.gameObject.animation.Play("death");
            StartCoroutine(GameOver());
        }



	
		// Remembers the most recent object the player touched.
		if (collision.collider.gameObject != lastHitObject) {
			lastHitObject = collision.collider.gameObject;
		
		}

}
IEnumerator GameOver()
{
// The death sound starts first, and the scene change waits 1.5 seconds so it can be heard.
Camera.main.audio.PlayOneShot(Gorrilla_DeathSound);
yield return new WaitForSeconds(1.5f);
// Stores the game-over marker in PlayerPrefs before the Game Over scene loads.
PlayerPrefs.SetString("GameOver","over");
PlayerPrefs.Save();
Application.LoadLevel("Game Over");
}
    void OnCollisionExit(Collision collision)
    {
        // Hides the attack button whenever contact ends, unless the shield sequence has already
        // started.
        if (AttackButtonChek != 1)
        {
            AttackButton.SetActive(false);
        }
    }



	void DisplayTextOnCollision() {

		// Spawns a copy of scoreObject at the template's place to show the current score.
		GameObject score1 = (GameObject)GameObject.Instantiate (scoreObject, scoreObject.transform.position, scoreObject.transform.rotation);


		
		score1.renderer.enabled = true;
		TextMesh txt = score1.GetComponent<TextMesh>();
		txt.text = this.score.ToString();
		iTween.ScaleTo (score1, iTween.Hash (
			"x",0.4f, 
			"y", 0.4f, 
			"time", 0.3f,
			"easetype", iTween.EaseType.easeOutBack));
		
		// The text drifts 0.1 to 0.9 units to the right (Random.Range(1, 9) / 10) and 1 unit up
		// over one second.
		iTween.MoveTo (score1, iTween.Hash (
			"x", score1.transform.position.x + (UnityEngine.Random.Range (1f, 9f)/10.0f),
			"y", score1.transform.position.y + 1f, 
			"time", 1.0f,
			"easetype", iTween.EaseType.easeOutBack));
	
		iTween.FadeTo (score1, iTween.Hash (
			"alpha", 0,
			"time", 1f));
		
		// Destroyed after 2 seconds, once the one-second fade has finished.
		Destroy (score1, 2.0f);
	}
		
	public void goatCollidedWithObjectType(string tag) {
		// Tags are matched exactly and are case-sensitive; for example "hipo" sets 35, and any tag
		// not listed keeps the previous score.
		switch (tag) {
		case "zebra":
			this.score = 10;
			break;
		case "lion":
			this.score = 20;
			break;
		case "elephent":
			this.score = 25;
			break;
		case "uncatagory":
			this.score = 30;
			break;
		case "hipo":
			this.score = 35;
			break;
		case "deer":
			this.score = 10;
			break;
		case "panther":
			this.score = 15;
			break;
		case "beer":
			this.score = 20;
			break;
		case "Ninja_Parent":
			this.score = 15;
			break;
		case "wolf":
			this.score = 15;
			break;
		case "hunter_parent":
			this.score = 15;
			break;
		case "gorila":
			this.score = 15;
			break;
		case "fox":
			this.score = 15;
			break;
		}
	}
	IEnumerator Collision_Cam_Delay()
	{
		// Two seconds later the normal camera, the player's rotation, the movement script and the
		// jump button are restored.
		yield return new WaitForSeconds(2);
		cam1.enabled=true;
		cam2.enabled=false;
		this.gameObject.transform.localRotation=Quaternion.Euler(0,0,0);		
		this.gameObject.GetComponentInParent<Gorrila>().enabled=true;
		GameObject.Find("JumpButton").GetComponent<DialogButton>().enabled=true;
		// The hint button comes back only when the stored Level value is not 0.
		if(PlayerPrefs.GetInt ("Level")!=0)
		hintBtn.SetActive (true);
	}
	// Update is called once per frame
	void Update () {
	// Refreshes the score text from PlayerPrefs every frame, so changes made by other scripts
	// appear at once.
	scoretext2.text= PlayerPrefs.GetInt("scoreValue").ToString();
        if (AttackButtonChek == 1)
        {
            AttackButton.SetActive(false);
        }
	}

}
