/*
 * Destroys its object once the summed Time.deltaTime passes sure seconds.
 */
using UnityEngine;

public class ParKanYoket : MonoBehaviour {

	public float sure;
	private float gecenZaman;


	void FixedUpdate () {
		gecenZaman += Time.deltaTime;

		if(gecenZaman > sure){
			Destroy(gameObject );
		}
	}
}
