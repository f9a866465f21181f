/*
 * A falling shot that starts with a 0.1 collider radius and, once below y 0.5, widens it to a
 * radius chosen by the stored BalonAcik level. It then spawns the explosion under the object
 * tagged cikislar, calls the manager's Deprem and bomb sound, and destroys itself; anything below
 * y -30 is removed.
 */
using UnityEngine;

public class BalonGulle : MonoBehaviour {

	public GameObject gullePatlama; 
	[HideInInspector]
	public float saldiriGucu;
	[HideInInspector]
	public float etkiAlani;

	SphereCollider duyargaCLD;



	void Start () {

		int balonAcik = PlayerPrefs.GetInt("BalonAcik");


		// BalonAcik is used one-based, so level 1 reads element 0; the stored value must be at
		// least 1.
		etkiAlani = Setting.balonGulleRadius[balonAcik - 1];
		GetComponent<SphereCollider>().radius = 0.1f;
		duyargaCLD = GetComponent<SphereCollider>();
	}
	


	void FixedUpdate () {



		if(transform.position.y < -30)
		{
			Destroy(gameObject);
		}
		
		
		
		if(transform.position.y < 0.5f)
		{
			duyargaCLD.radius = etkiAlani;
			GameObject patla = (GameObject)Instantiate(gullePatlama,transform.position,transform.rotation);
			patla.SetActive(true);
			
			patla.transform.parent = GameObject.FindGameObjectWithTag("cikislar").transform;
			
			
			OyunYoneticisi.Instance.Deprem();
			
			SesYoneticisi.Instance.SesBomba();
			Destroy(gameObject);
		}

	}
	
	
	
	void OnTriggerEnter(Collider carpan)
	{
		if(carpan.name == "yokedici")
		{
			
			
		}
	}

}
