/*
 * Swaps the attached UILabel's text to Turkish when the device language is Turkish.
 */
using UnityEngine;

public class AltinAlLBL : MonoBehaviour {


	// Use this for initialization
	void Start () {


		if(Application.systemLanguage == SystemLanguage.Turkish)
		{
			GetComponent<UILabel>().text = "Altin\nal";
		}		
	}
}
