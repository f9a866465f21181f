/*
 * Parents itself under the silinecekAskerTG object and self-destructs once "yagmaci" passes 97%
 * played.
 */
using UnityEngine;

public class YagmaciYoket : MonoBehaviour {
	
	void Start () {
		transform.parent = GameObject.FindGameObjectWithTag("silinecekAskerTG").transform;
	}

	void FixedUpdate () {
		if(GetComponent<Animation>()["yagmaci"].normalizedTime > 0.97f){
			Destroy(gameObject);
		}
	}
}
