/*
 * While GameManager.isAnimationStarted is true, moves toward customPos at 0.3 units per frame. The
 * first such frame starts the walk clip and schedules destruction six seconds later.
 */
using UnityEngine;

public class personRunning : MonoBehaviour {
    public Transform customPos;
    public bool isAnimEnable;
	// Use this for initialization
	void Start () {
      
	}
	
	// Update is called once per frame
	void Update () {
        if (GameManager.Instance.isAnimationStarted)
        {


            transform.LookAt(customPos);
            transform.position = Vector3.MoveTowards(transform.position, customPos.position, 0.3f);
            if (isAnimEnable != true)
            {
                isAnimEnable = true;
                gameObject.GetComponent<Animation>().Play("walk");
                Invoke("destroyCharacters", 6);
            }
        }
    }



    void destroyCharacters()
    {
        // Clearing the shared flag also stops every other personRunning that is still moving.
        GameManager.Instance.isAnimationStarted = false;
        Destroy(gameObject);
    }
	
}
