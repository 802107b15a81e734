/*
 * Drives the player character each frame: joystick tilt sets the movement speed, the forward or
 * backward direction and the turning, while the jump button or Jump input pushes the body up and a
 * falling vertical velocity pulls it down again. The same Update scans enemy-layer colliders
 * within 15 units and sets each nearby animal's waypoint script and animation by distance band.
 * When nothing is in range, every Enemy-tagged object cached at Start is set to an idle animation.
 * A forward ray then sets the static aimPointOnTarget flag, which picks the red or green aim
 * sprite. Start must run before Update, because it caches the joystick, the controller, the jump
 * button, the layer mask and the enemy list.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]
public class Gorrila : MonoBehaviour
{
private JoyStick moveJoystick;
public GameObject moveJoystickObject;
public GameObject GorrilaObject;
public Sprite ArcherRedSprite;
public Sprite ArcherGreenSprite;
public SpriteRenderer AimPointSprite;
private CharacterController character;
private int enemyLayer;
private DialogButton jumpButton;
private float finalSpeed;
public float speed = 5.0f;
public float jumpSpeed = 1.0f;
/// <summary>
/// Only the y part is used: jumps set it, gravity lowers it every frame, and animation checks treat
/// y &lt;= 0 as being on the ground or falling.
/// </summary>
private Vector3 moveDirection = Vector3.zero;
private float distance;
/// <summary>
/// Static, so other scripts can read whether the forward aim ray is on an Enemy.
/// </summary>
public static bool aimPointOnTarget;
private GameObject[] List_of_Animals;
public Camera cam1;
public Camera cam2;
/// <summary>
/// Shared by both raycast methods; each call overwrites it.
/// </summary>
private RaycastHit hit;
void Start()
{
  aimPointOnTarget = false;
  this.moveJoystick = this.moveJoystickObject.GetComponent<JoyStick>();
  this.character = GetComponent<CharacterController>();
  this.jumpButton = GameObject.Find("JumpButton").GetComponent<DialogButton>();
  // The jump button raises an event handled by JumbButton_OnClick, so the on-screen button and the
  // Jump input produce the same jump.
  this.jumpButton.TouchDown_Click_Event += this.JumbButton_OnClick;
  // Turns the layer index into a bitmask for OverlapSphere; for example, layer index 9 gives 1 <<
  // 9 = 512.
  this.enemyLayer = 1 << LayerMask.NameToLayer("ShipsLayer");
  // Taken once at Start, so enemies created later are not in this list.
  List_of_Animals = GameObject.FindGameObjectsWithTag("Enemy");
  }
public void JumbButton_OnClick (GameObject sender)
{
  // Jumps are ignored while the joystick is disabled.
  if (this.moveJoystick.joystickEnabled)
  {
              this.moveDirection.y = this.jumpSpeed;
              GorrilaObject.rigidbody.AddForce(Vector3.up*5000);
              this.GorrilaObject.animation.Play("jump");
  
  }
}
void Update()
{
// Only colliders on the ShipsLayer mask within 15 units of the body are returned.
Collider[] hitTargetPlayer = Physics.OverlapSphere(GorrilaObject.transform.position, 15f, this.enemyLayer);
if(hitTargetPlayer.Length > 0){
for (int i = 0; i < hitTargetPlayer.Length; i++) {
// The distance is measured between transform positions, so it can differ from the sphere test,
// which uses collider bounds.
distance = Vector3.Distance((hitTargetPlayer[i]).gameObject.transform.position, GorrilaObject.transform.position);


if (distance < 16) {
// With the archer camera on, a nearby enemy makes the attack button animate; with it off, the
// animation is stopped.
if(GamePlay.ArcherCameraSwitch) { 
if ((hitTargetPlayer [i]).tag.Equals ("Enemy") && GameObject.Find("AimAttackButton") != null) {
GameObject.Find("AimAttackButton").GetComponent<Animation>().enabled = true;
Debug.Log("distance is less then 16");
}
}
if(!GamePlay.ArcherCameraSwitch) { 
if ((hitTargetPlayer [i]).tag.Equals ("Enemy") && GameObject.Find("AimAttackButton") != null) {
GameObject.Find("AimAttackButton").GetComponent<Animation>().enabled = false;
}
}
}
// Inside 10 units, each known animal stops following waypoints, turns toward the player and plays
// a threat or attack clip chosen by its object name.
if (distance < 10) {
			if ((hitTargetPlayer [i]).gameObject.name.Equals ("LION") && (hitTargetPlayer [i]).gameObject.tag == "Enemy") {
			(hitTargetPlayer [i]).GetComponent<Way_Points>().enabled=false;
			(hitTargetPlayer [i]).gameObject.transform.LookAt (GorrilaObject.transform); 
			(hitTargetPlayer [i]).gameObject.animation.Play ("jumpAttack");
			}
			if ((hitTargetPlayer [i]).gameObject.name.Equals ("Gorilla") && (hitTargetPlayer [i]).gameObject.tag == "Enemy") {
			(hitTargetPlayer [i]).GetComponent<Way_Points>().enabled=false;
			(hitTargetPlayer [i]).gameObject.transform.LookAt (GorrilaObject.transform);
			(hitTargetPlayer [i]).gameObject.animation.Play ("Fight Idle");
			}
			if ((hitTargetPlayer [i]).gameObject.name.Equals ("HIPPOPOTAMUS") && (hitTargetPlayer [i]).gameObject.tag == "Enemy") {
			(hitTargetPlayer [i]).GetComponent<Way_Points>().enabled=false;
			(hitTargetPlayer [i]).gameObject.transform.LookAt (GorrilaObject.transform);
			(hitTargetPlayer [i]).gameObject.animation.Play ("idle2");
			}
			if ((hitTargetPlayer [i]).gameObject.name.Equals ("BEAR") && (hitTargetPlayer [i]).gameObject.tag == "Enemy") {
			(hitTargetPlayer [i]).GetComponent<Way_Points>().enabled=false;
			(hitTargetPlayer [i]).gameObject.transform.LookAt (GorrilaObject.transform);
			(hitTargetPlayer [i]).gameObject.animation.Play ("2LegsRoar");
			}
			if ((hitTargetPlayer [i]).gameObject.name.Equals ("cheetahLP") && (hitTargetPlayer [i]).gameObject.tag == "Enemy") {
			(hitTargetPlayer [i]).GetComponent<Way_Points>().enabled=false;
			(hitTargetPlayer [i]).gameObject.transform.LookAt (GorrilaObject.transform);
			(hitTargetPlayer [i]).gameObject.animation.PlayQueued("Attack Left PAw",QueueMode.PlayNow);
			(hitTargetPlayer [i]).gameObject.animation.PlayQueued("Attack Right Paw",QueueMode.CompleteOthers);
			}
			
		
		}
		// The bands overlap: at 5 units an enemy first has Way_Points disabled in the 10-unit
		// block and then enabled again here, so it ends the frame following waypoints.
		if (distance < 7) {
			if ((hitTargetPlayer [i]).gameObject.tag == "Enemy") {
			(hitTargetPlayer [i]).GetComponent<Way_Points>().enabled=true;
			}
		
		}
}
}
else
{
if(GamePlay.ArcherCameraSwitch){
if(GameObject.Find("AimAttackButton") != null){
GameObject.Find("AimAttackButton").GetComponent<Animation>().enabled = false;
}
}
for(int i=0;i<List_of_Animals.Length;i++)
{
// Way_Points is disabled on every cached object before the tag check, so untagged entries are
// stopped as well.
List_of_Animals[i].gameObject.GetComponent<Way_Points> ().enabled=false;
if(List_of_Animals[i].gameObject.tag=="Enemy")
{
// Names not listed here keep their current animation.
switch (List_of_Animals [i].gameObject.name) {
			case "LION":
				List_of_Animals [i].gameObject.animation.Play ("idle");
		break;
			
			case "Gorilla":
				List_of_Animals [i].gameObject.animation.Play ("Idle Seating");

		break;
		
			case "Wolf":
				List_of_Animals [i].gameObject.animation.Play ("Rest");

		break;
		
			case "cheetahLP":
			case "panther":
				List_of_Animals [i].gameObject.animation.Play ("Fight Idle");

		break;
		
			case "Fox":
				List_of_Animals [i].gameObject.animation.Play ("idle_eat");

		break;
		
			case "ELEPHANT":
				List_of_Animals [i].gameObject.animation.Play ("idleEat");

		break;
		
			case "Deer":
				List_of_Animals [i].gameObject.animation.Play ("Eating");

		break;
		
			case "HIPPOPOTAMUS":
				List_of_Animals [i].gameObject.animation.Play ("idle1");

		break;
		
			case "ZEBRA":
				List_of_Animals [i].gameObject.animation.Play ("idleEat");

		break;
		
			case "BEAR":
			List_of_Animals [i].gameObject.animation.Play ("4LegsRoar");
		break;
}

        }
        }
        }
        // this code change speed according to joystick position
        Vector2 state = new Vector2(Mathf.Abs(this.moveJoystick.GetPosition().x), Mathf.Abs(this.moveJoystick.GetPosition().y));
        // Speed follows the larger axis of tilt; with speed 5 and joystick (0.3, -0.8) the result
        // is 5 * 0.8 = 4.
        this.finalSpeed = this.speed * ((state.x > state.y)?state.x:state.y);
        // this code normalize speed value when pause has been closed
        if (Time.timeScale < 1.0f)
        {
            // After a pause leaves the time scale below 1, it rises by 0.03 each frame, so going
            // from 0 back to 1 takes about 34 frames.
            Time.timeScale += 0.03f;
            if (Time.timeScale > 1.0f)
            {
                Time.timeScale = 1.0f;
            }
        }
        
        // this code change direction according to joystick position
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        
        if (this.moveJoystick.GetPosition().y < 0.0f)
        {
            // Pulling the joystick down moves the character backward at the same speed; SimpleMove
            // applies gravity by itself.
            this.character.SimpleMove(forward * -this.finalSpeed);
        }
        else
        {
            this.character.SimpleMove(forward * this.finalSpeed);
        }
        // Turns by the joystick x value in degrees each frame.
        transform.Rotate(0, this.moveJoystick.GetPosition().x, 0);
        
        // player jump when jump button has been pressed
        
        if (Input.GetButtonDown("Jump"))
        {
            this.moveDirection.y = this.jumpSpeed;
            GorrilaObject.rigidbody.AddForce(Vector3.up*5000);
            this.GorrilaObject.animation.Play("jump");	    
        }
        
        // Gravity of 13 units per second squared. A jump with jumpSpeed 1 stops rising after about
        // 0.08 seconds.
        this.moveDirection.y -= 13.0f * Time.deltaTime;
        this.character.Move(this.moveDirection * Time.deltaTime);
        if (Mathf.Abs(this.moveJoystick.GetPosition().y) > 0.0f)
        {
            // Small tilt (under 0.5) walks; the walk clip runs at -1.5 when moving backward so the
            // legs play in reverse.
            if (Mathf.Abs(this.moveJoystick.GetPosition().y) < 0.5f)
            {
                this.gameObject.GetComponent<AudioSource>().enabled = true;
                
                this.GorrilaObject.animation["walk"].speed = this.moveJoystick.GetPosition().y < 0?-1.5f:1.5f;
                // The walk and run clips are not started while the body is still rising from a
                // jump.
                if (this.moveDirection.y <= 0.0f)
                {
                    this.GorrilaObject.animation.CrossFade("walk");
                }
            }
        }
        
        if (Mathf.Abs(this.moveJoystick.GetPosition().y) >= 0.5f)
        {
            this.gameObject.GetComponent<AudioSource>().enabled = true;
            this.GorrilaObject.animation["run"].speed = 1.0f;
            // Running is shown only if no Hurdle or Enemy is within 6 units ahead; otherwise the
            // current clip keeps playing.
            if(this.moveDirection.y <= 0.0f && !CheckRaycasting()){
              this.GorrilaObject.animation.CrossFade("run");
      }
        }
        else if (this.moveJoystick.GetPosition().y == 0.0f)
        {
            this.gameObject.GetComponent<AudioSource>().enabled = false;
          if (this.moveDirection.y <= 0.0f)
            {
              if (!GamePlay.ArcherCameraSwitch) {
                this.GorrilaObject.animation.CrossFade ("attack_idle1");
                }
              else
              {
                this.GorrilaObject.animation.CrossFade ("alert_idle");
              }
            }
        }
  

	// Runs every frame so the aim sprite matches what is ahead right now.
	ArcherRayCast_Colision();
	if (!aimPointOnTarget) {
		this.AimPointSprite.sprite = this.ArcherGreenSprite;
	}
	
	if (aimPointOnTarget) {
		this.AimPointSprite.sprite = this.ArcherRedSprite;
	}
}

public bool CheckRaycasting()
{
  // Starts 2 units above the pivot and reaches 6 units ahead.
  Vector3 origin=new Vector3(this.transform.position.x,this.transform.position.y+2,this.transform.position.z);
  Debug.DrawRay(origin, this.transform.forward * 6, Color.red);
  if(Physics.Raycast(origin,this.transform.TransformDirection(Vector3.forward),out hit,6))
  {
    Debug.Log("Corocdile_ray hit object:"+hit.transform.name);
    // Only Hurdle or Enemy tags count as blocking; any other hit returns false.
    if(hit.transform.tag=="Hurdle" || hit.transform.tag=="Enemy")
    {
      Debug.Log("Rayyyyyyyyyyyyyyyyyyyyyyyyyy");
      return true;
    }
  }
  return false;
}

public bool ArcherRayCast_Colision()
{
// Starts just above the pivot; the ray reaches 18 units but the debug line is drawn only 17 long.
Vector3 origin=new Vector3(this.transform.position.x,this.transform.position.y+0.23f,this.transform.position.z);
Debug.DrawRay(origin, this.transform.forward * 17, Color.yellow);
if(Physics.Raycast(origin,this.transform.TransformDirection(Vector3.forward),out hit,18))
{
Debug.Log("Archer ray is collide with:"+hit.transform.name);
// Any hit returns true, and only the tag decides the flag; a miss clears the flag and returns
// false.
if(hit.transform.tag=="Enemy")
{
aimPointOnTarget=true;
return true;
} if(hit.transform.tag!="Enemy")
{
aimPointOnTarget=false;
return true;
}
}
aimPointOnTarget=false;
return false;
}
/// <summary>
/// Shows cam2 for one second, then returns to cam1.
/// </summary>
IEnumerator Came_Change()
{
cam1.enabled=false;
cam2.enabled=true;
yield return new WaitForSeconds(1);
cam2.enabled=false;
cam1.enabled=true;
}
}
