using UnityEngine;

public class Lookat : MonoBehaviour {

    public Transform look;
 
    // Update is called once per frame
    void Update()
    {
        // Turns toward the target every frame.
        transform.LookAt(look);
    }
}
