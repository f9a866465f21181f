using UnityEngine;


/// <summary>
/// Pause menu and sound toggle. Pausing sets Time.timeScale to 0, which also halts FixedUpdate and
/// WaitForSeconds coroutines.
/// </summary>
public class AyarlarBTNSCR : MonoBehaviour {

	public UISprite sesAcik;
	public UISprite sesKapali;

	// bulunacak
	public GameObject sesAna;

	// butonlar
	// kendi object'lerimiz
	public Transform sesBTN;
	public Transform homeBTN;
	public Transform altinBTN;
	public Transform playBTN;

	public UISprite playSPR;
	public UISprite pauseSPR;

	bool sesAcikMi;
	public bool butonlarAcikMi;

	/// <summary>
	/// Parity drives OyunuDurdurBaslat: even means paused and odd means running.
	/// </summary>
	int durdurBaslatSayaci = 2;

	// Use this for initialization
	void Start () {

		sesAcikMi = PlayerPrefs.GetInt("sesAcikMi") == 1;
	}

	void OnLevelWasLoaded()
	{

	}
	


	/// <summary>
	/// Bu metodu ses butona bagliyoruz
	/// 
	/// </summary>
	/// 
	void SesAcKapa()
	{
		// The choice is saved as "sesAcikMi" (1 for on, 0 for off) so that resuming can restore
		// it.
		if(sesAcikMi)
		{
			sesAcikMi = false;
			
			PlayerPrefs.SetInt("sesAcikMi",0);
			sesKapali.enabled = true;
			sesAcik.enabled = false;
			
			GameObject.FindGameObjectWithTag("sesAna").GetComponent<AudioSource>().enabled = false;
			
		}
		else
		{
			sesAcikMi = true;
			
			PlayerPrefs.SetInt("sesAcikMi",1);
			sesKapali.enabled = false;
			sesAcik.enabled = true;
			
			GameObject.FindGameObjectWithTag("sesAna").GetComponent<AudioSource>().enabled = true;
		}

		// Changing sound also closes the menu and resumes the game.
		Time.timeScale = 1;

		
		sesBTN.gameObject.SetActive(false);
		homeBTN.gameObject.SetActive(false);
		altinBTN.gameObject.SetActive(false);
		playBTN.gameObject.SetActive(false);
		
		butonlarAcikMi = false;
	}

	void ButonlariAcKapa() {


		if(!butonlarAcikMi)
		{

				// durdurBaslatSayaci is reset to 2, so the next OyunuDurdurBaslat increments it to 3
				// and resumes play.
				durdurBaslatSayaci = 2;

				pauseSPR.enabled = false;
				playSPR.enabled = true;

				sesBTN.gameObject.SetActive(true);
				homeBTN.gameObject.SetActive(true);
				altinBTN.gameObject.SetActive(true);
				playBTN.gameObject.SetActive(true);
				butonlarAcikMi = true;
			
				// time freeze
				Time.timeScale = 0;
			// Music is muted while paused no matter what the sound setting is.
			GameObject.FindGameObjectWithTag("sesAna").GetComponent<AudioSource>().enabled = false;

		}
		else
		{
				sesBTN.gameObject.SetActive(false);
				homeBTN.gameObject.SetActive(false);
				altinBTN.gameObject.SetActive(false);
				playBTN.gameObject.SetActive(false);
				butonlarAcikMi = false;
			
				Time.timeScale = 1;

				// Music comes back only if the saved setting is on.
				if(PlayerPrefs.GetInt("sesAcikMi") == 1)
				{
					GameObject.FindGameObjectWithTag("sesAna").GetComponent<AudioSource>().enabled = true;
				}
		}



	} 

	/// <summary>
	/// Bu karar yapisi, Oyunu Durdurur ve Baslatir. Switch gibi ic ice dondugu icin her dondugunde tekrar
	/// tetiklenmiyor. 
	/// ///
	/// </summary>
	/// 
	void OyunuDurdurBaslat()
	{
		
		
		// Each call flips the parity. The two ifs are checked against the same durdurBaslatSayaci,
		// so only one branch runs per call.
		durdurBaslatSayaci++;
		
		
		
		
		if((durdurBaslatSayaci%2) == 0)
		{
			
			pauseSPR.enabled = false;
			playSPR.enabled = true;
			
			
			Time.timeScale = 0;
			
			GameObject.FindWithTag("sesAna").GetComponent<AudioSource>().enabled = false;
			
		}
		
		if((durdurBaslatSayaci%2) == 1)
		{
			
			pauseSPR.enabled = true;
			playSPR.enabled = false;
			
			Time.timeScale = 1;

			if(PlayerPrefs.GetInt("sesAcikMi") == 0)
			{
				GameObject.FindWithTag("sesAna").GetComponent<AudioSource>().enabled = false;
			}
			else if(PlayerPrefs.GetInt("sesAcikMi") == 1)
			{
				GameObject.FindWithTag("sesAna").GetComponent<AudioSource>().enabled = true;
			}
			
		}
		
	}

}
