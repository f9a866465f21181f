/*
 * Moves a carrier along x by hiz every physics step on a fixed arc. Once it passes two units
 * before the manager's silahXPos, it starts GulleUret a single time, which releases one shot per
 * stored BalonAcik level, 0.5 s apart, as children of the carrier. The carrier is destroyed past x
 * 30.
 */
using UnityEngine;
using System.Collections;

public class BalonHareket : MonoBehaviour {


	// hareket icin
	public float hiz;
	public GameObject gullePRF;
	public bool gulleAtti;

	float z;

	
	public float silahXPos;

	int balonAcik;



	// Use this for initialization
	void Start () {


		silahXPos = OyunYoneticisi.Instance.silahXPos - 2;

		balonAcik = PlayerPrefs.GetInt("BalonAcik");		
	}
	
	void FixedUpdate () {



		if(!gulleAtti)
		{
			if(transform.position.x >= silahXPos)
			{

				StartCoroutine("GulleUret");
			}


		}
	
		transform.Translate(hiz,0,0);


		// parabol icin
		if(transform.position.x <=0)
		{
			z = Mathf.Abs(transform.position.x + 4)/28;

		}
		
		if(transform.position.x>0)
		{
			z = (transform.position.x + 4)/28;
			
		}
		
		// Arc trace: x -4 gives z 0 and y 6.5, x 10 gives z 0.5, w 1 and the low point y 4.5, and
		// x 24 gives z 1 and y 6.5 again.
		float w = sIn(z);
		
		transform.position=new Vector3(transform.position.x , 6.5f - (w * 2),transform.position.z);


		if(transform.position.x > 30)
		{
			Destroy(gameObject);
		}
		
		
	}





	int atilanGulle;
	public IEnumerator GulleUret()
	{
		gulleAtti = true;

		while(atilanGulle < balonAcik)
		{
			GameObject yeniGulle = (GameObject)Instantiate(gullePRF,gullePRF.transform.position,gullePRF.transform.rotation);
			yeniGulle.transform.parent = transform;
			yeniGulle.SetActive(true);
			yeniGulle.GetComponent<Rigidbody>().isKinematic = false;
			
			yeniGulle.GetComponent<SphereCollider>().enabled = true;

			//ses icin
			SesYoneticisi.Instance.SesGulleHava();


			yield return new WaitForSeconds(0.5f);
			atilanGulle++;
		}
		
		
		StopCoroutine("GulleUret");
	}


	float sIn(float s)
	{
		return -4 * (s * s - s);
	}



}
