/*
 * Scrolls the texture offset upward by 1/50 per second, wrapping to 0 after 50 seconds.
 */
using UnityEngine;

public class Selale : MonoBehaviour {
	private float v ;

	
	void FixedUpdate () {
		
		v += Time.deltaTime/50;
		if(v > 1) {
		v = 0;
		}
		GetComponent<Renderer> ().material.mainTextureOffset = new Vector2 (0, v);
	}
}
