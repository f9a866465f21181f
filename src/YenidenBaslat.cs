/*
 * Swaps the attached UILabel's text to Turkish when the device language is Turkish.
 */
using UnityEngine;

public class YenidenBaslat : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if(Application.systemLanguage == SystemLanguage.Turkish)
		{
			GetComponent<UILabel>().text = "Yeniden\nSAVAS";
		}	
	
	}
}
