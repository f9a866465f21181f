using UnityEngine;
using System.Collections;

public class PanelYenilgi : MonoBehaviour {
	public GameObject loadingObj;
	
	void Start () {
		StartCoroutine("ZamanDursun"); 
	}

	/// <summary>
	/// Routes by button name, so renaming a button in the scene silently disables it.
	/// </summary>
	private void ButonYonlendir(GameObject gelenButon){
		if(gelenButon.name == "BtnKarargah"){
			Time.timeScale = 1;
			loadingObj.SetActive(true);
			Application.LoadLevelAsync("Menu");
		}else if(gelenButon.name == "BtnYeniden"){
			Time.timeScale = 1;
			loadingObj.SetActive(true);
			Application.LoadLevelAsync(Application.loadedLevel);
		}
	}
	
	IEnumerator ZamanDursun(){
		// The wait runs on scaled time, so the defeat state plays for one second before the game
		// freezes; the leaving buttons set timeScale back to 1.
		yield return new WaitForSeconds(1);
		Time.timeScale = 0;
	}
}
