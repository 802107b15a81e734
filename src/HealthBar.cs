/*
 * Acts as a 100-second health countdown: Update lowers mytime by the frame time and scales the
 * bar's width to mytime / totalTime. For example, after 25 seconds the width is 0.75. While the
 * width is between 0.7 and 0.8, a blinking prompt names the next cached enemy to kill, once for
 * each time the shared flag is cleared. When the width drops below zero, the Game Over scene
 * loads.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	
	/// <summary>
	/// Static, so other scripts can change the remaining time; Start sets it back to 100.
	/// </summary>
	public static  float mytime=100.0f;
	public float timeBarValue;	
	public float totalTime;
	bool consumeLifeFlag = false;
    	
	float timebarOffsetx;
	public GameObject Blinking_Button;
	public TextMesh Blink;
    private GameObject[] Health_Increasing_Animals;
    public static bool Health_Increasing_Animals_bool;
    public static string Health_Increasing_Animals_name;    
   
	public int i = 0;

void Start () {
   Health_Increasing_Animals_name=string.Empty;
    mytime = 100.0f;
	    totalTime = mytime; 
		timeBarValue = this.gameObject.transform.localScale.x;
        Health_Increasing_Animals_bool = false;
        Health_Increasing_Animals = GameObject.FindGameObjectsWithTag("Enemy");
        i=0;
	}

	// Update is called once per frame
	void Update () {
    gameCalculation();
    Debug.Log("iii" + i);
    
	}
	
	public void gameCalculation()
	{
		// When mytime goes below zero, the width turns negative; the next frame fails this test
		// and loads Game Over.
		if (this.gameObject.transform.localScale.x >= 0f) {
            mytime -= Time.deltaTime;
            timeBarValue = mytime / totalTime;
            this.gameObject.transform.localScale = new Vector3(timeBarValue, 1.0f, 1.0f);
           
            if (this.gameObject.transform.localScale.x > 0.7f) {
                // The static flag stays true after a prompt is shown, which blocks further prompts
                // until it is cleared.
                if (this.gameObject.transform.localScale.x < 0.8f &&!Health_Increasing_Animals_bool && i < Health_Increasing_Animals.Length) {
                    Health_Increasing_Animals_name = Health_Increasing_Animals[i].name;
                    Blinking_Button.SetActive(true);
                    Blink.text = "       Kill " + Health_Increasing_Animals[i].name + "\nTo increase Health";
                    Blink.GetComponentInChildren<SpriteRenderer>().enabled = true;
                    i++;
                    Health_Increasing_Animals_bool = true;
                    Debug.Log("inside life");
                        }

                }
         
			
		} 
		
		else {
			PlayerPrefs.SetString("GameOver","over");
			PlayerPrefs.Save();
			Application.LoadLevel ("Game Over");

		}

     // After four prompts the index goes back to 0 and the target name is cleared.
     if (i == 4){
         i=0;
           Health_Increasing_Animals_name=string.Empty;
      }
	}
}
