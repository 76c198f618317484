using UnityEngine;
using System.Collections;

public class GetCArTrigger : MonoBehaviour {

   /// <summary>
   /// Fires every physics step while a Car stays, so completion can be sent several times after the
   /// 3 second delay.
   /// </summary>
   void OnTriggerStay(Collider collider) {
        Debug.Log("***************************************************" + collider.tag);
        if (collider.gameObject.tag == "Car") {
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
