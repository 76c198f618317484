/*
 * Two seconds after this trigger enters an object named ParkHere, sends OnLevelComplete to the
 * GameLogic object. Each entry starts its own delayed send.
 */
using UnityEngine;
using System.Collections;

public class TaskCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name=="ParkHere")
		{
			Debug.Log("Parking");
			
			StartCoroutine(LateLevelResponce());
			
			
	   	
		}
		
	}

IEnumerator LateLevelResponce()
{
	yield return new WaitForSeconds (2);
	GameObject.Find("GameLogic").SendMessage("OnLevelComplete",0,SendMessageOptions.DontRequireReceiver);
}


}
