using UnityEngine;

public class DestroyCar : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
	}

    // Update is called once per frame
    void Update()
    {
	}
    /// <summary>
    /// Touching the ground collider ends the game through GameLogic; no receiver is required.
    /// </summary>
    void OnTriggerEnter(Collider collider) {
        if (collider.tag == "groundCollider") {
			UnityEngine.GameObject.Find("GameLogic").SendMessage("OnGameOver", 0, SendMessageOptions.DontRequireReceiver);
		}
    }
}
