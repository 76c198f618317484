/*
 * Cycles a character through random clips until a Foot-tagged trigger kills it. When the death
 * state "5" nearly ends, the Animator is disabled to hold the pose. A kill adds one to
 * GameManager.EnemydeadCount.
 */
using UnityEngine;

public class PlayerFootTrigger : MonoBehaviour {
	bool iskilled = false;
	Animator myanimator;
	int randomAnimation;
	// Use this for initialization
	void Start () {
		
		myanimator=gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(myanimator.GetCurrentAnimatorStateInfo(0).IsName("5"))
		{
			
			if(myanimator.GetCurrentAnimatorStateInfo(0).normalizedTime>=0.99)
			{
				myanimator.enabled=false;
			}
			
		}
		else 
		{
			// Each time the current clip is 99% through, one of four states is picked at random,
			// for example Range value 3 plays "6".
			if(myanimator.GetCurrentAnimatorStateInfo(0).normalizedTime>=0.99)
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
		if(collider.gameObject.tag =="Foot"&&iskilled==false)
		{
			gameObject.GetComponent<BoxCollider>().enabled=false;
			Destroy(gameObject.GetComponent<Rigidbody>());
			// OnTriggerStay fires every physics step, so this flag keeps the kill from being
			// counted again.
			iskilled=true;
			myanimator.Play("5");
			GameManager.Instance.EnemydeadCount +=1;
			Debug.Log(GameManager.Instance.EnemydeadCount);
			
		}
		if(collider.gameObject.tag=="Epunch"||collider.gameObject.tag =="EFoot")
		{
			myanimator.Play("7");
			
			
		}
		
	}
	
	
	
}
