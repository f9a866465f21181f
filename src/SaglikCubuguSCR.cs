/*
 * Shows a health ratio by sliding the material texture and turns the bar toward the main camera.
 */
using UnityEngine;

public class SaglikCubuguSCR : MonoBehaviour {
	
	[HideInInspector]
	public float oran = 1.0f;
	
	void FixedUpdate () {
		// For example, oran 1 gives offset 0 and oran 0.5 shifts it by 0.25.
		gameObject.GetComponent<Renderer>().material.mainTextureOffset = new Vector2 ((1.0f - oran)/2.0f, 0.0f);
		if(Camera.main!=null)	{transform.LookAt(Camera.main.transform);}
	}
}
