using UnityEngine;
using UnityEngine.UI;

public class UpdateText : MonoBehaviour {
	
	public Text speedText;
	public Text timeText;
	
	bool firstTime;
	// Use this for initialization
	void Start () {
		firstTime = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		// Shows velocity magnitude times 3, rounded up, so 10 m/s reads 30.
		speedText.text = Mathf.Ceil(GetComponent<Rigidbody>().velocity.magnitude * 3).ToString();
		
	}
	
}
