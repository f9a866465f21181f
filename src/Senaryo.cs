/*
 * Shows a series of story panels once and then loads the Menu scene. Start goes straight to the
 * menu if the PlayerPrefs flag "Senaryo" is 1. Otherwise it calls ChangeSenaryo after 0.2 s. Each
 * panel advances by itself after 20 s, or earlier when NextSenaryo is called; that plays the close
 * animation and calls ChangeSenaryo 1 s later. Past the last panel, ChangeSenaryo sets the flag.
 */
using UnityEngine;

public class Senaryo : MonoBehaviour {

	public Animation senaryoAnim;

	public GameObject senaryoObj;
	public GameObject loadingObj;
	public UILabel nextLabel;

	public GameObject[] senaryo;

    public AudioClip kagit1;
    public AudioClip kagit2;

	int currentSenaryo = 0;

	Localization Lang;

	// Use this for initialization
	void Start () {

		if(Lang == null)
			Lang = Localization.instance;

		if(PlayerPrefs.GetInt("Senaryo",0)==1) {
			loadingObj.SetActive(true);
			Application.LoadLevelAsync("Menu");
		}else{
			SoundManager.PlayMusic();
			Invoke("ChangeSenaryo",0.2f);
		}

	}

	public void NextSenaryo() {
		// Cancels the pending 20 s auto-advance, so a manual advance doesn't run twice.
		CancelInvoke("NextSenaryo");

		senaryoAnim.Play("senaryoClose");

		SoundManager.PlayOneShot(kagit1);

		Invoke("ChangeSenaryo",1f);
	}

	public void ChangeSenaryo() {
		CancelInvoke("ChangeSenaryo");
		// currentSenaryo is the 1-based panel shown; with three panels the label reads "(1/3)",
		// then "(2/3)", then the StartGame text.
		if(currentSenaryo<senaryo.Length) {
			currentSenaryo++;
			if(currentSenaryo == senaryo.Length) {
				nextLabel.text = Lang.Get("StartGame");
			}else{
				nextLabel.text = Lang.Get("NextSenaryo") + " (" + currentSenaryo + "/" + senaryo.Length +")";
			}

			senaryoObj.SetActive(true);
			for (int i=0; i<senaryo.Length; i++) {
				senaryo[i].SetActive(currentSenaryo==(i+1)?true:false);
			}
			senaryoAnim.Play("senaryoOpen");
			Invoke("NextSenaryo", 20f);
            SoundManager.PlayOneShot(kagit2);
		}else{
			PlayerPrefs.SetInt("Senaryo",1);
			senaryoObj.SetActive(false);
			loadingObj.SetActive(true);
			Application.LoadLevelAsync("Menu");
		}

	}


}
