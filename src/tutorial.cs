/*
 * Runs a tutorial in mode 1 that reveals one control at a time. After a 2-second wait,
 * showNextButton enables buttons[count] and parents the matching popup to it. onButtonUp then
 * hides that popup, advances count and starts the next step. disablePlayerButtons restarts the
 * sequence for two player controls, with limit shifting popup indices past the first five. count,
 * arrCount and limit are the state these calls share.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class tutorial : MonoBehaviour {
	
	public GameObject[] buttons;
	public GameObject[] tutPopups;
	private int count ;
	private bool isItemClicked;
	int arrCount;
	int limit;
	
	
	void Start () {
		if (GameManager.Instance.selectedMode == 1) {
			
			if(!GameManager.Instance.isPlayerEnabled) { 
				// Without the player, five vehicle controls are taught; with it, only two.
				arrCount = 5;
			} else {
				arrCount = 2;
			}
		
			for (int i =0;i<arrCount; i++) {
			
				// Only slots already filled in the inspector are replaced, by the mainControls
				// child at the same index; a null slot stays null.
				if (buttons[i] != null) {
					buttons[i] = GameObject.Find("mainControls").transform.GetChild(i).gameObject;
					}	
				}
				disableAllButtons();
				StartCoroutine(showNextButton());
			}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator showNextButton()
	{
		Debug.Log("inside show next button");
		if (GameManager.Instance.selectedMode == 1) {
			yield return new WaitForSeconds(2.0f);
				// Steps stop once count reaches arrCount, so the final release shows no new popup.
				if (count < arrCount)
					{
						Debug.Log("counter :" + count);
						
						if(!GameManager.Instance.isPlayerEnabled) { 
							buttons[count].GetComponent<RCCUIController>().enabled = true;
							buttons[count].GetComponent<UnityEngine.UI.Button>().enabled = true;
						}
							buttons[count].GetComponent<EventTrigger>().enabled = true;
							// The popup index is count plus limit. limit is 0 for vehicle controls
							// and 5 after disablePlayerButtons, so player step 1 uses popup 6.
							tutPopups[count + limit].SetActive(true);
							tutPopups[count + limit].transform.parent = buttons[count].transform;
							tutPopups[count + limit].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
							// Popups for steps 0, 1, 4, 5 and 6 sit 80 units left of the button;
							// steps 2 and 3 sit 20 right and 40 up.
							if ( count == 0 || count == 1 || count == 4 || count == 5 || count == 6) {
								
								tutPopups[count + limit].GetComponent<RectTransform>().localPosition = new Vector3(-80.0f, 0.0f, 0.0f);
							}
							if (count == 2 || count == 3) {
								
								tutPopups[count + limit].GetComponent<RectTransform>().localPosition = new Vector3(20.0f, 40.0f, 0.0f);	
							}
							// Arms onButtonUp so one release advances exactly one step.
							isItemClicked = true;
					}
					
		}
	}
	
	
	
	void disableAllButtons()
	{
		if (GameManager.Instance.selectedMode == 1) {
			// Always reads the first five slots, so buttons needs at least five entries in mode 1.
			for (int i =0;i<5; i++) 
			{
				if (buttons[i] != null) {
					buttons[i].GetComponent<RCCUIController>().enabled = false;
					buttons[i].GetComponent<UnityEngine.UI.Button>().enabled = false;
					buttons[i].GetComponent<EventTrigger>().enabled = false;
				}
			}
		}
	}
	
	public void onButtonUp()
	{
		if (isItemClicked)
		{
			isItemClicked = false;
			tutPopups[count + limit].SetActive(false);	
			// In player mode the trigger stays enabled and only the persistent PointerUp
			// onButtonUp listener is turned off, so other callbacks on that control keep working.
			if(!GameManager.Instance.isPlayerEnabled) { 
				buttons[count].GetComponent<EventTrigger>().enabled = false;	
			} else {
				SetEventTriggerState( buttons[count].gameObject.GetComponent<EventTrigger>(), EventTriggerType.PointerUp, "onButtonUp", UnityEngine.Events.UnityEventCallState.Off );
						
			}
			Debug.Log("counter :" + count);
			if (count < arrCount) {
				count++;		
				StartCoroutine(showNextButton());		
			}
		}
	}
	
	
	/*
	 * Assign tutorial value for player components
	 */
	public void assignValues()
	{
		// Filled slots 0 and 1 become children 1 and 2 of "DualTouchControls (1)", and their
		// EventTriggers are switched off.
		for (int i =0;i<2; i++) 
		{
			if (buttons[i] != null) {
				buttons[i] = GameObject.Find("DualTouchControls (1)").transform.GetChild(i+1).gameObject;
				if (i != 2) {
					GameObject.Find("DualTouchControls (1)").transform.GetChild(i+1).GetComponent<EventTrigger>().enabled = false;
				}
			}	
		}
	}
	
	/*
	 * Player Controls To be disabled in beginning 
	 * Buttons assigned.
	 */
	
	public void disablePlayerButtons()
	{
		// Resetting count and setting limit to 5 makes the player steps use popups 5 and 6.
		count = 0;
		limit = 5;
		
		if (GameManager.Instance.selectedMode == 1) {
			arrCount = 2;
			Debug.Log("inside disable buttons");
			StartCoroutine(showNextButton());
			for (int i =0;i<2; i++) 
			{
				
				// Slot 0's trigger stays on; slot 1 is turned off until showNextButton re-enables
				// it for its step.
				if (buttons[i] != null && i != 0) {
					buttons[i].GetComponent<EventTrigger>().enabled = false;
				}	
			}
		}
	}
	
	
	
	/// <summary>
	/// Checks every trigger entry and each of its persistent listeners, setting the state of each
	/// listener whose method name and event type both match. Listeners added at runtime are not
	/// counted by GetPersistentEventCount.
	/// </summary>
	void SetEventTriggerState (EventTrigger ET, EventTriggerType ETType, string MethodName, UnityEngine.Events.UnityEventCallState NewState) {
		
  		for (int i = 0; i < ET.triggers.Count; i++) {
			
	    EventTrigger.Entry Entry = ET.triggers[i];
		
		Debug.Log("    Triggers[i] " + Entry);
		Debug.Log("    eventID " + Entry.eventID);
		
		EventTrigger.TriggerEvent Callback = Entry.callback; // this is our UnityEvent
		Debug.Log("    callback " + Callback);
        for (var j = 0; j < Callback.GetPersistentEventCount(); j++) {
		        Debug.Log("        " + Callback.GetPersistentMethodName(j) + " " + Callback.GetPersistentTarget(j) + " " + Entry.eventID);
          	if (Callback.GetPersistentMethodName(j) == MethodName && Entry.eventID == ETType ) {
			        Debug.Log("Set State to " + NewState);
          		Callback.SetPersistentListenerState(j, NewState);
				}
      	}
  	}
  }
	
	
}
