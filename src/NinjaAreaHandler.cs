/*
 * Handles a trigger zone for a ninja fight. When a collider tagged "Ninja" enters while the enemy
 * ninja still has a tag, it shows both health bars and the attack button, hides the jump button
 * and makes the player's weapon colliders solid. While the collider stays inside, the enemy faces
 * the player until its tag becomes "Untagged", and then the fight UI is hidden again. Leaving the
 * zone restores the non-fight state and reverses the camera turn made on entry.
 */
using UnityEngine;

public class NinjaAreaHandler : MonoBehaviour {
    public GameObject PlayerNinja, EnemyNinja;
    public GameObject[] Playerweapons;
    /// <summary>
    /// Static guard, shared by every handler, that limits the 290-degree camera turn to once per
    /// entry. OnTriggerExit sets it back to true.
    /// </summary>
    public static bool stayy = true;
    public GameObject EnemyHealth, PlayerHealth, EnemyHealthbg, PlayerHealthbg, SmoothFollowToLOOkAt;
    string[] PlayerAnims1 = { "attack_idle", "attack_shootreload" };
	public GameObject AttackButton,jumpButton;
    void Start()
    {
        AttackButton.GetComponent<DialogButton>().TouchDown_Click_Event += HandleTouchDown_Click_Event;
    }

    void HandleTouchDown_Click_Event(GameObject obj)
    {
       // With int arguments, Random.Range excludes the upper bound, so index is 0 or 1 here.
       int index = Random.Range(0, PlayerAnims1.Length);
       PlayerNinja.animation.Play(PlayerAnims1[index]);
    }
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider OtherTrigger)
    {
        Debug.Log((OtherTrigger.collider.transform.parent != null ? OtherTrigger.collider.transform.parent.name : OtherTrigger.collider.name)+" ::::::::::::ONTriggerEnter:::::::::::::::::");
        if ((OtherTrigger.gameObject.collider.tag == "Ninja"))
        {


            if (EnemyNinja.tag != "Untagged")
            {
                
                EnemyHealth.SetActive(true);
                PlayerHealth.SetActive(true);
                EnemyHealthbg.SetActive(true);
                PlayerHealthbg.SetActive(true);
				AttackButton.SetActive(true);
				jumpButton.SetActive(false);
                foreach (GameObject obj in Playerweapons)
                {
                    obj.GetComponent<MeshCollider>().isTrigger = false;
                    obj.GetComponent<MeshCollider>().enabled = true;
                }
            }
        }
        // OnTriggerExit rotates by -290, so the two turns cancel out. Both are skipped while
        // ENinjaScript.cameraTurned is set.
        if (stayy && OtherTrigger.gameObject.collider.tag == "Ninja")
        {

            if (!ENinjaScript.cameraTurned)
            {
                SmoothFollowToLOOkAt.transform.Rotate(new Vector3(0, 290, 0));
            }
            stayy = false;
        }

    }
    void OnTriggerStay(Collider OtherTrigger)
    {
        if ((OtherTrigger.gameObject.collider.tag == "Ninja"))
        {
            if (EnemyNinja.tag != "Untagged")
            {
                 EnemyNinja.transform.LookAt(PlayerNinja.transform);
            }
            else
            {
            
                EnemyHealth.SetActive(false);
                PlayerHealth.SetActive(false);
                EnemyHealthbg.SetActive(false);
                PlayerHealthbg.SetActive(false);
				AttackButton.SetActive(false);
				jumpButton.SetActive(true);
            }
        }
        // This loop sits outside the tag test, so it runs while any collider stays in the zone.
        foreach (GameObject obj in Playerweapons)
        {
            obj.GetComponent<MeshCollider>().isTrigger = false;
        }
    }
    void OnTriggerExit(Collider OtherTrigger)
    {
        Debug.Log(OtherTrigger.collider.tag + " ::::::::::::ONTriggerExit:::::::::::::::::");
        if ((OtherTrigger.gameObject.collider.tag == "Ninja"))
        {
            if (!ENinjaScript.cameraTurned)
            {
                SmoothFollowToLOOkAt.transform.Rotate(new Vector3(0, -290, 0));
            }
            stayy = true;
            EnemyHealth.SetActive(false);
            PlayerHealth.SetActive(false);
            EnemyHealthbg.SetActive(false);
            PlayerHealthbg.SetActive(false);
			AttackButton.SetActive(false);
			jumpButton.SetActive(true);
            // The weapons go back to disabled trigger colliders, the reverse of the setup done on
            // entry.
            foreach (GameObject obj in Playerweapons)
            {
                obj.GetComponent<MeshCollider>().isTrigger = true;
                obj.GetComponent<MeshCollider>().enabled = false;
            }
        }
    }
}
