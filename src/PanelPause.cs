/*
 * Handles pause panel buttons by the pressed object's name. Pause sets timeScale to 0 and mutes
 * sesAna; resume reverses this and refreshes the manager's display. The two leaving buttons load a
 * scene asynchronously and destroy the tagged objects that Start looked up, so Start must have run
 * first.
 */
using UnityEngine;

public class PanelPause : MonoBehaviour {
	[HideInInspector]
	public static AudioSource myAudio;
	
	public GameObject 	panelGosterge;
	public GameObject 	panelPause;
	public GameObject	loadingObj;

	private GameObject 	zAna;
	private GameObject 	sesAna;
	private GameObject 	cikislar;
	[HideInInspector]
	public static float soundsVolume = 0.75f, musicVolume = 0.75f;
	
	void Start() {
		myAudio 	= GetComponent<AudioSource>();
		zAna 		= GameObject.FindGameObjectWithTag("zAna");
		sesAna 		= GameObject.FindGameObjectWithTag("sesAna");
		cikislar 	= GameObject.FindGameObjectWithTag("cikislar");
		soundsVolume= PlayerPrefs.GetFloat("SoundVolume", 0.7f);
		musicVolume	= PlayerPrefs.GetFloat("MusicVolume", 0.7f);
	}
	
	public void PausePaneliBTN(GameObject hangiBTN){
		if(hangiBTN.name == "BtnPause"){
			// With timeScale at 0, scaled waits and FixedUpdate stop until resume sets it back to
			// 1.
			Time.timeScale = 0;
			panelGosterge.SetActive(false);
			panelPause.SetActive(true);
			sesAna.GetComponent<AudioSource>().mute = true;
			
		}else if(hangiBTN.name == "BtnDevam"){
			Time.timeScale = 1;
			panelGosterge.SetActive(true);
			panelPause.SetActive(false);
			sesAna.GetComponent<AudioSource>().mute = false;
			sesAna.GetComponent<AudioSource>().volume = soundsVolume;
			OyunYoneticisi.Instance.LevelAltinKristalSPR();
		}else if(hangiBTN.name == "BtnKarargah"){
			// timeScale is reset before loading so the next scene does not start frozen.
			Time.timeScale = 1;
			panelGosterge.SetActive(false);
			loadingObj.SetActive(true);
			Application.LoadLevelAsync("Menu");
			Destroy(cikislar);
			Destroy(sesAna);
			Destroy(zAna);
		}else if(hangiBTN.name == "BtnHarita"){
			Time.timeScale = 1;
			panelGosterge.SetActive(false);
			loadingObj.SetActive(true);
			Application.LoadLevelAsync("Harita");
			Destroy(cikislar);
			Destroy(sesAna);
			Destroy(zAna);
		}
	}
}
