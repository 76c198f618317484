/*
 * Turns toward the Player-tagged object every frame and, while alive and more than 1.5 units away,
 * walks to it at 0.1 units per frame. In range it cycles random clips. A Foot-tagged trigger marks
 * it dead, plays state "5" and disables every BoxCollider on it and its children, and Update then
 * freezes the Animator when that state ends.
 */
using UnityEngine;

public class PoliceAttack : MonoBehaviour {
	public Transform player;
	
	
	
	Animator myanimator;
	int randomAnimation;
	bool isdead;
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player").transform;
		myanimator=gameObject.GetComponent<Animator>();
	}
	void Awake()
	{
		player = GameObject.FindWithTag("Player").transform;
		myanimator=gameObject.GetComponent<Animator>();
	}
	// Update is called once per frame
	void Update () {
		
		transform.LookAt(player);
		
		// The dead check stops a killed character from walking, though LookAt above still turns
		// it.
		if(Vector3.Distance(player.position, transform.position) > 1.5f && isdead!=true)
		{
			transform.position=Vector3.MoveTowards(transform.position,player.position,0.1f);
			gameObject.GetComponent<Animator>().Play("8");
			
			
		}
		else if(myanimator.GetCurrentAnimatorStateInfo(0).IsName("5"))
		{
			
			if(myanimator.GetCurrentAnimatorStateInfo(0).normalizedTime>=0.99)
			{
				myanimator.enabled=false;
			}
			
		}
		else 
		{
			// Walking replays state "8" every frame, so on reaching range this picks a random clip
			// at once instead of waiting for a clip to end.
			if(myanimator.GetCurrentAnimatorStateInfo(0).normalizedTime>=0.99 || myanimator.GetCurrentAnimatorStateInfo(0).IsName("8"))
			{
				randomAnimation=Random.Range(0,4);
				
				switch(randomAnimation)
				{
				case 0:myanimator.Play("4");
					break;
				case 1:myanimator.Play("2");
					break;
				case 2:myanimator.Play("3");
					break;
				case 3:myanimator.Play("6");
					break;
				}
			}
			
			
		}
	}
	
	void OnTriggerStay(Collider collider)
	{
		if(collider.gameObject.tag =="Foot")
		{
			
			isdead =true;
			print("hit");
			gameObject.GetComponent<BoxCollider>().enabled=false;
			myanimator.Play("5");
			BoxCollider[] boxs =gameObject.GetComponentsInChildren<BoxCollider>();
			for(int i =0;i<boxs.Length;i++)
			{
				boxs[i].enabled =false;
			}
			
		}
		
	}
	
	
	
}
