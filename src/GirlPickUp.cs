/*
 * Runs a pick-up and drop-off task through this object's trigger. Staying in the Start zone brakes
 * the rigidbody, and after 3 s the girl is marked picked up, the End point appears and the arrow
 * retargets to it. Reaching End shows a thank-you and completes the level 2 s later.
 */
using UnityEngine;
using System.Collections;

public class GirlPickUp : MonoBehaviour
{
    public GameObject girlinCar;
    public Transform end;
    public Transform start;
    public GameObject story;
    public UnityEngine.UI.Text info;
    // The pick-up and the drop-off each start once, not on every step in their zone.
    bool isPickingUp, isDropped;

    // Use this for initialization
    void Start()
    {
        end.gameObject.SetActive(false);
        // Reset at start so that a value left over from an earlier run does not block the cancel
        // in OnTriggerExit.
        GameManager.Instance.isGirlPickUp = false;

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Start")
        {
            // Scales velocity by 0.9 every physics step, so after ten steps about 35% of the speed
            // is left.
            gameObject.GetComponent<Rigidbody>().velocity *= 0.9f;
            if (!isPickingUp)
            {
                isPickingUp = true;
                StartCoroutine(pickDone());
            }
            story.SetActive(true);
            info.text = "Stop and Wait For Seconds.";
        }
        // End is inactive until pickDone runs, so this branch cannot fire before the pick-up.
        if (col.gameObject.tag == "End" && !isDropped)
        {
            isDropped = true;
            story.SetActive(true);
            info.text = "Thank You Man";
            StartCoroutine(LateLevelResponce());
        }
    }
    void OnTriggerExit(Collider col)
    {
        // Leaving the start zone before pickDone finishes cancels the pending pick-up, shows a
        // warning and hides the drop-off point.
        if (col.gameObject.tag == "Start" && !GameManager.Instance.isGirlPickUp)
        {
            StopAllCoroutines();
            isPickingUp = false;
            story.SetActive(true);
            info.text = "You Must PickUp Girl And Drop It.";
            end.gameObject.SetActive(false);
        }
    }
    IEnumerator pickDone()
    {
        yield return new WaitForSeconds(3f);
        girlinCar.SetActive(false);
        GameManager.Instance.isGirlPickUp = true;
        end.gameObject.SetActive(true);
        start.gameObject.SetActive(false);
        info.text = "Now Good Drop the Girl to Her House";
        StartCoroutine(storyFalse());
        // Replaces entry 4 of ArrowManageMent.levelTargets with the drop-off point, so that array
        // needs at least five entries.
        UnityEngine.GameObject.Find("Arrow").GetComponent<ArrowManageMent>().levelTargets[4] = end;
    }
    IEnumerator storyFalse()
    {
        yield return new WaitForSeconds(5f);

        story.SetActive(false);
    }

    IEnumerator LateLevelResponce()
    {
		yield return new WaitForSeconds(2f);
		UnityEngine.GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0, SendMessageOptions.DontRequireReceiver);
    }
}
