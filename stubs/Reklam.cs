// Stand-in for the ad network plug-ins (Chartboost, AdMob, Heyzap, Mobilecore for Android): only
// the members that ReklamIsleri calls. No ad is fetched or shown; each show prints one line that
// names its network.
using UnityEngine;

namespace UnityAndroid
{
	public static class ChartboostAndroid
	{
		public static void init(string kimlik, string imza, bool onbellek) { }
		public static void cacheInterstitial(string yer) { }
	}

	public static class Chartboost
	{
		public static void showInterstitial(string yer) { Debug.Log("Reklam: Chartboost"); }
	}

	public static class AdMobAndroid
	{
		public static void init(string yayinci) { }
		public static void requestInterstital(string birim) { }
		public static void displayInterstital() { Debug.Log("Reklam: AdMob"); }
	}

	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void start(string yayinci, int bayrak) { }
	}

	public static class HZInterstitialAd
	{
		public static void show(string yer) { Debug.Log("Reklam: Heyzap"); }
	}

	public class MobilecoreUserProperties
	{
		public void setAgeRange(int enAz, int enCok) { }
		public void setGender(int cinsiyet) { }
	}

	public class MobilecoreAndroid
	{
		public MobilecoreAndroid(string anahtar, int kayit, GameObject dinleyici, MobilecoreUserProperties ozellikler, string[] birimler) { }

		public void ShowInterstitial() { Debug.Log("Reklam: Mobilecore"); }
	}
}
