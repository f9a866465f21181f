/*
 * The stored DondurucuAcik level, which must be at least 1, sets how long the effect stays, the
 * sphere size (5, 10 or 20) and the particle start size (7, 17 or 27). One coroutine grows the
 * sphere; the other waits, clears Siparis.dondurucuSahnede, and destroys buzAna 0.2 s later.
 */
using UnityEngine;
using System.Collections;

public class dondurucuKureSCR : MonoBehaviour {

	int beklemeSuresi;

	public Transform buzKuresi;
	public GameObject buzAna;

	public ParticleSystem cevrePar;

	int dondurucuDerece;
	float kureCapi;
	float silahXpos;

	void Start () {
		int dondurucuDerece = PlayerPrefs.GetInt("DondurucuAcik");

		beklemeSuresi = Setting.dondurucuSahneSuresi[dondurucuDerece -1];

		if(dondurucuDerece == 1)
		{
			kureCapi = 5;
		}
		if(dondurucuDerece == 2)
		{
			kureCapi = 10;
		}
		if(dondurucuDerece == 3)
		{
			kureCapi = 20;
		}

		cevrePar.startSize = dondurucuDerece * 10 - 3;

		StartCoroutine ("AnaIslem");
		StartCoroutine ("KureBuyume");

	}

	IEnumerator AnaIslem()
	{
		yield return new WaitForSeconds(beklemeSuresi);
		Siparis.dondurucuSahnede = false;
		yield return new WaitForSeconds (0.2f);

		Destroy(buzAna);
	}

	float gecenZaman;

	IEnumerator KureBuyume()
	{
		while(gecenZaman < 0.26f)
		{
			gecenZaman += Time.deltaTime;
			// Doubling the time makes the scale peak at kureCapi when 0.25 s has passed; the loop
			// stops after 0.26 s at about 0.998 of that.
			float o = sIn(gecenZaman * 2);
			buzKuresi.transform.localScale = new Vector3(o * kureCapi,o * kureCapi,o * kureCapi);

			yield return null;
		}
	}

	public float sIn(float s)
	{
		return - 4 * (s * s - s);
	}

}
