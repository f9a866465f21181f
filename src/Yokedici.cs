/*
 * Destroys any object tagged "ok" that enters its trigger; Start and Update do nothing.
 */
using UnityEngine;

public class Yokedici : MonoBehaviour {
	
	void Start () {
		
	}

	void Update () {
		
	}

	private void OnTriggerEnter(Collider carpan){
		if(carpan.tag == "ok"){
			Destroy(carpan.gameObject);
		}
	}
}
