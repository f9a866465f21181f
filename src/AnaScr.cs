/*
 * On start, copies the inspector's ToplamAltin into the shared Degiskenler.toplamAltin, sets
 * hedefCan to 20 and mevcutCan to 0, and shows Security.userCoin on altinLBL; each physics step
 * then grows xKay by deltaTime/500.
 */
using UnityEngine;



public class AnaScr : MonoBehaviour {

	public UILabel altinLBL;
	public GameObject Cikislar;
	public GameObject SesAna;
	public GameObject SahneAna;

	public int ToplamAltin;

	public GameObject bulutObj;
	float xKay;

	public UISlider topYukUIS;
	public Transform Top01;

	void Start () {

		IlkDegerler();
	}
	
	void FixedUpdate () {
		BulutKaydir();
		TopYukseklik();

	}



	void Update () {

	}

	void IlkDegerler()
	{
		Degiskenler.toplamAltin = ToplamAltin;
		Degiskenler.hedefCan = 20;
		Degiskenler.mevcutCan = 0;
		
		altinLBL.text = Security.userCoin.ToString();

	}

	void BulutKaydir()
	{
		xKay = xKay + Time.deltaTime/500;
	}

	void TopYukseklik()
	{


	}

}
