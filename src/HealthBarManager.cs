/*
 * Each frame, ManageHealthBar adds a horizontal offset to the scale of the assigned HealthBar
 * object when one is set. The two private methods only call ManageHealthBar.
 */
using UnityEngine;

public class HealthBarManager : MonoBehaviour
{
	public GameObject HealthBar;


    public HealthBarManager() {
    }

    // Update is called once per frame

    void Update()
    {
        ManageHealthBar();
    }

    private void ManageHealthBarSoldierBullet()
    {
        ManageHealthBar();
    }

    private void ManageHealthBarHeliBullet()
    {
        ManageHealthBar();
    }

    public void ManageHealthBar()
    {
		float damage=0;
		if (HealthBar)
		{
			HealthBar.transform.localScale += new Vector3(-damage, 0, 0);
		}
        
    }


}
