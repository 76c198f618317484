/*
 * Runs the level-end sequence when a collider tagged "vechile" enters this trigger. For levels 3
 * to 8 it switches to the vehicle camera, freezes the flatbed and tips the back hanger with
 * iTween. dropSand then slides and tilts the level's load before completing the level or loading
 * the story scene. Any other level reports completion to GameLogic at once. Start picks a
 * per-level delay and rotation that dropSand reads later.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;
using DG.Tweening;

public class levelLogic : MonoBehaviour
{
	public GameObject vehcileCamera;
	/// <summary>
	/// Latches so the sequence runs once, even if the trigger fires again.
	/// </summary>
	bool isLevelMeet;
	public GameObject mainControls;
	float delay;
	float rotation;
	
	// Use this for initialization
	
	void Start () {
	
		isLevelMeet = false;
		
		// Only levels 3 to 6 set values here; for other levels both stay zero, so dropSand waits
		// no extra time and tilts to x 0.
		if ( Preferences.Instance.Level == 3) {
			delay = 1.0f; rotation = -270.6f;
		} else if ( Preferences.Instance.Level == 4) {
			delay = 3.0f; rotation = 36.57f;	
		} else if ( Preferences.Instance.Level == 5) {
			delay = 3.0f; rotation = 20.67f;
		}
		 else if ( Preferences.Instance.Level == 6) {
			delay = 4.0f; rotation = 20.67f; 
		}
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
 
	}
	
	// OnTrigerEnter
	void OnTriggerEnter(Collider collider)
	{
		Debug.Log("inside collider outside");
		if (collider.tag == "vechile" && !isLevelMeet) {			
			isLevelMeet = true;			
			
			if (Preferences.Instance.Level == 3 || Preferences.Instance.Level == 4 
				|| Preferences.Instance.Level == 5  || Preferences.Instance.Level == 6 || Preferences.Instance.Level == 7
 				|| Preferences.Instance.Level == 8 ) {
							
				vehcileCamera.SetActive(true);
				mainControls.SetActive(false);
				if ( Preferences.Instance.Level == 4 || Preferences.Instance.Level == 5 || Preferences.Instance.Level == 6 
					 || Preferences.Instance.Level == 7 || Preferences.Instance.Level == 8) {
				// levelMaterials is indexed from level 3, so level 5 uses element 2. Each child
				// loses its Rigidbody and BoxCollider before the load is tweened. Level 3 skips
				// this step.
				for(int i = 0; i < GameObject.Find("GameLogic").GetComponent<GameLogic>().levelMaterials[Preferences.Instance.Level-3].transform.childCount ;i++) {
					
					Destroy(GameObject.Find("GameLogic").GetComponent<GameLogic>().levelMaterials[Preferences.Instance.Level-3].transform.GetChild(i).GetComponent<Rigidbody>());
					Destroy(GameObject.Find("GameLogic").GetComponent<GameLogic>().levelMaterials[Preferences.Instance.Level-3].transform.GetChild(i).GetComponent<BoxCollider>());
				}				
				}
				if(GameObject.Find("RCCDemoSceneMainCamera") != null) {
					GameObject.Find("RCCDemoSceneMainCamera").SetActive(false);
				}
				GameObject.Find("blueMark").SetActive(false);
				GameObject.Find("Flatbed").GetComponent<Rigidbody>().isKinematic = true;
				GameObject.Find("Flatbed").GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
				GameObject.Find("Body_LOD0").GetComponent<BoxCollider>().enabled = false;
				
				// When the 2-second hanger rotation finishes, iTween calls dropSand on this object
				// by name.
				iTween.RotateTo(GameObject.Find("backHanger"),iTween.Hash("x", -23.82f ,"time",2.0f,
					 "EaseType",iTween.EaseType.linear,"onComplete","dropSand"
					,"onCompleteTarget",this.gameObject));
		
			} else {
				// DontRequireReceiver keeps SendMessage from raising an error if nothing on
				// GameLogic handles OnLevelComplete.
				GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0.1, SendMessageOptions.DontRequireReceiver);
			
			}
		}
	} // OnTrigerEnter Ends
	
	IEnumerator dropSand()
	{
		iTween.MoveTo(GameObject.Find("GameLogic").GetComponent<GameLogic>().levelMaterials[Preferences.Instance.Level-3],iTween.Hash("z",-0.06126289f ,"y",-0.0057f  ,
			"time",2.0f,"islocal",true,"EaseType",iTween.EaseType.linear,"onComplete", "" ,"onCompleteTarget",this.gameObject));
		
		iTween.MoveTo(GameObject.Find("GameLogic").GetComponent<GameLogic>().levelMaterials[Preferences.Instance.Level-3],iTween.Hash("z",-0.06126289f ,"y",-0.0057f  ,
			"time",2.0f,"islocal",true,"EaseType",iTween.EaseType.linear,"onComplete", "" ,"onCompleteTarget",this.gameObject));
		
        // Waits out the 2-second move before the 0.4-second tilt to the per-level angle.
        yield return new WaitForSeconds(2.0f);
		iTween.RotateTo(GameObject.Find("GameLogic").GetComponent<GameLogic>().levelMaterials[Preferences.Instance.Level-3],iTween.Hash("x",rotation ,
			"time",0.4f,"islocal",true,"EaseType",iTween.EaseType.linear,"onComplete", "" ,"onCompleteTarget",this.gameObject));
		
		yield return new WaitForSeconds(delay);
		
		// Levels 5 and 7 load the story scene instead of completing. Level 5 sets isComeFromLevel5
		// to true, and level 7 sets isComeFromLevel6 to false.
		if ( Preferences.Instance.Level == 5) {
						StartCoroutine(enableLevelStory());
			GameManager.Instance.isComeFromLevel5 = true;
		} else if ( Preferences.Instance.Level == 7) {
			StartCoroutine(enableLevelStory());
			GameManager.Instance.isComeFromLevel6 = false;
		} else {
			GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0.1,SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	IEnumerator enableLevelStory()
	{
		
		GameObject.Find("GameLogic").GetComponent<GameLogic>().miniMap.SetActive(false);
		
		yield return new WaitForSeconds(0.8f);
		// Level is incremented before scene index 1 loads, so that scene sees the next level
		// number.
		Preferences.Instance.Level++;
		Application.LoadLevel(1);
	}
}
