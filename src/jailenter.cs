using UnityEngine;

public class jailenter : MonoBehaviour {

	// Use this for initialization

	public GameObject[] jailstaff;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	void OnTriggerStay(Collider collider)
	{
		Debug.Log ("***************************************************"+collider.tag);
		
		// A Foot contact turns on PoliceAttack for every jailstaff entry, and each entry must have
		// one. It repeats each step in contact, and enabling again changes nothing.
		if(collider.gameObject.tag =="Foot")
		{
		
			
			for(int i=0;i<jailstaff.Length;i++)
			{
				jailstaff[i].GetComponent<PoliceAttack>().enabled=true;
				
			}
			
			
		}
		
		
		
		
	}
}
