/*
 * Sets this object's Light intensity once at start from the level number: 0 for level 6, 0.4 for
 * levels 1 and 8, and 1.1 for every other level.
 */
using UnityEngine;

public class DayNightLight : MonoBehaviour
{
	void Start ()
	{
		if (Preferences.Instance.Level == 6)
		{
			gameObject.GetComponent<Light>().intensity=0.0f;
		} 
		else if(Preferences.Instance.Level == 1 || Preferences.Instance.Level == 8)
		{
			gameObject.GetComponent<Light>().intensity=0.4f;
		}else 
		{
			gameObject.GetComponent<Light>().intensity=1.1f;
		}
	}

	// Update is called once per frame
	void Update () 
	{
	}
}
