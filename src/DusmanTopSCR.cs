/*
 * Fires on a timer read from Setting.dusmanTopUretimARR at
 * OyunYoneticisi.Instance.hangiSehirYuklendi. The CubukSeviye loop waits that interval and calls
 * AtesEt. AtesEt skips the shot when dostListe is empty; otherwise it scales the launch force by
 * the mean x of the listed units and runs Ates for one animated shot. AtisDursun pauses and
 * resumes the loop.
 */
using UnityEngine;
using System.Collections;

public class DusmanTopSCR : MonoBehaviour {


	float dusmanUretimAra;

	public UILabel levelXLBL;

	public GameObject gullePRF;
	
	float gZ;
	
	int canDurumu;

	float s;
	float a;
	float t;
	float o;

	float ucanUretimRandom;


	// Use this for initialization
	void Start () {

	
		dusmanUretimAra = Setting.dusmanTopUretimARR[OyunYoneticisi.Instance.hangiSehirYuklendi];

		// Started by name so that AtisDursun can stop it with StopCoroutine using the same string.
		StartCoroutine ("CubukSeviye");

	}


	public void AtisDursun(bool dur)
	{
		if(dur)
		{
			StopCoroutine ("CubukSeviye");
		}
		else
		{
			StartCoroutine ("CubukSeviye");
		}
	}


	IEnumerator CubukSeviye()
	{
		while(true)
		{
			yield return new WaitForSeconds(dusmanUretimAra);
			
			AtesEt ();
		}
	}




	void AtesEt()
	{

		int dostSayisi = OyunYoneticisi.Instance.dostListe.Count;

		if(dostSayisi > 0)
		{

			// A mean x of 10 gives 0.5, and a mean of 14 or more is clamped to 0.3; there is no
			// upper clamp, so a negative mean gives more than 1.
			atisCar = 1 - xOrt()/20f;


			if(atisCar < 0.3f)
			{
				atisCar = 0.3f;
			}

			StartCoroutine("Ates");
		}
	}





	float atisCar;
	public IEnumerator Ates()
	{
		while(true)
		{
	
			GetComponent<Animation>().Play("topAtisAnim");
			yield return new WaitForSeconds(0.323f);

			SesYoneticisi.Instance.SesHavan();
			GameObject yeniGulle = (GameObject)Instantiate(gullePRF,gullePRF.transform.position,gullePRF.transform.rotation);

			yeniGulle.transform.parent = GameObject.FindGameObjectWithTag("cikislar").transform.parent;

			yeniGulle.GetComponent<Rigidbody>().isKinematic = false;
			yeniGulle.GetComponent<Renderer>().enabled = true;
			
			// an adds an eighth of the gap below 1: atisCar 0.5 gives a force of (-196.875, 337.5,
			// 0), atisCar 0.3 gives (-135.625, 232.5, 0), and atisCar 1 gives (-350, 600, 0).
			float an = (1 - atisCar)/8 ;
			yeniGulle.GetComponent<Rigidbody>().AddForce(-350 * (atisCar + an),600 * (atisCar + an) ,0);			
			yeniGulle.GetComponent<Collider>().enabled = true;

			OyunYoneticisi.Instance.okcuHedefListe.Add(yeniGulle.transform);
			
			// With more than two entries in savunmaHattiListe, the new shot is moved to index 0 of
			// okcuHedefListe; otherwise it stays at the end.
			if(OyunYoneticisi.Instance.savunmaHattiListe.Count > 2)
			{
				if(OyunYoneticisi.Instance.okcuHedefListe.Count == 0 )
				{
					OyunYoneticisi.Instance.okcuHedefListe.Add(yeniGulle.transform);
				}

				if(OyunYoneticisi.Instance.okcuHedefListe.Count > 0)
				{
					OyunYoneticisi.Instance.okcuHedefListe.Remove(yeniGulle.transform);
					OyunYoneticisi.Instance.okcuHedefListe.Insert(0, yeniGulle.transform);
				}
			}
								
			// Stopping by name ends this run at the next yield, so each start fires one shot.
			StopCoroutine("Ates");
			yield return null;
		}
		
		
	}


	float xOrt()
	{

		xD = 0;
		
		int dostSayisi = OyunYoneticisi.Instance.dostListe.Count;
		int canliSayisi = 0;
	
		for(int i = 0 ; i< dostSayisi; i++)
		{
			if(OyunYoneticisi.Instance.dostListe[i] != null)
			{
				xD += OyunYoneticisi.Instance.dostListe[i].transform.position.x;
				canliSayisi++;
			}
		}
		
		// Null entries count in neither the sum nor the divisor; with none alive the mean stays 0.
		xD = xD / Mathf.Max(canliSayisi, 1);
		
		return xD;
		

	}


	float xD;
}
