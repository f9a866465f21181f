/*
 * Runs one battle's production loop as a Unity component. It spawns the friendly units the player
 * buys, enemy attackers and defenders on a timed cycle, flying allies, raiders and bosses, and it
 * recharges four special weapons that are fired at a ground point the player picks. Start reads
 * the city index and Setting tables, loads that city's prefabs and calls SiparisBaslat, which
 * launches the coroutines; SiparisDurdur stops them all. Coins live in Security.userCoin and
 * queued orders in the Degiskenler statics, which these methods read and change. Each weapon
 * follows the same pattern: a recharge coroutine fills a sprite and sets a ready flag, and
 * HedefAlaniGizle fires the weapon whose button was released, at the x chosen while
 * HedefAlaniGosterIE tracked the mouse.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Siparis : MonoBehaviour
{
    /// <summary>
    /// Current enemy spawn interval in seconds. DusSalSavDng switches it between the defense-phase
    /// and attack-phase values, and both enemy spawn loops compare their timers against it each
    /// frame.
    /// </summary>
    public float dusmanUretimAra;

    /// <summary>
    /// Seconds between flying-ally spawns. Start overwrites it from Setting.ucanUretimAraARR for
    /// the loaded city.
    /// </summary>
    public float ucanUretimAra;

    /// <summary>
    /// Coin prices of the two friendly unit types. Start overwrites them per city, so inspector
    /// values do not last past Start.
    /// </summary>
    public int dostFiyat;
    public int dostSavFiyat;

    /// <summary>
    /// Weapon prices. Start replaces them with the Setting values and writes them to the matching
    /// labels.
    /// </summary>
    public int balonFiyat;
    public int isinlamaFiyat;
    public int dondurucuFiyat;
    public int havanFiyat;

    /// <summary>
    /// Index 0 is the first friendly type and index 1 the second. SPR shows build progress through
    /// fillAmount, LBL the queued count and FYT the price.
    /// </summary>
    public UISprite[] dostSpSPR = new UISprite[2];
    public UILabel[] dostSpLBL = new UILabel[2];
	public UILabel[] dostSpFYT = new UILabel[2];

    public UISprite balonSPR;
    public UISprite isinlamaSPR;
    public UISprite dondurSPR;
    public UISprite havanSPR;

    public GameObject dost01PRF;
    public GameObject dost02PRF;
    public GameObject dusman01PRF;
    public GameObject dusman02PRF;
    public GameObject yagmaciPRF;
    public GameObject ucan01PRF;

	public GameObject bossPRF;
	
    /// <summary>
    /// Indexed by balonDerece - 1, so unlock levels 1 to 3 pick elements 0 to 2.
    /// </summary>
    public GameObject[] balonPRF = new GameObject[3];

    /// <summary>
    /// Fixed enemy spawn points at x = 22. Attackers use z = -0.5, defenders z = 1 and bosses z =
    /// 0.5.
    /// </summary>
    private Vector3 bossCikisNoktasi = new Vector3(22, 0.0f, 0.5f);
    private Vector3 duSavCikisNoktasi = new Vector3(22, 0.0f, 1f);
    private Vector3 duSalCikisNoktasi = new Vector3(22, 0.0f, -0.5f);

    public GameObject dondurBTN;
    public GameObject havanBTN;

    public GameObject isinlamaPRF;
    public GameObject dondurucuPRF;
    public GameObject havanPRF;

    public UILabel balonLBL;
    public UILabel isinlamaLBL;
    public UILabel dondurucuLBL;
    public UILabel havanLBL;

    public CanYazdir canYazdir;

    /// <summary>
    /// Unlock levels read from PlayerPrefs. 0 means locked, and then no recharge coroutine starts
    /// for that weapon. Level n reads element n - 1 of its Setting time array.
    /// </summary>
    private int balonDerece;
    private int dondurucuDerece;
    private int havanDerece;
    private int isinlamaDerece;

    public GameObject hangiDoPRF;
    public GameObject hangiDuPRF;

    /// <summary>
    /// Per-city prefabs loaded by DostDusmanBelirle. The spawn code instantiates these rather than
    /// the public PRF fields.
    /// </summary>
    private GameObject dost01CLN;
    private GameObject dost02CLN;
    private GameObject dusman01CLN;
    private GameObject dusman02CLN;
    private GameObject ucanCLN;

    private Transform dostCikisNoktasi;
    private Transform ucanCikisNoktasi;
    private Transform balonCikisNoktasi;

    /// <summary>
    /// Recharge times in whole seconds. They stay 0 when the matching weapon is locked.
    /// </summary>
    private int balonUretimSure;
    private int isinlamaUretimSure;
    private int havanUretimSure;
    private int dondurucuUretimSure;

    private int zorluk;
    
    /// <summary>
    /// Lengths of the attack and defense phases for this city, used by DusSalSavDng.
    /// </summary>
    private float dusSalSureSnry;
    private float dusSavSureSnry;

    private float dusUrtAra;
    private float dusSalUretAra;
    private float dusSavUretAra;
    /// <summary>
    /// The first raider comes after 15 s. Each later gap is set again to a random 15 to 24 s.
    /// </summary>
    private int yagmaciUretimAra = 15;

    private int hangiSehirYuklendi;
    private int dostKaleDerece;
    private int dusmanKaleDerece;
	private int okcuDerece;

    /// <summary>
    /// Seconds needed to build one friendly unit. The build loops read it every frame, so the
    /// shrinking done in FixedUpdate also speeds up a unit already in progress.
    /// </summary>
    public float dostAra;
    
    /// <summary>
    /// Alternates between true and false on each Start through the "kazansinMi" PlayerPrefs key. It
    /// gates the build-time speed-up in cities 6 and 7.
    /// </summary>
    private bool kazansinMi;
    /// <summary>
    /// True while the Dost01Uret loop is running, so StartDost01Uret does not start a second copy
    /// of it.
    /// </summary>
    private bool dost1TezgahDolu;
    private float dostSure;
    private bool dost2TezgahDolu;
    
    /// <summary>
    /// The enemy spawn timers are fields, so that duSaldirUret and duSavunmaUret can reset them
    /// after spawning.
    /// </summary>
    private float gecenZaman2;
    private float gecenZamanV;
    private float ekSure;

    private bool dusmanBossUretBL;

    private bool dusSaldirisiBL;

    private bool dusSalTezgah;
    
    private int duSavunmaMevcut;

    private float ucanUretimRandom;

    private bool balonTezgahDolu;
    /// <summary>
    /// Set near the end of the balloon recharge. BalonUret fires only while it is true.
    /// </summary>
    private bool balonHazirMi;
    /// <summary>
    /// Blocks repeat balloon launches for 3 s after each one.
    /// </summary>
    private bool balonButonaBasti;

    private bool isinlamaTezgahDolu;
    private bool isinlamaHazirMi;

    private bool dondurucuHazirMi;

    /// <summary>
    /// Static, so other classes can read it without a reference. It is set true when a freezer is
    /// spawned.
    /// </summary>
    [HideInInspector]
    public static bool dondurucuSahnede;

    private bool havanTezgahDolu;
    private bool havanHazirMi;
    /// <summary>
    /// True for 2 s after a mortar shot. During that time HavanUretIE cannot mark the mortar ready
    /// again.
    /// </summary>
    private bool havanAtildi;

    //Hedef Alanı V
    public KameraScript cameraContainer;
    public Transform hedefAlani;
    public Transform havanHedefeBak;

    /// <summary>
    /// While true, HedefAlaniGosterIE keeps showing the target marker and moving it.
    /// </summary>
    public bool HedefAlaniGosterBL = false;
    private bool gostermeyeBasladiBL = false;

    /// <summary>
    /// Aim x chosen with the marker, kept in the range 2 to 18.
    /// </summary>
    private float silahXPos;

    //Hedef Alanı ^

    private static Dictionary<string, int> df;
    
    //Ust Panel V
    void DostDusmanBelirle()
    {
        // Maps city index 0 to 9 to Resources prefab names. The first friendly and enemy types
        // change at odd indexes, the second types at even indexes, and the flyer changes at 3, 5,
        // 7 and 9. Any other index matches no case and leaves every field null.
        switch (hangiSehirYuklendi)
        {
            case 0:
                dost01CLN = Resources.Load("DO_01_S") as GameObject;
                dost02CLN = Resources.Load("DO_02_V") as GameObject;
                dusman01CLN = Resources.Load("DU_01_S") as GameObject;
                dusman02CLN = Resources.Load("DU_02_V") as GameObject;
                ucanCLN = Resources.Load("UC_PR_01") as GameObject;
                break;
            case 1:
                dost01CLN = Resources.Load("DO_03_S") as GameObject;
                dost02CLN = Resources.Load("DO_02_V") as GameObject;
                dusman01CLN = Resources.Load("DU_03_S") as GameObject;
                dusman02CLN = Resources.Load("DU_02_V") as GameObject;
                ucanCLN = Resources.Load("UC_PR_01") as GameObject;
                break;
            case 2:
                dost01CLN = Resources.Load("DO_03_S") as GameObject;
                dost02CLN = Resources.Load("DO_04_V") as GameObject;
                dusman01CLN = Resources.Load("DU_03_S") as GameObject;
                dusman02CLN = Resources.Load("DU_04_V") as GameObject;
                ucanCLN = Resources.Load("UC_PR_01") as GameObject;
                break;
            case 3:
                dost01CLN = Resources.Load("DO_05_S") as GameObject;
                dost02CLN = Resources.Load("DO_04_V") as GameObject;
                dusman01CLN = Resources.Load("DU_05_S") as GameObject;
                dusman02CLN = Resources.Load("DU_04_V") as GameObject;
                ucanCLN = Resources.Load("UC_PR_02") as GameObject;
                break;
            case 4:
                dost01CLN = Resources.Load("DO_05_S") as GameObject;
                dost02CLN = Resources.Load("DO_06_V") as GameObject;
                dusman01CLN = Resources.Load("DU_05_S") as GameObject;
                dusman02CLN = Resources.Load("DU_06_V") as GameObject;
                ucanCLN = Resources.Load("UC_PR_02") as GameObject;
                break;
            case 5:
                dost01CLN = Resources.Load("DO_07_S") as GameObject;
                dost02CLN = Resources.Load("DO_06_V") as GameObject;
                dusman01CLN = Resources.Load("DU_07_S") as GameObject;
                dusman02CLN = Resources.Load("DU_06_V") as GameObject;
                ucanCLN = Resources.Load("UC_PR_03") as GameObject;
                break;
            case 6:
                dost01CLN = Resources.Load("DO_07_S") as GameObject;
                dost02CLN = Resources.Load("DO_08_V") as GameObject;
                dusman01CLN = Resources.Load("DU_07_S") as GameObject;
                dusman02CLN = Resources.Load("DU_08_V") as GameObject;
                ucanCLN = Resources.Load("UC_PR_03") as GameObject;
                break;
            case 7:
                dost01CLN = Resources.Load("DO_09_S") as GameObject;
                dost02CLN = Resources.Load("DO_08_V") as GameObject;
                dusman01CLN = Resources.Load("DU_09_S") as GameObject;
                dusman02CLN = Resources.Load("DU_08_V") as GameObject;
                ucanCLN = Resources.Load("UC_PR_04") as GameObject;
                break;
            case 8:
                dost01CLN = Resources.Load("DO_09_S") as GameObject;
                dost02CLN = Resources.Load("DO_10_V") as GameObject;
                dusman01CLN = Resources.Load("DU_09_S") as GameObject;
                dusman02CLN = Resources.Load("DU_10_V") as GameObject;
                ucanCLN = Resources.Load("UC_PR_04") as GameObject;
                break;
            case 9:
                dost01CLN = Resources.Load("DO_11_S") as GameObject;
                dost02CLN = Resources.Load("DO_10_V") as GameObject;
                dusman01CLN = Resources.Load("DU_11_S") as GameObject;
                dusman02CLN = Resources.Load("DU_10_V") as GameObject;
                ucanCLN = Resources.Load("UC_PR_05") as GameObject;
                break;
        }
    }
//Ust Panel ^

    private void Awake()
    {
        // Runs in Awake because Unity calls Awake before any Start in the scene, so the Setting
        // arrays are filled before Start and other scripts index them.
        Setting.Init();
    }

    //Siparis Panel V
    void Start()
    {
        // Must be read first, since prefab loading and every per-city Setting lookup below are
        // indexed by it.
        hangiSehirYuklendi = OyunYoneticisi.Instance.hangiSehirYuklendi;
        
        DostDusmanBelirle();

        dostCikisNoktasi = OyunYoneticisi.Instance.dostCikisNoktasi;
        ucanCikisNoktasi = OyunYoneticisi.Instance.ucanCikisNoktasi;
        balonCikisNoktasi = OyunYoneticisi.Instance.balonCikisNoktasi;

        balonFiyat = Setting.blnUrtFiyat;
        isinlamaFiyat = Setting.isnUrtFiyat;
        dondurucuFiyat = Setting.dndUrtFiyat;
        havanFiyat = Setting.hvnUrtFiyat;

        balonLBL.text = balonFiyat.ToString();
        isinlamaLBL.text = isinlamaFiyat.ToString();
        dondurucuLBL.text = dondurucuFiyat.ToString();
        havanLBL.text = havanFiyat.ToString();

        ucanUretimAra = Setting.ucanUretimAraARR[hangiSehirYuklendi];

        // GetInt returns 0 for a missing key, so a weapon that was never unlocked counts as
        // locked.
        havanDerece = PlayerPrefs.GetInt("HavanAcik");
        balonDerece = PlayerPrefs.GetInt("BalonAcik");
        dondurucuDerece = PlayerPrefs.GetInt("DondurucuAcik");
        isinlamaDerece = PlayerPrefs.GetInt("IsinlamaAcik");
		okcuDerece = PlayerPrefs.GetInt ("OkcuAcik");

        // Example: balonDerece 3 reads balonUretimSureARR[2]. The guard keeps level 0 from
        // indexing at -1.
        if (balonDerece > 0)
        {
            balonUretimSure = Setting.balonUretimSureARR[balonDerece-1];
        }

        if (isinlamaDerece > 0)
        {
            isinlamaUretimSure = Setting.isinlamaUretimSureARR[isinlamaDerece-1];
        }

        if(dondurucuDerece>0)
        {
            dondurucuUretimSure = Setting.dondurucuUretimSureARR[dondurucuDerece-1];
        }

        if (havanDerece > 0)
        {
            havanUretimSure = Setting.havanUretimSureARR[havanDerece-1];
        }

        // The target marker stays hidden until the player starts aiming.
        hedefAlani.GetComponent<Renderer>().enabled = false;

        // Column 0 holds the attack-phase values and column 1 the defense-phase values for each
        // city.
        dusSalSureSnry = Setting.dusSalSavSnry[hangiSehirYuklendi, 0];
        dusSavSureSnry = Setting.dusSalSavSnry[hangiSehirYuklendi, 1];

        dusSalUretAra = Setting.dusSalSavUretAra[hangiSehirYuklendi, 0];
        dusSavUretAra = Setting.dusSalSavUretAra[hangiSehirYuklendi, 1];


        dusmanKaleDerece = OyunYoneticisi.Instance.dusmanKaleDerece;
        dostKaleDerece = OyunYoneticisi.Instance.dostKaleDerece;

        dostAra = Setting.dostUrtSure[hangiSehirYuklendi];
		
		dostFiyat = Setting.dostFiyat [hangiSehirYuklendi];
		dostSavFiyat = Setting.dostSavFiyat [hangiSehirYuklendi];

		dostSpFYT [0].text = dostFiyat.ToString ();
		dostSpFYT [1].text = dostSavFiyat.ToString ();

        
        // These order counters are static, so leftovers from an earlier battle are cleared here.
        Degiskenler.dost01Siparis = 0;
        Degiskenler.dost02Siparis = 0;

        

        // A missing key reads 0, so the first battle gets false and stores 1, and the next gets
        // true and stores 0.
        int kazanmaDurumu = PlayerPrefs.GetInt("kazansinMi");

        if (kazanmaDurumu == 1)
        {
            kazansinMi = true;
            PlayerPrefs.SetInt("kazansinMi", 0);
        }
        else
        {
            kazansinMi = false;
            PlayerPrefs.SetInt("kazansinMi", 1);
        }

        SiparisBaslat();

    }

    public void SiparisBaslat()
    {
        // StartCoroutine runs the coroutine up to its first yield at once, so dusmanUretimAra
        // already holds the defense interval before the attacker loop first reads it.
        StartCoroutine("DusSalSavDng");

        StartCoroutine("duSaldirUretIE");

        // City 0 gets attackers only, with no enemy defenders or raiders.
        if (hangiSehirYuklendi != 0)
        {
            StartCoroutine("duSavunmaUretIE");
            StartCoroutine("YagmaciUret");
        }

        // Bosses appear only from city index 6 on. The first comes at 120 s, then one every 240 s.
        // This is an Invoke, so SiparisDurdur cancels it by name beside StopAllCoroutines.
        if (hangiSehirYuklendi > 5)
        {
            InvokeRepeating("BossUret", 120, 240);
        }

        //Uretim Basliyor
        dost1TezgahDolu = false;
        // When this is reached from Start the order counts are 0, so both build loops end at once
        // and clear their busy flags. After SiparisDurdur, calling this again resumes any orders
        // still counted.
        StartCoroutine("Dost01Uret");

        StartCoroutine("Dost02Uret");

        dostSpLBL[0].text = "0";
        dostSpLBL[1].text = "0";

        dostSpSPR[0].fillAmount = 1;
        dostSpSPR[1].fillAmount = 1;

		// Flying allies need city index 2 or higher, an unlocked archer level and a loaded flyer
		// prefab.
		if(ucanCLN != null && hangiSehirYuklendi > 1 && okcuDerece > 0) 
		{
			StartCoroutine("UcanUret");
		}

        if(balonDerece > 0)
        {
            StartCoroutine("BalonUretIE");
        }
        
        if (isinlamaDerece > 0)
        {
            StartCoroutine("IsinlamaUretIE");
        }

        
        if (dondurucuDerece > 0)
        {
            StartCoroutine("DondurucuUretIE");
        }
        

        if (havanDerece > 0)
        {
            StartCoroutine("HavanUretIE");
        }

        // Lets the enemy cannon fire again. SiparisDurdur pauses it.
        GameObject dusmanTop = GameObject.FindGameObjectWithTag("dusmanTop");
        if (dusmanTop != null)
        {
            dusmanTop.GetComponent<DusmanTopSCR>().AtisDursun(false);
        }
    }

    public void SiparisDurdur()
    {
        // This stops every coroutine on this component, including unit orders, weapon recharges
        // and the raider chain. The boss timer is an Invoke, so it is cancelled on its own line.
        StopAllCoroutines();
        CancelInvoke("BossUret");

        GameObject dusmanTop = GameObject.FindGameObjectWithTag("dusmanTop");
        if (dusmanTop != null)
        {
            dusmanTop.GetComponent<DusmanTopSCR>().AtisDursun(true);
        }
    }

    void FixedUpdate()
    {
        // Each physics step the mortar pivot aims at a point 25 units above the target marker, and
        // HavanUret fires with that rotation.
        Vector3 hedefPos = hedefAlani.position;
        havanHedefeBak.LookAt(new Vector3(hedefPos.x, hedefPos.y+25,hedefPos.z));

        // In FixedUpdate, deltaTime is the fixed step, so each second of play cuts build time by
        // 0.01 s, or 1 s every 100 s. It stops shrinking once it reaches 2 s. Cities 6 and 7 get
        // the speed-up only when kazansinMi is true, and cities 8 and 9 never get it.
        if (dostAra > 2.0f && hangiSehirYuklendi< 6)
        {
            dostAra -= Time.deltaTime/100;
        }
        else if (dostAra > 2.0f && hangiSehirYuklendi > 5 && hangiSehirYuklendi < 8 && kazansinMi)
        {
            dostAra -= Time.deltaTime/100;
        }

        
    }

    //DOST01 

    public void StartDost01Uret()
    {
        // The queue holds at most dostKaleDerece*3+3 units, so castle level 2 allows 9. The coins
        // are taken when the order is placed, not when the unit appears.
        if (Security.userCoin >= dostFiyat && Degiskenler.dost01Siparis < dostKaleDerece*3+3)
        {
            Security.userCoin -= dostFiyat;
            Degiskenler.dost01Siparis++;
            OyunYoneticisi.Instance.AltinYaz(0);

            // A loop that is already running sees the raised count on its next check, so it is not
            // restarted.
            if (!dost1TezgahDolu)
            {
                StartCoroutine("Dost01Uret");
            }
            dostSpLBL[0].text = Degiskenler.dost01Siparis.ToString();
            dost1TezgahDolu = true;
        }
    }

    private IEnumerator Dost01Uret()
    {
        // Each pass fills the bar over dostAra seconds, spawns one unit, then decrements the
        // queue. The loop ends when the queue is empty.
        while (Degiskenler.dost01Siparis > 0)
        {
            dostSpSPR[0].fillAmount = 0;
            float gecenZaman1 = 0;
            while (gecenZaman1 < dostAra)
            {
                dostSpSPR[0].fillAmount = gecenZaman1 / dostAra;
                gecenZaman1 += Time.deltaTime;
                yield return null;
            }

            GameObject yeniDost = Instantiate(dost01CLN, dostCikisNoktasi.position, transform.rotation) as GameObject;
            // Every spawned unit is parented under the object tagged "silinecekAskerTG". That
            // tagged object must exist, or the Find returns null and this line throws.
            yeniDost.transform.parent = GameObject.FindGameObjectWithTag("silinecekAskerTG").transform;
            yeniDost.name = "DOST_" + Degiskenler.dostAdNo;
            Degiskenler.dostAdNo++;
            if (Degiskenler.dost01Siparis > 0)
            {
                Degiskenler.dost01Siparis--;
            }

            dostSpLBL[0].text = Degiskenler.dost01Siparis.ToString();

            SesYoneticisi.Instance.SesDostDogdu();
            

            
        }
        dost1TezgahDolu = false;
    }

    //DOST02 

    public void StartDost02Uret()
    {
        // The cap counts the defenders already on the line plus those queued. Castle level 3
        // allows 6 in total.
        if (Security.userCoin >= dostSavFiyat && OyunYoneticisi.Instance.savunmaHattiListe.Count+Degiskenler.dost02Siparis < dostKaleDerece*2)
        {
            Security.userCoin -= dostSavFiyat;
            Degiskenler.dost02Siparis++;
            OyunYoneticisi.Instance.AltinYaz(0);

            if (!dost2TezgahDolu)
            {
                StartCoroutine("Dost02Uret");
            }
            dostSpLBL[1].text = Degiskenler.dost02Siparis.ToString();
            dost2TezgahDolu = true;
        }
    }

    private IEnumerator Dost02Uret()
    {
        while(Degiskenler.dost02Siparis>0)
        {
            dostSpSPR[1].fillAmount = 0;
            // This local hides the field of the same name, so the friendly build timer is separate
            // from the enemy attacker timer.
            float gecenZaman2 = 0;
            while (gecenZaman2 < dostAra)
            {
                dostSpSPR[1].fillAmount = gecenZaman2 / dostAra;
                gecenZaman2 += Time.deltaTime;
                yield return null;
            }

            GameObject yeniDost = Instantiate(dost02CLN, dostCikisNoktasi.position, transform.rotation) as GameObject;
            yeniDost.transform.parent = GameObject.FindGameObjectWithTag("silinecekAskerTG").transform;
            yeniDost.name = "DOST_" + Degiskenler.dostAdNo;
            Degiskenler.dostAdNo++;
            if (Degiskenler.dost02Siparis > 0)
            {
                Degiskenler.dost02Siparis--;
            }

            dostSpLBL[1].text = Degiskenler.dost02Siparis.ToString();

            SesYoneticisi.Instance.SesDostDogdu();
        }
        dost2TezgahDolu = false;
    }
    
//Dusmanlar V
    private IEnumerator DusSalSavDng()
    {
        while (true)
        {
            // Each cycle starts with the defense phase and then the attack phase. Only the
            // interval changes; the timers already running keep counting.
            dusmanUretimAra = dusSavUretAra;
            yield return new WaitForSeconds(dusSavSureSnry);
            dusmanUretimAra = dusSalUretAra;
            yield return new WaitForSeconds(dusSalSureSnry);
        }
    }

    private IEnumerator duSaldirUretIE()
    {
        while (true)
        {
            // The timer is a field and is reset inside duSaldirUret, so it counts from the last
            // spawn.
            while (gecenZaman2 < dusmanUretimAra)
            {
                gecenZaman2 += Time.deltaTime;
                yield return null;
            }
            
            if (!dusSalTezgah)
            {
                duSaldirUret();
                
            }
            // Yielding once more keeps the loop from running twice in one frame.
            yield return null;
        }
    }

    private void duSaldirUret()
    {
        dusSalTezgah = true;

        GameObject yeniDusman = Instantiate(dusman01CLN, duSalCikisNoktasi, transform.rotation) as GameObject;
        yeniDusman.gameObject.transform.parent = GameObject.FindGameObjectWithTag("silinecekAskerTG").transform;
        Degiskenler.dusmanAdNo++;
        yeniDusman.transform.name = "DUSMAN_" + Degiskenler.dusmanAdNo;

        SesYoneticisi.Instance.SesDusmanDogdu();

        gecenZaman2 = 0;
        dusSalTezgah = false;
    }

    IEnumerator duSavunmaUretIE()
    {
        while (true)
        {
            while (gecenZamanV < dusmanUretimAra)
            {
                gecenZamanV += Time.deltaTime;
                yield return null;
            }
            duSavunmaUret();
            yield return null;
        }
    }

    void duSavunmaUret()
    {

        duSavunmaMevcut = OyunYoneticisi.Instance.duSavunmaHattiListe.Count;

        // Enemy defenders are capped at dusmanKaleDerece*2 on the line. The timer below resets
        // even when the cap blocks a spawn, so the next try comes a full interval later.
        if (duSavunmaMevcut<dusmanKaleDerece*2)
        {
            GameObject yeniDusman = Instantiate(dusman02CLN, duSavCikisNoktasi, transform.rotation) as GameObject;
            yeniDusman.gameObject.transform.parent = GameObject.FindGameObjectWithTag("silinecekAskerTG").transform;
            Degiskenler.dusmanAdNo++;
            yeniDusman.transform.name = "DUSMAN_" + Degiskenler.dusmanAdNo;
            SesYoneticisi.Instance.SesDusmanDogdu();
        }

        gecenZamanV = 0;

    }

	//Boss Creep

	void BossUret()
	{
		// Called by InvokeRepeating from SiparisBaslat. The boss uses the public prefab, not a
		// per-city one.
		GameObject yeniDusman = Instantiate(bossPRF, bossCikisNoktasi, transform.rotation) as GameObject;
        yeniDusman.gameObject.transform.parent = GameObject.FindGameObjectWithTag("silinecekAskerTG").transform;
        Degiskenler.dusmanAdNo++;
        yeniDusman.transform.name = "DUSMAN_" + Degiskenler.dusmanAdNo;
        SesYoneticisi.Instance.SesBossDogdu();
	}

    //Ucan Dost V
    private IEnumerator UcanUret()
    {

        float gecenZaman3 = 0;

        while (true)
        {
            while (gecenZaman3 < ucanUretimAra)
            {
                gecenZaman3 += Time.deltaTime;
                yield return null;
            }
            // Spawns the flyer at the friendly flying spawn point. The local is named yeniDusman
            // but it holds the flying ally.
            GameObject yeniDusman = Instantiate(ucanCLN, ucanCikisNoktasi.position, transform.rotation) as GameObject;
            yeniDusman.gameObject.transform.parent = GameObject.FindGameObjectWithTag("silinecekAskerTG").transform;

            gecenZaman3 = 0;
            // The sound plays 2 s after the spawn. These 2 s are not counted by the timer, so
            // flyers appear every ucanUretimAra + 2 seconds.
            yield return new WaitForSeconds(2.0f);

            // An asset loaded from Resources keeps its asset name, so this matches only the city 9
            // flyer.
            if(ucanCLN.name == "UC_PR_05" )
            {
                SesYoneticisi.Instance.SesEjder();
            }
            else
            {
                SesYoneticisi.Instance.SesUcan();
            }
        }
        
    }

    //BALON V
    void StartBalonUret()
    {
        if(Security.userCoin>=balonFiyat && !balonTezgahDolu)
        {
            Security.userCoin -= balonFiyat;
            balonTezgahDolu= true;
            StartCoroutine("BalonUretIE");
        }
    }

    IEnumerator BalonUretIE()
    {
        balonHazirMi = false;
        float gecenZaman = 0;
        while (gecenZaman<balonUretimSure)
        {
            balonSPR.fillAmount = (gecenZaman / balonUretimSure);
            gecenZaman += Time.deltaTime;
            // The ready flag and a full bar are set once less than a second remains. With a 10 s
            // recharge the balloon is ready after about 9 s.
            if (gecenZaman > balonUretimSure - 1)
            {
                balonHazirMi = true;
                balonSPR.fillAmount = 1;
            }
            yield return null;
        }
    }

    void BalonUret()
    {
        // A launch needs a finished recharge, enough coins and no launch in the last 3 s. The
        // unlock level picks the balloon prefab.
        if (balonHazirMi && Security.userCoin >= balonFiyat && !balonButonaBasti)
        {
            GameObject yeniBalon = Instantiate(balonPRF[balonDerece-1], balonCikisNoktasi.position, balonCikisNoktasi.transform.rotation) as GameObject;
            yeniBalon.gameObject.transform.parent = GameObject.FindGameObjectWithTag("silinecekAskerTG").transform;
            yeniBalon.SetActive(true);
            balonTezgahDolu = false;
            Security.userCoin-=balonFiyat;
            OyunYoneticisi.Instance.AltinYaz(0);
            // Restarting the recharge clears balonHazirMi at once, because the coroutine runs to
            // its first yield right away.
            StartCoroutine("BalonUretIE");
            StartCoroutine("BalonButonaBasti");
        }

    }

    IEnumerator BalonButonaBasti()
    {
        balonButonaBasti = true;
        yield return new WaitForSeconds(3.0f);
        balonButonaBasti = false;
    }
     
    IEnumerator IsinlamaUretIE()
    {
        isinlamaHazirMi = false;
        float gecenZaman = 0;

        
            while (gecenZaman < isinlamaUretimSure)
            {
                isinlamaSPR.fillAmount = (gecenZaman / isinlamaUretimSure);
                gecenZaman += Time.deltaTime;
                // Same rule as the balloon: it is ready once less than a second of recharge
                // remains.
                if (gecenZaman > isinlamaUretimSure - 1)
                {
                    isinlamaHazirMi = true;
                    isinlamaSPR.fillAmount = 1;
                }
                yield return null;
            }
        
    }

    

//ISINLAMA SILAH V
    void StartIsinlamaUret()
    {
        if (Security.userCoin >= isinlamaFiyat && !isinlamaTezgahDolu && !OyunYoneticisi.Instance.isinlamaSahnede)
        {
            isinlamaTezgahDolu = true;
            IsinlamaUret();
            Security.userCoin -= isinlamaFiyat;
            OyunYoneticisi.Instance.LevelAltinKristalSPR();
            
        }
    }

    void IsinlamaUret()
    {
        if (isinlamaHazirMi && Security.userCoin >= isinlamaFiyat)
        {
            // The teleport lands on the ground at the aimed x, with y and z at 0.
            GameObject yeniIsinlama = Instantiate(isinlamaPRF, new Vector3(silahXPos, 0, 0), transform.rotation) as GameObject;
            yeniIsinlama.gameObject.transform.parent = GameObject.FindGameObjectWithTag("silinecekAskerTG").transform;

            SesYoneticisi.Instance.SesIsinlama();
            isinlamaTezgahDolu = false;
            Security.userCoin -= isinlamaFiyat;
            OyunYoneticisi.Instance.AltinYaz(0);
            // Starts a new recharge, which clears isinlamaHazirMi straight away.
            StartCoroutine("IsinlamaUretIE");
        }
    }
    
    IEnumerator DondurucuUretIE()
    {
        dondurucuHazirMi = false;
        float gecenZaman = 0;
        // The freezer recharge waits until the player can afford it.
        while (Security.userCoin < dondurucuFiyat)
        {
            yield return null;
        }
        if (Security.userCoin >= dondurucuFiyat)
        {
            // Here time is added before the fill is set, so the bar reaches the end one frame
            // sooner than the other weapons' bars.
            while (gecenZaman < dondurucuUretimSure)
            {
                gecenZaman += Time.deltaTime;
                dondurSPR.fillAmount = (gecenZaman / dondurucuUretimSure);
                if (gecenZaman > dondurucuUretimSure - 1)
                {
                    dondurucuHazirMi = true;
                    dondurSPR.fillAmount = 1;
                }
                yield return null;
            }
            
        }
        
    }
    
//DONDURUCU SILAH V
    void StartDondurucuUret()
    {
        // Coins are checked again, since they may have been spent while the freezer recharged.
        if (dondurucuHazirMi && Security.userCoin >= dondurucuFiyat)
        {
            // The recharge restarts first. It clears dondurucuHazirMi before returning, so only
            // one freezer can be fired per charge.
            StartCoroutine("DondurucuUretIE");
            GameObject yeniDondurucu = Instantiate(dondurucuPRF, new Vector3(silahXPos, 0.2f, 0), transform.rotation) as GameObject;
            yeniDondurucu.gameObject.transform.parent = GameObject.FindGameObjectWithTag("silinecekAskerTG").transform;
            SesYoneticisi.Instance.SesDondurucu();
            Security.userCoin -= dondurucuFiyat;
            dondurucuSahnede = true;
            // The freezer refreshes the display with LevelAltinKristalSPR, while the other weapons
            // call AltinYaz.
            OyunYoneticisi.Instance.LevelAltinKristalSPR();
            
        }
    }

//HAVAN V
    void StartHavanUret()
    {
        if (Security.userCoin >= havanFiyat && !havanTezgahDolu)
        {
            havanTezgahDolu = true;
            HavanUret();
            
        }
    }

    IEnumerator HavanUretIE()
    {
        havanHazirMi = false;
        float gecenZaman = 0;
        while (gecenZaman < havanUretimSure)
        {
            havanSPR.fillAmount = (gecenZaman / havanUretimSure);
            gecenZaman += Time.deltaTime;
            // The mortar is ready only after more than 2 s, within the last second and not while a
            // shot is cooling down. With an 8 s recharge it is ready after about 7 s.
            if (gecenZaman > 2 && gecenZaman > havanUretimSure - 1 && !havanAtildi)
            {
                havanHazirMi = true;
                havanSPR.fillAmount = 1;
            }
            yield return null;
        }
    }

    void HavanUret()
    {
        if (havanHazirMi && Security.userCoin >= havanFiyat)
        {
            // Ates is taken from the HavanSCR on havanPRF and run on this component, so
            // SiparisDurdur stops it as well. It gets the rotation set in FixedUpdate.
            StartCoroutine(havanPRF.GetComponent<HavanSCR>().Ates(havanHedefeBak.rotation));
            Security.userCoin-=havanFiyat;
            OyunYoneticisi.Instance.AltinYaz(0);

            havanTezgahDolu = false;
            // The 2 s cooldown flag is set together with the restarted recharge. This stops the
            // ready check above from firing in the short window at the start of the new recharge.
            havanAtildi = true;
            StartCoroutine("HavanUretIE");
            StartCoroutine("HavanBeklet");
        }
    }

    IEnumerator HavanBeklet()
    {
        yield return new WaitForSeconds(2.0f);
        havanAtildi = false;
        StopCoroutine("HavanBeklet");
    }

    public void HedefAlaniGoster()
    {
        // Locks the camera while aiming. HedefAlaniGizle unlocks it.
        cameraContainer.KameraKilit();
        HedefAlaniGosterBL = true;
        if (!gostermeyeBasladiBL)
        {
            StartCoroutine(HedefAlaniGosterIE());
        }
    }

    public void HedefAlaniGizle(GameObject buton)
    {
        // The aimed x is copied to the game manager before the weapon fires, so other scripts can
        // read it too.
        OyunYoneticisi.Instance.silahXPos = silahXPos;

        // The weapon is chosen by the button object's name. Any other name fires nothing, but the
        // marker is still hidden and the camera unlocked.
        switch (buton.name)
        {
            case "BalonBtn":
                    BalonUret();
                break;
            case "IsinlamaBtn":
                    IsinlamaUret();
                break;
            case "DondurucuBtn":
                    StartDondurucuUret();
                break;
            case "HavanBtn":
                    HavanUret();
                break;
        }
        
        cameraContainer.KameraKilitAc();
        // Clearing this flag makes HedefAlaniGosterIE leave its loop at its next check.
        HedefAlaniGosterBL = false;
        hedefAlani.GetComponent<Renderer>().enabled = false;
        StopCoroutine("HedefAlaniGosterIE");
        gostermeyeBasladiBL = false;
    }

    IEnumerator HedefAlaniGosterIE()
    {
        while (HedefAlaniGosterBL)
        {
            HedefAlaniGosterBL = true;
            hedefAlani.GetComponent<Renderer>().enabled = true;

            // Only while the left button is held, a ray from the main camera up to 200 units moves
            // the marker. A hit at x = 25 is clamped to 18, and y and z stay fixed. With no hit
            // the marker stays where it was.
            if (Input.GetMouseButton(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 200.0f))
                {
                    float xPos = Mathf.Clamp(hit.point.x, 2f,18);
                    hedefAlani.transform.position = new Vector3(xPos, 0.2f, 0);
                    silahXPos = xPos;
                }
            }

            yield return null;
        }
    }

    IEnumerator YagmaciUret()
    {
        // Each run waits, spawns one raider at this object's position with no parent, picks a new
        // gap, and starts itself again by name. The chain therefore ends only when all coroutines
        // are stopped.
        yield return new WaitForSeconds(yagmaciUretimAra);
        Instantiate(yagmaciPRF, transform.position, transform.rotation);
        // The int overload of Random.Range excludes the maximum, so the gap is 15 to 24 s.
        yagmaciUretimAra = UnityEngine.Random.Range(15, 25);
        StartCoroutine("YagmaciUret");
    }
//^ E
}
