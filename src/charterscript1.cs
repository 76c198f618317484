/*
 * Walks a pedestrian forward at 2 units per second through a CharacterController, starting from a
 * random quarter-turn of its placed heading. Each frame a 10-unit ray cast from half a unit up
 * checks ahead, and any hit turns it 90 degrees left or right at random. When the player's current
 * car enters its trigger, it is replaced by prefab at the same spot.
 */
using UnityEngine;

public class charterscript1 : MonoBehaviour 
{
	CharacterController cc;
	Transform my ;
	public GameObject prefab;
	bool isRunOver;

	RaycastHit hit;
	void Start()
	{
		cc = GetComponent<CharacterController>();
		my = transform;
		int random = Random.Range (0, 4);
		if (random == 0)
		{
			my.eulerAngles = new Vector3 (0, my.eulerAngles.y + 90, 0);
		}
		else if (random == 1)
		{
			
			my.eulerAngles = new Vector3 (0, my.eulerAngles.y - 90, 0);
		} 
		else if (random == 2)
		{
			
			my.eulerAngles = new Vector3 (0, my.eulerAngles.y + 180, 0);
		} 
		else if (random == 3)
		{
			
			// Case 3 keeps the heading but still zeroes pitch and roll.
			my.eulerAngles = new Vector3 (0, my.eulerAngles.y, 0);
		}



	}
	void Update()
	{
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		cc.Move(direction * 2 * Time.deltaTime);

		Debug.DrawRay (transform.position + transform.up * 0.5f, direction, Color.red);
		if (Physics.Raycast(transform.position + transform.up * 0.5f, direction,out hit, 10f) && hit.collider != null) {
			
			int random = Random.Range (0, 2);
			if (random == 0)
			{
				my.eulerAngles = new Vector3 (0, my.eulerAngles.y + 90, 0);
			}
			else {
				
				my.eulerAngles = new Vector3 (0, my.eulerAngles.y - 90, 0);
			}
			
			
		} 

	}
	
	void OnTriggerEnter(Collider collider)
	{
		// Only the player's current car counts. isRunOver blocks a second spawn if more triggers
		// arrive before the deferred Destroy.
		if(collider.gameObject.tag =="Car"&&isRunOver==false&&collider.gameObject == GameManager.Instance.currentCar)
		{

			Debug.Log("Car Collides !");
			isRunOver=true;
			// Destroy takes effect at the end of the frame, so the position read on the next line
			// is still valid.
			Destroy(gameObject);
			Instantiate(prefab,gameObject.transform.position,Quaternion.Euler(0f,0f,0f));
			
		}
	}
	
}
