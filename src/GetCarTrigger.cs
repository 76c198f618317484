using UnityEngine;
using System.Collections;

public class GetCArTrigger : MonoBehaviour {
   bool isDelivered;

   /// <summary>
   /// Fires every physics step while a Car stays; isDelivered sends completion once, after the 3
   /// second delay.
   /// </summary>
   void OnTriggerStay(Collider collider) {
        Debug.Log("***************************************************" + collider.tag);
        if (collider.gameObject.tag == "Car" && !isDelivered) {
            isDelivered = true;
            print(collider.name);
           StartCoroutine(wingamefunction());
        }
    }

    IEnumerator wingamefunction()
    {
		yield return new WaitForSeconds(3f);
		UnityEngine.GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0, SendMessageOptions.DontRequireReceiver);
    }

}
