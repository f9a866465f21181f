/*
 * Moves isinlamaAna forward from silahXPos along an easing curve each physics step and destroys it
 * once half of toplamSure has passed; the reach is Setting.isinlamaDerece times 5, capped at x 18.
 */
using UnityEngine;

public class IsinlamaSCR : MonoBehaviour {

	public float toplamSure;
	float gecenZaman2;
	float oG;

	float isinMesafe;
	float silahXPos;


	public float hiz;

	public int kureCapi;
	public Transform buzKuresi;

	public GameObject isinlamaAna;


	void FixedUpdate () {
		AnaIslem();
	}
	

	void Start () {

		silahXPos = OyunYoneticisi.Instance.silahXPos;
		isinMesafe = Setting.isinlamaDerece * 5;

		AnaIslem ();
		gecenZaman2 = 0;
		oG = 0;
		isinlamaAna.transform.position = new Vector3(0,0,0);
	}

	void AnaIslem()
	{
		if(oG<0.5f)
		{
			gecenZaman2 += Time.deltaTime;
			oG = gecenZaman2/toplamSure;
			
			// sIn climbs from 0 to 1 as oG goes from 0 to 0.5. With isinlamaDerece 2 the reach is
			// 10, and oG 0.25 gives 0.75, so x = silahXPos + 7.5.
			float o = sIn(oG);
			
			isinlamaAna.transform.position = new Vector3(o * isinMesafe + silahXPos,0.2f,0);
			
			if(isinlamaAna.transform.position.x > 18f)
			{
				isinlamaAna.transform.position = new Vector3(18f,0.2f,0);
			}
		}
		else
		{
			Destroy(isinlamaAna);
		}
	}

	public float sIn(float s)
	{
		return - 4 * (s * s - s);
	}

}
