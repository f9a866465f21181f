/*
 * Each physics step, rotates by dY times h degrees per axis.
 */
using UnityEngine;

public class Yeldegirmeni : MonoBehaviour {
	public Vector3 dY;
	public float h;
	
	void Start () {
		
	}
	void FixedUpdate () {
		transform.Rotate(new Vector3(dY[0] * h,dY[1] * h,dY[2] * h));

	}
}
