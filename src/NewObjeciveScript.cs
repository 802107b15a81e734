/*
 * Sets up and tracks a per-level hunting objective. Start reads the saved "Level" number, zeroes
 * the shared static totals, activates and places the icon objects that level needs, and labels
 * each one with its required count. Each frame, Update tests whether every required total has
 * reached its target, counts soldier presses, and, after play starts, rewrites the active labels
 * as progress. The play and help buttons switch between the objectives dialog and the live
 * controls. When the objective is met, a "LevelComplete" result is saved and the "Game Over" scene
 * loads two seconds later.
 */
using UnityEngine;
using System.Collections;

public class NewObjeciveScript : MonoBehaviour {
    //Values to be added for each mission
    int ObjectiveApeCount;
    int ObjectiveFoxCount;
    int ObjectiveLionCount;
    int ObjectiveBearCount;
    int ObjectiveWolfCount;
    int ObjectiveDeerCount;
    int ObjectiveHippoCount;
    int ObjectiveZebraCount;
    int ObjectiveSoldierCount;
    int ObjectiveNinjaCount;
    int ObjectiveCheetahCount;
    int ObjectiveElephentCount;
	/// <summary>
	/// Running totals that Start resets to zero. Being static, they are shared across instances and
	/// reachable from other classes without a reference; within this class only totalSoldierCount
	/// is incremented.
	/// </summary>
	public static int totalApeCount;
	public static int totalFoxCount;
	public static int totalBearCount;
	public static int totalWolfCount;
	public static int totalLionCount;
	public static int totalDeerCount;
	public static int totalHippoCount;
    public static int totalNinjaCount;
    public static int totalZebraCount;
    public static int totalCheetahCount;
    public static int totalSoldierCount;
    public static int totalElephentCount;
    /// <summary>
    /// One icon object per type. Start activates the ones the current level needs, and the TextMesh
    /// in each icon's children shows its count label.
    /// </summary>
    public GameObject Soldier,Ninja,Fox,Lion,Ape,Cheetah,Elephent,Deer, Wolf, Hipo, Bear, Zebra;
    public GameObject playButton, AimButton, mapCamera, objectivesDialouge;
    /// <summary>
    /// Set to 1 when the play button starts play and back to 0 when the help button reopens the
    /// objectives dialog. It is public static, so other classes can read it.
    /// </summary>
    public static int objective_chek;
    public GameObject player, gameTimer,helpButton;
    /// <summary>
    /// Spawn points used in order: a level's first listed animal goes to place1, its second to
    /// place2, and so on.
    /// </summary>
    public GameObject place1, place2, place3, place4, place5, place6, place7, place8;
    public GameObject pause_Dialog;
    public GameObject JoyStick1,JoyStick2, PlayerItem;
    public GameObject tutorialItem1, tutorialItem2;
    /// <summary>
    /// Stays false until the play button is pressed. While it is false, Update leaves the "xN"
    /// labels from SetObjectiveIcons untouched.
    /// </summary>
    public bool firstTime;
	// Use this for initialization
	void Start () 
    {
		// The totals are static and outlive the scene, so without this reset a reloaded level
		// would begin with the previous attempt's counts.
		firstTime = false;
        totalFoxCount = 0;
        totalApeCount = 0;
		objective_chek = 0;
		totalLionCount = 0;
		totalDeerCount = 0;
		totalBearCount = 0;
		totalWolfCount = 0;
        totalNinjaCount = 0;
        totalZebraCount = 0;
        totalHippoCount = 0;
        totalCheetahCount = 0;
        totalSoldierCount = 0;
        totalElephentCount = 0;
		// GetInt returns 0 when the key is absent. A value outside 1 to 10 matches no case, so no
		// icons are activated here and ChekLevelComplete never completes the level.
		switch (PlayerPrefs.GetInt ("Level"))
		{
		case 1:
			ObjectiveLionCount = 1;
            Lion.SetActive(true);
            ObjectiveDeerCount = 1;
            Deer.SetActive(true);
            Lion.transform.position = place1.transform.position;
            Deer.transform.position = place2.transform.position;
			break;
		case 2:
			ObjectiveApeCount = 1;
            Ape.SetActive(true);
            ObjectiveZebraCount = 1;
            Zebra.SetActive(true);
            Ape.transform.position = place1.transform.position;
            Zebra.transform.position = place2.transform.position;
			break;
		case 3:
			ObjectiveBearCount = 1;
			Bear.SetActive(true);
			ObjectiveWolfCount = 1;
			Wolf.SetActive(true);
            Bear.transform.position = place1.transform.position;
            Wolf.transform.position = place2.transform.position;
			break;
		case 4:
			ObjectiveDeerCount = 1;
			Deer.SetActive(true);
			ObjectiveFoxCount =1;
			Fox.SetActive(true);
            Deer.transform.position = place1.transform.position;
            Fox.transform.position = place2.transform.position;
			break;
		case 5:
			ObjectiveHippoCount = 1;
			Hipo.SetActive(true);
			ObjectiveElephentCount = 1;
			Elephent.SetActive(true);
			ObjectiveZebraCount = 1;
			Zebra.SetActive(true);
            Hipo.transform.position = place1.transform.position;
            Elephent.transform.position = place2.transform.position;
            Zebra.transform.position = place3.transform.position;
			break;
		case 6:
			ObjectiveZebraCount = 1;
			Zebra.SetActive(true);
			// Level 6 needs two wolves, so the icon reads "x2" and completion waits for
			// totalWolfCount >= 2.
			ObjectiveWolfCount = 2;
			Wolf.SetActive (true);
			ObjectiveBearCount = 1;
			Bear.SetActive(true);
			ObjectiveLionCount = 1;
			Lion.SetActive(true);
            Zebra.transform.position = place1.transform.position;
            Wolf.transform.position = place2.transform.position;
            Bear.transform.position = place3.transform.position;
            Lion.transform.position = place4.transform.position;
			break;
		case 7:
			ObjectiveDeerCount = 2;
			Deer.SetActive(true);
			ObjectiveApeCount = 1;
			Ape.SetActive(true);
			ObjectiveCheetahCount = 1;
			Cheetah.SetActive(true);
            Deer.transform.position = place1.transform.position;
            Ape.transform.position = place2.transform.position;
            Cheetah.transform.position = place3.transform.position;
			break;
		case 8:
			ObjectiveBearCount = 2;
			Bear.SetActive(true);
			ObjectiveElephentCount = 1;
			Elephent.SetActive(true);
			ObjectiveHippoCount = 1;
			Hipo.SetActive(true);
			ObjectiveWolfCount = 1;
			Wolf.SetActive(true);
            Bear.transform.position = place1.transform.position;
            Elephent.transform.position = place2.transform.position;
            Hipo.transform.position = place3.transform.position;
            Wolf.transform.position = place4.transform.position;
			break;
		case 9:
			ObjectiveApeCount = 1;
			Ape.SetActive(true);
			ObjectiveLionCount = 1;
			Lion.SetActive(true);
			ObjectiveDeerCount = 1;
			Deer.SetActive(true);
			ObjectiveBearCount = 1;
			Bear.SetActive(true);
			ObjectiveZebraCount = 1;
			Zebra.SetActive(true);
			ObjectiveHippoCount = 1;
			Hipo.SetActive(true);
            Ape.transform.position = place1.transform.position;
            Lion.transform.position = place2.transform.position;
            Deer.transform.position = place3.transform.position;
            Bear.transform.position = place4.transform.position;
            Zebra.transform.position = place5.transform.position;
            Hipo.transform.position = place6.transform.position;
			break;
		case 10:
			ObjectiveLionCount = 1;
			Lion.SetActive(true);
			ObjectiveDeerCount = 1;
			Deer.SetActive(true);
			ObjectiveZebraCount = 1;
			Zebra.SetActive(true);
			ObjectiveHippoCount = 1;
			Hipo.SetActive(true);
			ObjectiveWolfCount = 1;
			Wolf.SetActive(true);
			ObjectiveFoxCount = 1;
			Fox.SetActive(true);
            Lion.transform.position = place1.transform.position;
            Deer.transform.position = place2.transform.position;
            Zebra.transform.position = place3.transform.position;
            Hipo.transform.position = place4.transform.position;
            Wolf.transform.position = place5.transform.position;
            Fox.transform.position = place6.transform.position;
			break;
		}
        // This must run after the switch, because it only labels icons that are active in the
        // hierarchy, including the ones just enabled.
        SetObjectiveIcons();
		// Both handlers receive the pressed button's object and ignore it.
		playButton.GetComponent<DialogButton> ().TouchDown_Click_Event += playGameButtonAction;
        helpButton.GetComponent<DialogButton>().TouchDown_Click_Event += helpGameButtonAction;

	}

    /// <summary>
    /// Sets each active icon's label to "x" plus its required count, e.g. "x1" for one lion on
    /// level 1. Inactive icons are skipped, so only the current level's targets and any icons
    /// already active in the scene are labelled.
    /// </summary>
    void SetObjectiveIcons()
    {
        if (Soldier.activeInHierarchy) {
            Soldier.GetComponentInChildren<TextMesh>().text = "x"+ObjectiveSoldierCount;
        }
        if (Ninja.activeInHierarchy) {
            Ninja.GetComponentInChildren<TextMesh>().text = "x" + ObjectiveNinjaCount;
        }
        if (Ape.activeInHierarchy) {
            Ape.GetComponentInChildren<TextMesh>().text = "x" + ObjectiveApeCount;
        }
        if (Fox.activeInHierarchy) {
            Fox.GetComponentInChildren<TextMesh>().text = "x" + ObjectiveFoxCount;
        }
        if (Lion.activeInHierarchy) {
            Lion.GetComponentInChildren<TextMesh>().text = "x" + ObjectiveLionCount;
        }
        if (Cheetah.activeInHierarchy) {
            Cheetah.GetComponentInChildren<TextMesh>().text = "x" + ObjectiveCheetahCount;
        }
        if (Elephent.activeInHierarchy) {
            Elephent.GetComponentInChildren<TextMesh>().text = "x" + ObjectiveElephentCount;
        }
        if (Deer.activeInHierarchy) {
            Deer.GetComponentInChildren<TextMesh>().text = "x" + ObjectiveDeerCount;
        }
        if (Wolf.activeInHierarchy) {
            Wolf.GetComponentInChildren<TextMesh>().text = "x" + ObjectiveWolfCount;
        }
        if (Hipo.activeInHierarchy) {
            Hipo.GetComponentInChildren<TextMesh>().text = "x" + ObjectiveHippoCount;
        }
        if (Bear.activeInHierarchy) {
            Bear.GetComponentInChildren<TextMesh>().text = "x" + ObjectiveBearCount;
        }
        if (Zebra.activeInHierarchy) {
            Zebra.GetComponentInChildren<TextMesh>().text ="x"+ ObjectiveZebraCount;
        }
    }
	// Update is called once per frame
	void Update () 
    {
        // The completion check runs before Increment, so a soldier press counted in this frame is
        // first seen by the check in the next frame.
        ChekLevelComplete();
        Increment();
        // Each label updates only while its total is at most its target, so it freezes at the
        // target. With a target of 2, totals 0, 1 and 2 show "0/2", "1/2" and "2/2", and a third
        // kill leaves "2/2" showing.
        if (firstTime)
        {
            if (Soldier.activeInHierarchy && totalSoldierCount <= ObjectiveSoldierCount)
            {
                Soldier.GetComponentInChildren<TextMesh>().text = totalSoldierCount + "/" + ObjectiveSoldierCount;
            }
            if (Ninja.activeInHierarchy && totalNinjaCount <= ObjectiveNinjaCount)
            {
                Ninja.GetComponentInChildren<TextMesh>().text = totalNinjaCount + "/" + ObjectiveNinjaCount;
            }
            if (Ape.activeInHierarchy && totalApeCount <= ObjectiveApeCount)
            {
                Ape.GetComponentInChildren<TextMesh>().text = totalApeCount + "/" + ObjectiveApeCount;
            }
            if (Fox.activeInHierarchy && totalFoxCount <= ObjectiveFoxCount)
            {
                Fox.GetComponentInChildren<TextMesh>().text = totalFoxCount + "/" + ObjectiveFoxCount;
            }
            if (Lion.activeInHierarchy && totalLionCount <= ObjectiveLionCount)
            {
                Lion.GetComponentInChildren<TextMesh>().text = totalLionCount + "/" + ObjectiveLionCount;
            }
            if (Cheetah.activeInHierarchy && totalCheetahCount <= ObjectiveCheetahCount)
            {
                Cheetah.GetComponentInChildren<TextMesh>().text = totalCheetahCount + "/" + ObjectiveCheetahCount;
            }
            if (Elephent.activeInHierarchy && totalElephentCount <= ObjectiveElephentCount)
            {
                Elephent.GetComponentInChildren<TextMesh>().text = totalElephentCount + "/" + ObjectiveElephentCount;
            }
            if (Deer.activeInHierarchy && totalDeerCount <= ObjectiveDeerCount)
            {
                Deer.GetComponentInChildren<TextMesh>().text = totalDeerCount + "/" + ObjectiveDeerCount;
            }
            if (Wolf.activeInHierarchy && totalWolfCount <= ObjectiveWolfCount)
            {
                Wolf.GetComponentInChildren<TextMesh>().text = totalWolfCount + "/" + ObjectiveWolfCount;
            }
            if (Hipo.activeInHierarchy && totalHippoCount <= ObjectiveHippoCount)
            {
                Hipo.GetComponentInChildren<TextMesh>().text = totalHippoCount + "/" + ObjectiveHippoCount;
            }
            if (Bear.activeInHierarchy && totalBearCount <= ObjectiveBearCount)
            {
                Bear.GetComponentInChildren<TextMesh>().text = totalBearCount + "/" + ObjectiveBearCount;
            }
            if (Zebra.activeInHierarchy && totalZebraCount <= ObjectiveZebraCount)
            {
                Zebra.GetComponentInChildren<TextMesh>().text = totalZebraCount + "/" + ObjectiveZebraCount;
            }
        }
	}
    /// <summary>
    /// SoldierScript.pressed works as a one-shot flag. Clearing it right after counting means each
    /// frame that finds it set adds exactly one to totalSoldierCount, even though this runs every
    /// frame.
    /// </summary>
    void Increment()
    {
        if (SoldierScript.pressed)
        {
            totalSoldierCount++;
            SoldierScript.pressed = false;
        }
    }
    /// <summary>
    /// Started by ChekLevelComplete. It waits two seconds of scaled game time, then loads the scene
    /// named "Game Over".
    /// </summary>
    IEnumerator LoadLevel()
    {
        yield return new WaitForSeconds(2);
        Application.LoadLevel("Game Over");
    }
	/// <summary>
	/// Called every frame from Update. For the saved level, it compares each required type's total
	/// with its target using "&gt;=", so overshooting still counts. When every test passes, it
	/// stores "LevelComplete" under "GameOver" in PlayerPrefs, writes the preferences out with
	/// Save, and starts the delayed scene load.
	/// </summary>
	void ChekLevelComplete()
	{
		switch (PlayerPrefs.GetInt ("Level")) 
		{
		// Each case tests exactly the types that Start activates for the same level number. A type
		// added to a level in Start must also be added to the matching case here, or it will not
		// be required.
		case 1:
			if(totalLionCount>=ObjectiveLionCount && totalDeerCount >= ObjectiveDeerCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
                StartCoroutine(LoadLevel());
			}
			break;
		case 2:
			if(totalApeCount>=ObjectiveApeCount && totalZebraCount >= ObjectiveZebraCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
                StartCoroutine(LoadLevel());
			}
			break;
		case 3:
			if(totalBearCount>=ObjectiveBearCount && totalWolfCount >= ObjectiveWolfCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
                StartCoroutine(LoadLevel());
			}
			break;
		case 4:
			if(totalDeerCount>=ObjectiveDeerCount && totalFoxCount >= ObjectiveFoxCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
                StartCoroutine(LoadLevel());
			}
			break;

		case 5:
			if(totalHippoCount>=ObjectiveHippoCount && totalElephentCount >= ObjectiveElephentCount && totalZebraCount >= ObjectiveZebraCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
                StartCoroutine(LoadLevel());
			}
			break;
		case 6:
			if(totalZebraCount>=ObjectiveZebraCount && totalWolfCount >= ObjectiveWolfCount && totalBearCount>=ObjectiveBearCount && totalLionCount>=ObjectiveLionCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
                StartCoroutine(LoadLevel());
			}
			break;
		case 7:
			if(totalDeerCount>=ObjectiveDeerCount && totalCheetahCount >= ObjectiveCheetahCount && totalApeCount>=ObjectiveApeCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
                StartCoroutine(LoadLevel());
			}
			break;
		case 8:
			if(totalBearCount>=ObjectiveBearCount && totalElephentCount >= ObjectiveElephentCount && totalHippoCount>=ObjectiveHippoCount && totalWolfCount>=ObjectiveWolfCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
                StartCoroutine(LoadLevel());
			}
			break;
		case 9:
			if(totalApeCount>=ObjectiveApeCount && totalDeerCount >= ObjectiveDeerCount && totalLionCount>=ObjectiveLionCount && totalBearCount>=ObjectiveBearCount && totalZebraCount>=ObjectiveZebraCount && totalHippoCount >= ObjectiveHippoCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
                StartCoroutine(LoadLevel());
			}
			break;
		case 10:
			if(totalLionCount>=ObjectiveLionCount && totalDeerCount >= ObjectiveDeerCount && totalZebraCount >= ObjectiveZebraCount && totalWolfCount>=ObjectiveWolfCount && totalHippoCount>= ObjectiveHippoCount && totalFoxCount >= ObjectiveFoxCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
                StartCoroutine(LoadLevel());
			}
			break;
		}
	}
		/// <summary>
		/// Switches from the objectives dialog to live play. It shows the joystick chosen by
		/// GamePlay.ArcherCameraSwitch, the map camera only when "mapPlace" is 1, and the aim
		/// button, timer and help button. It enables the player's Gorrila component and sets
		/// firstTime so Update starts drawing progress labels.
		/// </summary>
		void playGameButtonAction(GameObject obj)
		{
      
			GamePlay.viewChek=true;
        if(GamePlay.ArcherCameraSwitch)
            JoyStick1.SetActive(true);
        else
            JoyStick2.SetActive(true);
			GamePlay.viewChek=true;
        // GetInt defaults to 0 here, so the map camera stays off unless the saved preference is
        // exactly 1.
        if (PlayerPrefs.GetInt("mapPlace", 0)==1)
		   mapCamera.SetActive (true);
			  AimButton.SetActive (true);
        objective_chek = 1;
        gameTimer.SetActive(true);
        objectivesDialouge.SetActive(false);
        player.GetComponent<Gorrila>().enabled = true;
        helpButton.SetActive(true);
        firstTime = true;
		}
		/// <summary>
		/// Reopens the objectives dialog. The joystick and aim button are hidden every time, but
		/// the remaining steps run only while the pause dialog is not showing. The timer and help
		/// button stay active and firstTime stays true, so progress labels keep updating behind the
		/// dialog.
		/// </summary>
		void helpGameButtonAction(GameObject obj)
		{
			GamePlay.viewChek=false;
           if (GamePlay.ArcherCameraSwitch)
               JoyStick1.SetActive(false);
           else
               JoyStick2.SetActive(false);
				AimButton.SetActive (false);	
			if (!pause_Dialog.activeInHierarchy) {
            if (PlayerPrefs.GetInt("mapPlace", 0)==1)
					   mapCamera.SetActive (false);
					objective_chek = 0;
				    objectivesDialouge.SetActive (true);
            player.GetComponent<Gorrila>().enabled = false;
				}
		}
    }
