using UnityEngine;
using System.Collections;

public class Trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerStay(Collider collider)
	{
		Debug.Log ("***************************************************"+collider.tag);
		
		if(collider.gameObject.tag =="Foot")
		{
			// Any tag but Girl plays death and completes the level after 2 seconds; removing the
			// collider, as for the Girl, keeps it to once.
			if(gameObject.tag !="Girl")
			{
				
				
				print(collider.name);
				Destroy(gameObject.GetComponent<BoxCollider>());
				gameObject.GetComponent<Animator>().Play("death");    
				StartCoroutine("wingamefunction");
				
			}
			else {
				print(collider.tag);
				// Removing the collider stops repeat calls from OnTriggerStay, then turns on the
				// parent's PoliceAttack.
				Destroy(gameObject.GetComponent<BoxCollider>());
				transform.parent.GetComponent<PoliceAttack>().enabled=true;
			}
			
			
		}
		
		
		
		
	}
	
	IEnumerator wingamefunction()
	{yield return new WaitForSeconds(2);
		GameObject.Find("GameLogic").SendMessage("OnLevelComplete",0,SendMessageOptions.DontRequireReceiver);
	}
}
