using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh scene from ornek's builders, with fresh saved values (in memory, no file) and the
/// scripts' static state reset; a player's presses go in by SendMessage.
/// </summary>
static class Oyun
{
	public static void Kur(string sahne, params string[] kayitlar)
	{
		PlayerPrefs.DeleteAll();
		foreach (string k in kayitlar) PlayerPrefs.SetInt(k.Split('=')[0], int.Parse(k.Split('=')[1]));
		GuvenlikSifirla();
		Setting.isInit = false;
		Degiskenler.dost01Siparis = Degiskenler.dost02Siparis = Degiskenler.dost03Siparis = Degiskenler.dostAdNo = Degiskenler.dusmanAdNo = 0;
		Time.timeScale = 1;
		Random.InitState(7);
		Input.fareBasili = false;
		IAP.sonrakiOdenir = false;
		Input.basiliTus = KeyCode.None;
		Application.istenenSahne = null;
		Sahne.Kur(sahne);
		Motor.Kare();
	}

	/// <summary>Security's encoded copies, as a new run of the program starts without them.</summary>
	public static void GuvenlikSifirla()
	{
		foreach (string f in new[] { "_userCoin", "_userCristal", "_userLevel", "_userXP" })
			typeof(Security).GetField(f, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
	}

	public static GameObject Bul(string ad) { return GameObject.Find(ad); }

	public static void Bas(string nesne, string yontem, string dugme = null)
	{
		Bul(nesne).SendMessage(yontem, dugme == null ? null : Bul(dugme));
	}

	public static string Yazi(string ad) { return Bul(ad).GetComponent<UILabel>().text; }
	public static float Dolum(string ad) { return Bul(ad).GetComponent<UISprite>().fillAmount; }

	public static GameObject[] Etiketli(string etiket)
	{
		return Motor.SahneNesneleri().Where(g => g.activeInHierarchy && g.tag == etiket).ToArray();
	}

	public static OyunYoneticisi Yonetici { get { return OyunYoneticisi.Instance; } }

	/// <summary>A clone of the named prefab at a place, as the scripts make them.</summary>
	public static T Koy<T>(string prefab, float x, float y = 0, float z = 0) where T : Component
	{
		return ((GameObject)Object.Instantiate(Resources.Load(prefab), new Vector3(x, y, z), Quaternion.identity)).GetComponent<T>();
	}
}
