/*
 * In Start, places animationOBJ at a fixed local position and world yaw chosen by the saved level.
 * Levels 2 and 3 share one placement, and any level outside 1 to 6 leaves the object where the
 * scene put it.
 */
using UnityEngine;

public class VanAnimationPoints : MonoBehaviour {

	public GameObject animationOBJ;
	public Transform[] playerSpown;
	public GameObject playerObj;
	// Use this for initialization
	void Start () {

		if(Preferences.Instance.Level==1)
		{
			// Position is set relative to the parent while rotation is set in world space, so a
			// rotated parent moves the spot but leaves the facing as given.
			animationOBJ.transform.localPosition = new Vector3(-60.6f,0f,133.1f);
			animationOBJ.transform.rotation = Quaternion.Euler(0f,248f,0f);
		}
		else if(Preferences.Instance.Level==2 || Preferences.Instance.Level==3)
		{
			animationOBJ.transform.localPosition = new Vector3(-133f,0f,131.1f);
			animationOBJ.transform.rotation = Quaternion.Euler(0f,100f,0f);
		}
		else if(Preferences.Instance.Level==4)
		{
			animationOBJ.transform.localPosition = new Vector3(-232.9f,0f,128.7f);
			animationOBJ.transform.rotation = Quaternion.Euler(0f,61.51f,0f);
		}
		else if(Preferences.Instance.Level==5)
		{
			animationOBJ.transform.localPosition = new Vector3(-193f,0f,-8.5f);
			animationOBJ.transform.rotation = Quaternion.Euler(0f,0f,0f);
		}
		else if(Preferences.Instance.Level==6)
		{
			animationOBJ.transform.localPosition = new Vector3(-101.75f,0f,-108.37f);
			animationOBJ.transform.rotation = Quaternion.Euler(0f,-20.43f,0f);
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
