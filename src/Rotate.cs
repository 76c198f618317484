using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Spins 4 degrees about local X per frame, so the rate follows the frame rate.
		transform.Rotate(4,0,0);
	}
	
}
