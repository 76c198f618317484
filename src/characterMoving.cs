using UnityEngine;

public class characterMoving : MonoBehaviour {
    public Transform customPos;
    public bool isAnimEnable;
	// Use this for initialization
	void Start () {
      
	}
	
	// Update is called once per frame
	void Update () {
        // Faces customPos each frame, then moves forward at 1 unit per second.
        transform.LookAt(customPos);
        transform.Translate(0, 0, 1 * Time.deltaTime);
       }



    void destroyCharacters()
    {
        Destroy(gameObject);
    }

	
}
