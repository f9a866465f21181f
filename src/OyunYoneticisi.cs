/*
 * Runs one battle scene. On load it works out the city from the scene name, fills both castles'
 * health from per-city settings, picks unit icons, and unlocks weapon buttons and buildings from
 * saved upgrade tiers. It also draws the gold, crystal, level and rank labels. During play, hits
 * arrive through the castle methods, which shrink the health bars and end the round through
 * OyunBitti when a castle reaches zero. Start must run LevelBelirle first, because the city index
 * it sets drives the weapon and level steps after it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OyunYoneticisi : MonoBehaviour
{
	/// <summary>
	/// Lazily creates a host object when no manager exists. AddComponent runs Awake at once, and
	/// with instance still null that Awake registers the new component.
	/// </summary>
	public static OyunYoneticisi Instance { get { if (instance == null) instance = new GameObject ("OyunYoneticisiI").AddComponent<OyunYoneticisi> (); return instance; } }
	private static OyunYoneticisi instance = null;

	public List<Transform> okcuHedefListe = new List<Transform>();
	public List<Transform> dostListe = new List<Transform>();

	public List<Transform> duSavunmaHattiListe = new List<Transform>();
	public List<Transform> savunmaHattiListe = new List<Transform>();

	#region UI
	public UILabel altinLBLKosede;
	public UILabel cristalLBL;
	public UILabel levelLBL;
	public UILabel komutanRutbeLBL;
	public UILabel sehirLBL;
	public UISprite dosKalSagSPR;
	public UISprite dusKalSagSPR;
	public UISprite levelSPR;
	public UISprite balonSPR;
	public UISprite dondurucuSPR;
	public UISprite isinlamaSPR;
	public UISprite havanSPR;
	
	/// <summary>
	/// Slots 2 and 3 copy the sprite names of slots 0 and 1 at the end of LevelBelirle.
	/// </summary>
	public UISprite[] dostButonIkonSPR = new UISprite[4];
	public UISprite[] komutanFoto = new UISprite[10];
	
	public GameObject[] parmaklar = new GameObject[4];
	public GameObject[] binaDusmanKale = new GameObject[5];
	public GameObject[] binaDostKale = new GameObject[4];
	public GameObject[] binaOkcu = new GameObject[3];
	public GameObject[] binaDondurucu = new GameObject[3];
	public GameObject[] binaIsinlama = new GameObject[3];
	#endregion
	
	#region DOST-DUSMAN
	public Transform dostCikisNoktasi;	
	public Transform dusmanCikisNoktasi;	
	public Transform ucanCikisNoktasi;	
	public Transform balonCikisNoktasi;	
	public Transform cilCilAltin;
	
	public Transform okYaySldAna;
	
	
	public GameObject dusmanTopGO;	
	public GameObject savunmaBTN;	
	public GameObject balonBTN;	
	public GameObject isinBTN;	
	public GameObject dondurBTN;	
	public GameObject havanBTN;	
	public GameObject panelYenilgi;	
	public GameObject panelZafer;	
	public GameObject panelGosterge;	
	public GameObject altinPRF;	
	public GameObject loadingObj;
	
	public UIAnchor solUstGUI;
	public UIAnchor sagUstGUI;
	
	/// <summary>
	/// Parallel to savunmaHattiVT: both arrays get 12 entries in SavunmaHatti, and the flags start
	/// false.
	/// </summary>
	public bool[] savunmaHattiBL;
	public Vector3[] savunmaHattiVT;
	
	public bool[] duSavunmaHattiBL;
	public Vector3[] duSavunmaHattiVT;
	#endregion

	
	public bool dondurucuSahnede;
	public bool isinlamaSahnede;
	public bool bizimTarafta;
	public bool okcuAtesEtsin;	
	
	public int dusmanKarCarpan;	
	public int dostOlmeHizi;	
	public int dusmanOlmeHizi;	
	public int okUcanOldurmeHizi;	
	public int havanOldurmeHizi;	
	public int gulleOldurmeHizi;
	
	public int oluDusmanEderi;	
	public int oluUcanEderi;	
	public int DengeUretimAra;	
	public float yurumeHizi;
	
	public int hangiLevel;	
	public float okgZ;	
	public float okAtesiSure;	

	public bool okAtesiGorun;	
	public bool okAtesiBL;	

	public int okSaldiriGucu;	
	public float okAtesiSaldiriGucu;	
	public float havanSaldiriGucu;

	public int levelTamRakam;	
	public int levelMevcutDurum;

	public int dostKaleTamRakam;	
	public int dostKaleMevcutDurum;

	public int dusmanKaleTamRakam;	
	public int dusmanKaleMevcutDurum;	

	public int dondurucuSahneSuresi;
	public int balonUretimSure;	
	public int dondurucuUretimSure;	
	public int havanUretimSure;	
	public int isinlamaUretimSure;	
	public Animation cameraAnim;
	
	[HideInInspector] public int mevcutLevel;
	[HideInInspector] public int sehirKacLevel;	
	[HideInInspector] public bool buyukZaferBL;

	public int hangiSehirYuklendi;
	public float silahXPos;

	public int dostKaleDerece;	
	public int dusmanKaleDerece;
	int isinlamaDerece;	
	int dondurucuDerece;	
	int havanDerece;	
	int balonDerece;	
	int okcuDerece;

	/// <summary>
	/// Indexed by rutbeINT, so a saved rank of 0 to 9 picks both this label key and the matching
	/// komutanFoto entry.
	/// </summary>
	string[] komutanRutbeEN = new string[]{"Private","Sergeant","Lieutenant","Captain","Major","Lt.Colonel","Colonel","Br.General","Major-general","General"};
	/// <summary>
	/// Eleven entries; LevelBelirle pairs them per city so that each city shares one icon with the
	/// next.
	/// </summary>
	string[] dostButonIkonSTR = new string[]{"dost1","dost2","dost3","dost4","dost6","dost5","dost7","dost8","dost10","dost9","dost11"};
	string[] sehirSTR = new string[]{"City0","City1","City2","City3","City4","City5","City6","City7","City8","City9"};
	
	int rutbeINT;
	Localization Lang;

	bool buyumeTezgahta;
	bool altYuk;
	public bool kalelerDursunBL;
	
	/// <summary>
	/// Called from Awake, so these values and the crystal label are set before any Start code reads
	/// them.
	/// </summary>
	void IlkDegerler()
	{
		Setting.Init();
		
		okSaldiriGucu = 5;	
		okAtesiSaldiriGucu = 30;	
		okAtesiSure = 5.0f;
		dondurucuSahneSuresi = 10;
		
		levelSPR.fillAmount = 0;
		cristalLBL.text = Security.userCristal.ToString();
	}
	
	/// <summary>
	/// Builds twelve standing points per side in two rows. Friendly points sit at x 3 (indices 0 to
	/// 5) and x 2 (indices 6 to 11); enemy points sit at x 17 and x 18. Within a row the z offsets
	/// run ±0.5, ±1, ±1.5.
	/// </summary>
	void SavunmaHatti()
	{
		savunmaHattiVT = new Vector3[12];
		savunmaHattiBL = new bool[12];
		
		savunmaHattiVT[0] = new Vector3(3, 0, 0.5f);	
		savunmaHattiVT[1] = new Vector3(3, 0, -0.5f);	
		savunmaHattiVT[2] = new Vector3(3, 0, -1);	
		savunmaHattiVT[3] = new Vector3(3, 0, 1);	
		savunmaHattiVT[4] = new Vector3(3, 0, 1.5f);	
		savunmaHattiVT[5] = new Vector3(3, 0, -1.5f);	
		
		savunmaHattiVT[6] = new Vector3(2, 0, 0.5f);	
		savunmaHattiVT[7] = new Vector3(2, 0, -0.5f);	
		savunmaHattiVT[8] = new Vector3(2, 0, 1);	
		savunmaHattiVT[9] = new Vector3(2, 0, -1);	
		savunmaHattiVT[10] = new Vector3(2, 0, 1.5f);	
		savunmaHattiVT[11] = new Vector3(2, 0, -1.5f);	
		
		duSavunmaHattiVT = new Vector3[12];
		duSavunmaHattiBL = new bool[12];

		duSavunmaHattiVT[0] = new Vector3(17, 0, 0.5f);
		duSavunmaHattiVT[1] = new Vector3(17, 0, -0.5f);
		duSavunmaHattiVT[2] = new Vector3(17, 0, -1);
		duSavunmaHattiVT[3] = new Vector3(17, 0, 1);
		duSavunmaHattiVT[4] = new Vector3(17, 0, 1.5f);
		duSavunmaHattiVT[5] = new Vector3(17, 0, -1.5f);

		duSavunmaHattiVT[6] = new Vector3(18, 0, 0.5f);
		duSavunmaHattiVT[7] = new Vector3(18, 0, -0.5f);
		duSavunmaHattiVT[8] = new Vector3(18, 0, 1);
		duSavunmaHattiVT[9] = new Vector3(18, 0, -1);
		duSavunmaHattiVT[10] = new Vector3(18, 0, 1.5f);
		duSavunmaHattiVT[11] = new Vector3(18, 0, -1.5f);
		
	}

	void Awake()
	{

		// Time.timeScale is global and survives scene loads, so this undoes any pause left from an
		// earlier scene.
		Time.timeScale = 1;
		// is the setting is not initialized, then process
		if (!Setting.isInit) {
			Setting.Init ();
		}
		
		// A second manager destroys its own object so that only the first one stays as instance.
		if (instance) {
			DestroyImmediate (gameObject);
		} else {
			instance = this;
		}
		if (Lang ==	null) {
			Lang = Localization.instance;
		}
		
		IlkDegerler ();
	}
	#region START
	void Start()
	{
		if (!Setting.isInit) {
			Setting.Init ();
		}
		// The order matters: SilahlariAc and LevelAltinKristalSPR both read hangiSehirYuklendi,
		// which LevelBelirle sets.
		LevelBelirle ();
		SavunmaHatti();
		SilahlariAc ();
		LevelAltinKristalSPR ();

		if(Application.loadedLevelName=="sehir0")
		{
			StartCoroutine("ParmakHareketi");
		}
	}
	#endregion

	public void TimeScale()
	{
		Time.timeScale = 1;
	}
	void LevelBelirle()
	{
		// If the scene name matches none of these, hangiSehirYuklendi keeps its inspector value.
		if(Application.loadedLevelName=="sehir0")
		{hangiSehirYuklendi = 0;	}
		else if(Application.loadedLevelName=="sehir1")
		{hangiSehirYuklendi = 1;	}
		else if(Application.loadedLevelName=="sehir2")
		{hangiSehirYuklendi = 2;}
		else if(Application.loadedLevelName=="sehir3")
		{hangiSehirYuklendi = 3;}
		else if(Application.loadedLevelName=="sehir4")
		{hangiSehirYuklendi = 4;}
		else if(Application.loadedLevelName=="sehir5")
		{hangiSehirYuklendi = 5;}
		else if(Application.loadedLevelName=="sehir6")
		{hangiSehirYuklendi = 6;}
		else if(Application.loadedLevelName=="sehir7")
		{hangiSehirYuklendi = 7;}
		else if(Application.loadedLevelName=="sehir8")
		{hangiSehirYuklendi = 8;}
		else if(Application.loadedLevelName=="sehir9")
		{hangiSehirYuklendi = 9;}
		
		// Both castles start from the same per-city value, and the full amount is kept so the
		// health bars can be drawn as ratios.
		dostKaleMevcutDurum = Setting.sehirdeKaleBaslangicDurum[hangiSehirYuklendi];
		dostKaleTamRakam = dostKaleMevcutDurum;
		
		dusmanKaleMevcutDurum = Setting.sehirdeKaleBaslangicDurum[hangiSehirYuklendi];
		dusmanKaleTamRakam = dusmanKaleMevcutDurum;
		// For example, city 3 puts icon index 4 ("dost6") in slot 0 and index 3 ("dost4") in slot
		// 1.
		if(hangiSehirYuklendi==0)
		{
			dostButonIkonSPR[0].spriteName = dostButonIkonSTR[0];
			dostButonIkonSPR[1].spriteName = dostButonIkonSTR[1];
		}
		if(hangiSehirYuklendi==1)
		{
			dostButonIkonSPR[0].spriteName = dostButonIkonSTR[2];
			dostButonIkonSPR[1].spriteName = dostButonIkonSTR[1];
		}
		if(hangiSehirYuklendi==2)
		{
			dostButonIkonSPR[0].spriteName = dostButonIkonSTR[2];
			dostButonIkonSPR[1].spriteName = dostButonIkonSTR[3];
		}
		if(hangiSehirYuklendi==3)
		{
			dostButonIkonSPR[0].spriteName = dostButonIkonSTR[4];
			dostButonIkonSPR[1].spriteName = dostButonIkonSTR[3];
		}
		if(hangiSehirYuklendi==4)
		{
			dostButonIkonSPR[0].spriteName = dostButonIkonSTR[4];
			dostButonIkonSPR[1].spriteName = dostButonIkonSTR[5];
		}
		if(hangiSehirYuklendi==5)
		{
			dostButonIkonSPR[0].spriteName = dostButonIkonSTR[6];
			dostButonIkonSPR[1].spriteName = dostButonIkonSTR[5];
		}
		if(hangiSehirYuklendi==6)
		{
			dostButonIkonSPR[0].spriteName = dostButonIkonSTR[6];
			dostButonIkonSPR[1].spriteName = dostButonIkonSTR[7];
		}
		if(hangiSehirYuklendi==7)
		{
			dostButonIkonSPR[0].spriteName = dostButonIkonSTR[8];
			dostButonIkonSPR[1].spriteName = dostButonIkonSTR[7];
		}
		if(hangiSehirYuklendi==8)
		{
			dostButonIkonSPR[0].spriteName = dostButonIkonSTR[8];
			dostButonIkonSPR[1].spriteName = dostButonIkonSTR[9];
		}
		if(hangiSehirYuklendi==9)
		{
			dostButonIkonSPR[0].spriteName = dostButonIkonSTR[10];
			dostButonIkonSPR[1].spriteName = dostButonIkonSTR[9];
		}
		
		// The rank is saved as the highest city index loaded so far. When the first-city flag is
		// -1, the old rank counts as -1, so any city index overwrites it.
		rutbeINT = PlayerPrefs.GetInt("rutbeINT");
		if(PlayerPrefs.GetInt("ilkSehirFethedildi") == -1)
		{
			rutbeINT = -1;
		}
		// For example, a saved rank of 3 with sehir5 loaded stores 5, enables komutanFoto[5] and
		// shows "Lt.Colonel".
		if(hangiSehirYuklendi > rutbeINT)
		{
			PlayerPrefs.SetInt("rutbeINT",hangiSehirYuklendi);
		}

		
		rutbeINT = PlayerPrefs.GetInt ("rutbeINT");
		dostButonIkonSPR [2].spriteName = dostButonIkonSPR [0].spriteName;
		dostButonIkonSPR [3].spriteName = dostButonIkonSPR [1].spriteName;
		komutanFoto [rutbeINT].enabled = true;
		komutanRutbeLBL.text = Lang.Get (komutanRutbeEN [rutbeINT]);	
		
		// The enemy cannon object appears only in cities whose production entry is positive.
		if (Setting.dusmanTopUretimARR [hangiSehirYuklendi] > 0) {
			dusmanTopGO.SetActive (true);
		}
		sehirLBL.text=Lang.Get("City")+": "+Lang.Get(sehirSTR[hangiSehirYuklendi]);
	}
	public void LevelAltinKristalSPR()
	{
		sehirKacLevel = Setting.sehirKacLevel[hangiSehirYuklendi];
		// The cast avoids integer division. For example, level 2 of 5 fills 0.4 of the bar instead
		// of 0.
		levelSPR.fillAmount = (float)mevcutLevel / sehirKacLevel;
		
		altinLBLKosede.text = Security.userCoin.ToString ();	
		cristalLBL.text = Security.userCristal.ToString ();	
		levelLBL.text =Lang.Get("Level")+": "+ mevcutLevel.ToString()+"/"+sehirKacLevel;
	}


	void SilahlariAc()
	{
		dostKaleDerece = PlayerPrefs.GetInt ("DostKaleAcik");	
		havanDerece = PlayerPrefs.GetInt ("HavanAcik");
		balonDerece = PlayerPrefs.GetInt("BalonAcik");
		okcuDerece = PlayerPrefs.GetInt("OkcuAcik");
		dondurucuDerece = PlayerPrefs.GetInt("DondurucuAcik");
		isinlamaDerece = PlayerPrefs.GetInt("IsinlamaAcik");

		// The enemy castle tier is the city index halved: cities 0–1 use tier 0, and so on up to
		// cities 8–9 at tier 4.
		if (hangiSehirYuklendi == 0 || hangiSehirYuklendi == 1)
		{
			dusmanKaleDerece = 0;
		}
		else if (hangiSehirYuklendi == 2 || hangiSehirYuklendi == 3)
		{
			dusmanKaleDerece = 1;
		}
		else if (hangiSehirYuklendi == 4 || hangiSehirYuklendi == 5)
		{
			dusmanKaleDerece = 2;
		}
		else if (hangiSehirYuklendi == 6 || hangiSehirYuklendi == 7)
		{
			dusmanKaleDerece = 3;
		}
		
		else if (hangiSehirYuklendi == 8 || hangiSehirYuklendi == 9)
		{
			dusmanKaleDerece = 4;
		}
		// The friendly tier is used directly as an index into the four castle models, so saved
		// values must be 0 to 3.
		binaDostKale[dostKaleDerece].SetActive(true);
		binaDusmanKale[dusmanKaleDerece].SetActive(true);
		
		if(balonDerece > 0) {balonBTN.SetActive(true);} else {balonBTN.SetActive(false);}
		
		if(isinlamaDerece > 0)	
		{	isinBTN.SetActive(true);
			// Tier 0 means locked, so tier n activates building n-1.
			binaIsinlama[isinlamaDerece-1].SetActive(true);	
		}	else	{ isinBTN.SetActive(false);	}
		
		if(dondurucuDerece > 0) 
		{	dondurBTN.SetActive(true);
			binaDondurucu[dondurucuDerece-1].SetActive(true);	
		}	else	{ dondurBTN.SetActive(false);	}	
		
		if(havanDerece > 0) 	{havanBTN.SetActive(true);}	else	{havanBTN.SetActive(false);}
		if(dostKaleDerece > 0)	{savunmaBTN.SetActive(true);}	else	{savunmaBTN.SetActive(false);}
		
		// Archer towers are cumulative: tier 2 activates the first two of the three towers.
		for(int i = 0 ; i < okcuDerece; i++ ) {binaOkcu[i].SetActive(true);}


	}
	#region ALTIN	
	
	/// <summary>
	/// StartCoroutine runs AltinSaydir up to its first yield before returning. The coin total
	/// already includes miktar when the affordability checks below run.
	/// </summary>
	public void AltinYaz(int miktar)
	{
		altinLBLKosede.text= Security.userCoin.ToString ();
		StartCoroutine(AltinSaydir(miktar));
		
		// Each weapon's highlight sprite shows only while the balance covers that weapon's price
		// on the Siparis component of this object.
		if(Security.userCoin>=GetComponent<Siparis>().balonFiyat){balonSPR.enabled = true;}else{balonSPR.enabled = false;}
		if(Security.userCoin>=GetComponent<Siparis>().dondurucuFiyat){dondurucuSPR.enabled = true;}else{dondurucuSPR.enabled = false;}
		if(Security.userCoin>=GetComponent<Siparis>().isinlamaFiyat){isinlamaSPR.enabled = true;}else{isinlamaSPR.enabled = false;}
		if(Security.userCoin>=GetComponent<Siparis>().havanFiyat){havanSPR.enabled = true;}else{havanSPR.enabled = false;}		
	}	
	
	public void AltinIndir(int a)
	{
	}
	
	IEnumerator AltinSaydir(int miktar)
	{
		Security.userCoin += miktar;	
		
		altinLBLKosede.text= string.Format("{0:0,0}",Security.userCoin.ToString ());
		yield return null;
	}
	
	/// <summary>
	/// Pulses the gold label for half a second. sIn(elapsed×2) rises from 0 to 1 and back, so the
	/// scale goes 0.55 → 0.80 at 0.25 s → 0.55.
	/// </summary>
	public IEnumerator AltinBuyume()
	{
		float gecenZaman = 0;
		// The flag keeps a running pulse from being restarted by a second call.
		if(!buyumeTezgahta)
		{
			buyumeTezgahta = true;
			while(gecenZaman<0.5f)
			{
				gecenZaman += Time.deltaTime;
				float sin = sIn(gecenZaman*2);
				altinLBLKosede.transform.localScale = new Vector2(0.55f+sin/4,0.55f+sin/4);
				yield return null;
			}
		}
		altinLBLKosede.transform.localScale = new Vector2(0.55f,0.55f);
		buyumeTezgahta = false;
		StopCoroutine("AltinBuyume");
	}	
	/// <summary>
	/// Only waits about half a second of frame time; it changes no state.
	/// </summary>
	public IEnumerator CanBuyume()
	{
		float gecenZaman = 0;
		while(gecenZaman<0.5f)
		{
			gecenZaman += Time.deltaTime;
			yield return null;
		}	
		StopCoroutine("CanBuyume");
	}	
	
	public void AltinYuksel(Transform yer)
	{
		// Random.Range with integers excludes the upper bound, so the yaw is 0 to 359 degrees.
		int aci = Random.Range(0,360);
		Vector3 yon = new Vector3(0,aci,0);
		Instantiate(cilCilAltin,yer.position,Quaternion.Euler(yon));

	}	
	
	/// <summary>
	/// Computes 4s(1−s): 0 at s=0 and s=1, peaking at 1 when s=0.5.
	/// </summary>
	public float sIn(float s){return -4 * (s * s - s);	}
	#endregion                                                         
	
	
	public void ALtinKristalYazdir()
	{
	}

	void FixedUpdate()
	{
		// Polled every physics step; the shown loading screen keeps a held key from loading again.
		if (Input.GetKey (KeyCode.Escape) && !loadingObj.activeSelf)
		{
			loadingObj.SetActive(true);
			Application.LoadLevelAsync("Harita");
		}	

	}

	/// <summary>
	/// Each call subtracts one frame's deltaTime. While okgZ stays above 0.2 the arrow fire shows;
	/// after that the timer and both flags are cleared.
	/// </summary>
	public void OkAtesi()
	{
		if(okgZ > 0.2f)
		{
			okgZ-= Time.deltaTime;	
			okAtesiGorun = true;
		}else{
			okAtesiGorun = false;
			okgZ = 0;	
			okAtesiBL = false;
		}
	}
	public void DostKaleyeGirdi(GameObject gelenDost)
	{
	}
	public void DusmanKaleyeGirdi(GameObject gelenDusman)
	{
		// The attacker's DU_AI strength is taken from the shared friendly castle health.
		Degiskenler.dostKaleCan  -= gelenDusman.GetComponent<DU_AI>().saldiriGucu;	
		StartCoroutine(Instance.CanBuyume());
		SesYoneticisi.Instance.SesDusmanGirdi();
		Destroy(gelenDusman.gameObject);
	}
	public void Deprem()
	{
		cameraAnim.Play("depremAnim");
	}
	/// <summary>
	/// For example, a 100-point castle hit for 30 drops to 70 and its bar fills 0.7. At 0 or below
	/// the round ends as a defeat.
	/// </summary>
	public void DostKaleDurumHesapla(int gelenSayi,GameObject gelen)
	{
		if(dostKaleMevcutDurum>=0)	{dostKaleMevcutDurum -= gelenSayi;}
		dosKalSagSPR.fillAmount= (float)dostKaleMevcutDurum/dostKaleTamRakam;
		Destroy(gelen);
		
		if(dostKaleMevcutDurum <= 0)
		{
			OyunBitti(false);
		}
	}	
	public void DusmanKaleDurumHesapla(int gelenSayi,GameObject gelen)
	{
		// Each arrival takes a fixed 10. While kalelerDursunBL is set, the enemy castle takes no
		// damage.
		if(dusmanKaleMevcutDurum>=0 && !kalelerDursunBL)	{	dusmanKaleMevcutDurum -= 10;	}
		dusKalSagSPR.fillAmount= (float)dusmanKaleMevcutDurum/dusmanKaleTamRakam;
		// The arriving unit is removed from dostListe before it is destroyed, so the list holds no
		// destroyed transforms.
		dostListe.Remove(gelen.transform);
		Destroy(gelen);
		if(dusmanKaleMevcutDurum <= 0)
		{
			// A win advances the level. Going past the city's level count marks the large victory.
			mevcutLevel+=1;
			
			if(mevcutLevel>sehirKacLevel)
			{
				buyukZaferBL=true;	
			}
			OyunBitti(true);
		}
	}
	void SiparisiDurdur()
	{
		// Finds the order component through the "zAna" tag and clears the three pending unit
		// orders.
		GameObject.FindGameObjectWithTag("zAna").GetComponent<Siparis>().SiparisDurdur();
		Degiskenler.dost01Siparis = 0;
		Degiskenler.dost02Siparis = 0;
		Degiskenler.dost03Siparis = 0;
	}
	void OyunBitti(bool zafer)
	{
		// Refreshing first lets the level bar and label show the level just gained.
		LevelAltinKristalSPR();
		// Both castles are reset to full so the next round starts from fresh health.
		dusmanKaleMevcutDurum = dusmanKaleTamRakam;
		dostKaleMevcutDurum = dostKaleTamRakam;
		
		SiparisiDurdur();
		SesYoneticisi.Instance.sesKilicBL = false;
		StopCoroutine("SesYoneticisi.Instance.SesKilic");
		dusKalSagSPR.fillAmount = 1;
		dosKalSagSPR.fillAmount = 1;
		
		if(zafer)
		{
			SesYoneticisi.Instance.SesZafer();
			panelZafer.SetActive(true);
			StartCoroutine(panelZafer.GetComponent<PanelZaferSCR>().AltinSay());
		}else{
			SesYoneticisi.Instance.SesYenilgi();
			panelYenilgi.SetActive(true);
			panelGosterge.SetActive(false);
		}
	}

	private float gZB;

	/// <summary>
	/// Shows the finger hints on a timeline: hint 0 from 3 to 6 s, hint 2 from 10 to 16 s, hint 3
	/// from 30 to 34 s, hint 1 from 59 to 62 s, ending at 65 s.
	/// </summary>
	IEnumerator ParmakHareketi()
	{
		// gZB is a field that is never reset, so the timeline plays once for each component
		// instance.
		while (gZB < 65f)
		{
			gZB += Time.deltaTime;

			if(gZB>3f && gZB<6f){	parmaklar[0].SetActive(true); parmaklar[1].SetActive(false);	}
			if(gZB>6f && gZB<57){	parmaklar[0].SetActive(false); parmaklar[1].SetActive(false);	}
			if(gZB>10f){	            parmaklar[2].SetActive(true);            }
			if(gZB>16f){	            parmaklar[2].SetActive(false);            }
			if(gZB>30){	            parmaklar[3].SetActive(true);            }
			if(gZB>34f){	            parmaklar[3].SetActive(false);            }
			if(gZB>59 && gZB<62f){	parmaklar[0].SetActive(false); parmaklar[1].SetActive(true);	}
			if(gZB>62f){	parmaklar[0].SetActive(false); parmaklar[1].SetActive(false);	}

			yield return null;
		}
		StopCoroutine("ParmakHareketi");
	}
}
