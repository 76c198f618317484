/*
 * Reacts to ground contact depending on the level. On level 2, entering a groundCollider trigger
 * removes the minimap item, destroys the object after 0.1 s and adds one to
 * GameManager.rocksCount. On levels 4 to 8, a collision with ground sends OnGameOver to GameLogic.
 */
using UnityEngine;

public class destroyEverthing : MonoBehaviour {
	private bool isCollide;
	// Use this for initialization
	void Start () {
		isCollide=false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider collider) {
		
		if(collider.tag=="groundCollider")
		{
			Debug.Log("inside collision");
			if(Preferences.Instance.Level==2)
			{
				gameObject.GetComponent<bl_MiniMapItem>().DestroyItem(true);
				Destroy(gameObject,0.1f);
				GameManager.Instance.rocksCount+=1;
				
				
			}

		}
		
	}
	
	void OnCollisionEnter(Collision collider) {
		
		
		
		if(collider.gameObject.tag=="ground")
		{
			if((Preferences.Instance.Level==4 ||Preferences.Instance.Level==5 ||Preferences.Instance.Level==6||Preferences.Instance.Level==7 ||Preferences.Instance.Level==8) && !isCollide)
			{
				Debug.Log("inside collision leve 4"+gameObject.name);
				// Keeps repeated ground collisions from sending OnGameOver again.
				isCollide=true;
				GameObject.Find("GameLogic").SendMessage("OnGameOver",0.1,SendMessageOptions.DontRequireReceiver);
			}
		}	
			
		}
}
