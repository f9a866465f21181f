// Stand-in for the Unity engine (UnityEngine): time, input, application, resources, saved
// preferences and the log, only the members that the game's scripts and the host call. Not the
// engine: the host sets the device state and reads the requests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float time;

		public static float deltaTime { get { return Motor.Adim * timeScale; } }
	}

	public enum KeyCode { None, Escape }

	/// <summary>Device state that the host sets.</summary>
	public static class Input
	{
		public static KeyCode basiliTus;
		public static bool fareBasili;
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode tus) { return tus != KeyCode.None && tus == basiliTus; }
		public static bool GetMouseButton(int dugme) { return dugme == 0 && fareBasili; }
	}

	public enum SystemLanguage { English, Turkish }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel;
		/// <summary>The host's scenes by index, as a build would list them.</summary>
		public static string[] sahneler = new string[0];
		/// <summary>The last level load that the game asked for, for the host to carry out.</summary>
		public static string istenenSahne;

		public static void LoadLevelAsync(string ad) { istenenSahne = ad; }
		public static void LoadLevelAsync(int i) { istenenSahne = i >= 0 && i < sahneler.Length ? sahneler[i] : i.ToString(); }

		public static SystemLanguage systemLanguage
		{
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("tr") ? SystemLanguage.Turkish : SystemLanguage.English; }
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> prefablar = new Dictionary<string, Object>();

		public static void Ekle(string ad, Object prefab) { prefablar[ad] = prefab; }

		public static Object Load(string ad) { return prefablar.TryGetValue(ad, out Object o) ? o : null; }
	}

	/// <summary>Kept in memory; read from and written to a file of key=value lines when the host names one.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> degerler = new Dictionary<string, string>();
		static string dosya;

		public static int GetInt(string k) { return GetInt(k, 0); }
		public static int GetInt(string k, int varsayilan)
		{
			return degerler.TryGetValue(k, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : varsayilan;
		}

		public static float GetFloat(string k, float varsayilan)
		{
			return degerler.TryGetValue(k, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : varsayilan;
		}

		public static string GetString(string k, string varsayilan) { return degerler.TryGetValue(k, out string v) ? v : varsayilan; }

		public static void SetInt(string k, int deger) { degerler[k] = deger.ToString(CultureInfo.InvariantCulture); }

		public static void DeleteAll() { degerler.Clear(); }

		public static void Yukle(string yol)
		{
			dosya = yol;
			degerler.Clear();
			if (!File.Exists(yol)) return;
			foreach (string satir in File.ReadAllLines(yol))
			{
				int i = satir.IndexOf('=');
				if (i > 0) degerler[satir.Substring(0, i).Trim()] = satir.Substring(i + 1).Trim();
			}
		}

		public static void Save()
		{
			if (dosya != null) File.WriteAllLines(dosya, degerler.Select(d => d.Key + "=" + d.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object mesaj) { Console.WriteLine(mesaj); }

		internal static void LogError(object mesaj) { Console.WriteLine("HATA: " + mesaj); }
	}
}
