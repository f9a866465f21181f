/*
 * Initialises four ad SDKs on start and shows one interstitial three seconds later. ReklamGoster
 * picks the network from a PlayerPrefs counter modulo 4 and then stores the counter plus one, so
 * successive calls, across launches too, rotate through the networks.
 */
using UnityEngine;
using System.Collections;

using UnityAndroid;

public class ReklamIsleri : MonoBehaviour {

	public string chaAnd_01;
	public string chaAnd_02;
	public string admAnd_02;

	int reklamAgi ;
	int tekMiCiftMi;

	private MobilecoreAndroid mMobilecoreAndroid;
	

	void Start () {
		// The coroutine yields before calling ReklamGoster, so the SDK setup below finishes first.
		StartCoroutine("Rek");		
		//--Chartboost--//
		ChartboostAndroid.init(chaAnd_01,chaAnd_02,true);
		ChartboostAndroid.cacheInterstitial("default");
		//--AdMob--//
		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
		AdMobAndroid.requestInterstital(admAnd_02);
		//--Heyzap--//
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		//--Mobilecore--//
		MobilecoreUserProperties props = new MobilecoreUserProperties();
		
		props.setAgeRange(10, 60);
		props.setGender(3);
		
		mMobilecoreAndroid = new MobilecoreAndroid(
			"YOUR_MOBILECORE_DEV_HASH", 
			1, 
			this.gameObject, 
			props,
			new string[] {
				"ad_unit_interstitial",
				"ad_unit_direct_to_market", 
				"ad_unit_stickeez"  
			});
		
		
	}
	
	IEnumerator Rek()
	{
		yield return new WaitForSeconds(3);
		ReklamGoster();
	}

	public void ReklamGoster() {
		
		tekMiCiftMi = PlayerPrefs.GetInt("tekMiCiftMi");

		// A counter of 6 gives 6 % 4 = 2, which selects AdMob, and stores 7; a result of 0 with no
		// Mobilecore object falls through to Chartboost.
		reklamAgi = tekMiCiftMi % 4;
		if(reklamAgi == 0 && mMobilecoreAndroid != null )
		{
			mMobilecoreAndroid.ShowInterstitial();
		}
		else if(reklamAgi == 1)
		{
			HZInterstitialAd.show("default");
		}
		else if(reklamAgi == 2)
		{
			AdMobAndroid.displayInterstital();
		}
		else
		{
			Chartboost.showInterstitial("default");
		}
		tekMiCiftMi ++;
		PlayerPrefs.SetInt("tekMiCiftMi",tekMiCiftMi);
		Debug.Log("Reklam goster");

	}
}
