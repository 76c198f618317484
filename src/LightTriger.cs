/*
 * Sends OnGameOver to GameLogic on every physics step a Foot- or Player-tagged collider stays in
 * this trigger, except while GameManager's rewardvideoresume flag is set.
 */
using UnityEngine;

public class LightTriger : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {



    }
    void OnTriggerStay(Collider collider)
    {
        Debug.Log("***************************************************" + collider.tag);
        if (collider.gameObject.tag == "Foot" || collider.gameObject.tag == "Player")
        {
			if(!GameManager.Instance.rewardvideoresume){
				UnityEngine.GameObject.Find("GameLogic").SendMessage("OnGameOver", 0, SendMessageOptions.DontRequireReceiver);
			}
        }
    }
}
