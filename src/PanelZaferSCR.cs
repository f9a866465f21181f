/*
 * Runs the victory panel. AltinSay first works out rewards through BaslangicDegerler and
 * BuyukZafer and adds them to the Security totals. It then pops the title, counts gold and
 * crystals up on the labels, and shows the buttons. The large bonus from Setting is paid once per
 * city, tracked by a PlayerPrefs key, and otherwise a flat bonus is paid. SahneyiTemizleYukle
 * resets state and restarts ordering so play can continue.
 */
using System.Collections;
using UnityEngine;

public class PanelZaferSCR : MonoBehaviour {
	public UILabel		altinLBL;
	public UILabel		kristalLBL;
	public UILabel		zaferLBL;

	bool		buyukZaferBL;
	int			sonFethedilenSehir;
	int			hangiSehirYuklendi;
	int			sayilacakAltin;
	int			sayilacakKristal;
	
	public GameObject btnKarargah, btnSonraki, panelGosterge, panelZafer, loadingObj;
	public UISprite zaferSPR;
	
	Localization 	Lang;
	int				sehirDahaOnceAlindi;
	string			zaferSTR;
	float			lSgZ;
	
	void Awake(){
		if (Lang == null)
		{
			Lang = Localization.instance;
		}
	}

	public IEnumerator AltinSay() {
		BaslangicDegerler();
		btnKarargah.SetActive(false);
		btnSonraki.SetActive(false);
	
		yield return new WaitForSeconds(0.1f);
		panelGosterge.SetActive(false);
		
		float 		gecenZaman=0;
		Vector3 	altIlkDeg = altinLBL.transform.localScale;
		Vector3 	krsIlkDeg = kristalLBL.transform.localScale;
		Vector3 	zaferIlkDeg = zaferLBL.transform.localScale;
		
		// Replaces any old silinecekAskerTG object with a hidden cylinder under cikislar.
		// YagmaciYoket parents itself to this tag, so destroying the old object also removes its
		// children.
		GameObject gO = GameObject.FindGameObjectWithTag("silinecekAskerTG");
		Destroy(gO);
		gO = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
		gO.GetComponent<Renderer>().enabled = false;
		gO.tag = "silinecekAskerTG";
		gO.name = "_silinecekAsker";
		gO.transform.parent = GameObject.FindGameObjectWithTag("cikislar").transform;
		
		// s = 2t runs from 0 to 1 over half a second, giving sIn one full rise and fall.
		while (gecenZaman < 0.5f){
			gecenZaman += Time.deltaTime;
			sIn(gecenZaman*2, zaferIlkDeg, zaferLBL.transform);
			yield return null;	
		}
		
		// Counts the last 51 values, for example 250 to 300 for a reward of 300, with at least one
		// frame between updates.
		for(int i = sayilacakAltin-50; i < sayilacakAltin+1; i++){
			yield return new WaitForSeconds(0.001f);
			altinLBL.text = "+ " + i.ToString();
		}
		
		gecenZaman = 0;
		while (gecenZaman < 0.5f){
			gecenZaman += Time.deltaTime;
			sIn(gecenZaman*2, altIlkDeg, altinLBL.transform);
			yield return null;	
		}
		
		// A crystal reward of 0 skips the loop, so the label keeps its "0".
		for(int i = 1; i < sayilacakKristal+1; i++){
			yield return new WaitForSeconds(0.001f);
			kristalLBL.text = "+ " + i.ToString();
		}
		
		gecenZaman = 0;
		while (gecenZaman < 0.5f){
			gecenZaman += Time.deltaTime;
			sIn(gecenZaman*2, krsIlkDeg, kristalLBL.transform);
			yield return null;	
		}
		
		if(buyukZaferBL){
			btnKarargah.SetActive(true);
		} else {
			btnKarargah.SetActive(true);
			btnSonraki.SetActive(true);
		}
		
		SesYoneticisi.Instance.GetComponent<AudioSource>().Stop();
		yield return null;
		StopCoroutine("AltinSay");
	}
	
	void BaslangicDegerler(){
		altinLBL.text 			= "0";
		kristalLBL.text 		= "0";
		
		buyukZaferBL 			= OyunYoneticisi.Instance.buyukZaferBL;
		hangiSehirYuklendi		= OyunYoneticisi.Instance.hangiSehirYuklendi;
		// The key joins the name with the city index. A missing key reads 0, so the first big
		// victory gets the large bonus and stores 1.
		sehirDahaOnceAlindi		= PlayerPrefs.GetInt("sehirDahaOnceAlindi"+hangiSehirYuklendi);

		if(sehirDahaOnceAlindi != 1 && buyukZaferBL){
			sayilacakKristal	= Setting.bonusBuyukKristal[hangiSehirYuklendi];
			sayilacakAltin		= Setting.bonusBuyukAltin[hangiSehirYuklendi];
			PlayerPrefs.SetInt("sehirDahaOnceAlindi"+hangiSehirYuklendi, 1);
		}else{
			sayilacakAltin 		= Setting.bonusAltin;
			sayilacakKristal 	= Setting.bonusKristal;
		}
		
		BuyukZafer();
	}
	
	void BuyukZafer(){
		
		sonFethedilenSehir	 	= PlayerPrefs.GetInt("sonFethedilenSehir");
		hangiSehirYuklendi	 	= OyunYoneticisi.Instance.hangiSehirYuklendi;

		// Totals are increased here, before any counting animation runs.
		Security.userCoin		+= sayilacakAltin;
		Security.userCristal	+= sayilacakKristal;
		
		if(buyukZaferBL){
			btnKarargah.transform.localPosition = new Vector3(0, -280, 0);
			btnSonraki.SetActive(false);
			zaferSPR.spriteName = "victory";
			zaferSTR = "Bigvictory";
			// With the stored value at -1, any city index 0 or higher passes the check below, so
			// the stored value only grows.
			if(PlayerPrefs.GetInt("ilkSehirFethedildi") == -1){
				sonFethedilenSehir = -1;
			}
			if(hangiSehirYuklendi > sonFethedilenSehir){
				PlayerPrefs.SetInt("sonFethedilenSehir", hangiSehirYuklendi);
			}
			PlayerPrefs.SetInt("ilkSehirFethedildi", 1);
		}else{
			zaferSPR.spriteName = "victoryK";
			zaferSTR = "Victory";
		}
		
		zaferLBL.text = Lang.Get(zaferSTR);
	}
	
	public void sIn(float s, Vector3 ilkDeg, Transform _tr){
		// a = 4s(1−s) is 0 at s 0 and s 1 and 1 at s 0.5, so each axis grows by up to 1 and
		// returns to its start. For example, s 0.25 adds 0.75.
		float a = -4 * (s * s - s);
		_tr.localScale = new Vector3(ilkDeg.x + a, ilkDeg.y + a, ilkDeg.z + a);
	}
	
	public void SahneyiTemizleYukle(){
		StartCoroutine("panelZaferKapat");
	}
	
	IEnumerator panelZaferKapat(){
		Degiskenler.dost01Siparis = 0;
		Degiskenler.dost02Siparis = 0;
		Degiskenler.dost03Siparis = 0;
		
		OyunYoneticisi.Instance.savunmaHattiListe.Clear();
		panelZafer.GetComponent<Animation>().Play("popupClose");
		panelGosterge.SetActive(true);
		panelZafer.SetActive(false);
		OyunYoneticisi.Instance.LevelAltinKristalSPR();
		OyunYoneticisi.Instance.kalelerDursunBL = false;
		GameObject.FindGameObjectWithTag("zAna").GetComponent<Siparis>().SiparisBaslat();
		// Uses hangiSehirYuklendi from BaslangicDegerler, so AltinSay must have run before this.
		GameObject.FindGameObjectWithTag("zAna").GetComponent<Siparis>().dostAra = Setting.dostUrtSure[hangiSehirYuklendi];
		SesYoneticisi.Instance.SesAnaMuzik();
		yield return null;
	}
	
	public void KarargahiYukle(){
		loadingObj.SetActive(true);
		Application.LoadLevelAsync("Menu");
	}
}
