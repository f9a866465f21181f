/*
 * Checks state that outlives one scene: saved progress carried across runs of Program.Main through
 * a prefs file named by OYUN_PREFS, and volumes read from saved values. It also follows the sword
 * sound over a fight and the editor helpers that gather building objects. Binalar gives the
 * component one child for every public GameObject field, so each test sees those fields filled as
 * an editor would.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;
using static Oyun;

/// <summary>Saved progress, sound and the editor helpers (G1–G3).</summary>
public class GenelTestler
{
	[Fact]
	public void G1_KayitliIlerleme_CalistirmalarArasindaKalirBellekteSifreli()
	{
		// The file starts with one unlock so the later reload can show saved grades are read back.
		string dosya = Path.Combine(Path.GetTempPath(), "oyun-g1.prefs");
		File.WriteAllLines(dosya, new[] { "HavanAcik=2" });
		// Console.In and OYUN_PREFS are process-wide, so both are restored in finally even if Main
		// throws.
		TextReader girdi = Console.In;
		Environment.SetEnvironmentVariable("OYUN_PREFS", dosya);
		try
		{
			// Clearing the encoded copies and isInit makes Main start as a fresh run would.
			GuvenlikSifirla();
			Setting.isInit = false;
			// The input line names the Magaza object and its SatisAltin1 purchase, which in M1
			// takes coins from 10000 to 11000 and crystals from 30 to 20.
			Console.SetIn(new StringReader("Magaza SatisAltin1\n"));
			Assert.Equal(0, Program.Main(new[] { "Menu" }));
			// Main returning 0 and the file holding Coin=11000 show the purchase reached the file.
			Assert.Contains("Coin=11000", File.ReadAllLines(dosya));

			GuvenlikSifirla();
			Console.SetIn(new StringReader(""));
			// The second run gets no input and cleared copies, so the asserts below show coins and
			// crystals came back from the file.
			Program.Main(new[] { "sehir0" });
		}
		finally
		{
			Console.SetIn(girdi);
			Environment.SetEnvironmentVariable("OYUN_PREFS", null);
		}
		Assert.Equal(11000, Security.userCoin);
		Assert.Equal(20, Security.userCristal);
		// The private field keeps the Base64 text of the count's UTF-8 string, not the number.
		Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("11000")),
			typeof(Security).GetField("_userCoin", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));

		Security.userLevel = 3;
		Security.userXP = 500;
		// Save writes only when a file has been named; reloading after Security is cleared proves
		// level and XP were stored.
		PlayerPrefs.Save();
		GuvenlikSifirla();
		PlayerPrefs.Yukle(dosya);
		Assert.Equal(500, Security.userXP);
		// Level 3 gives a maximum of 6000 XP; the mortar saved at grade 2 has attack 200/3, about
		// 66.667.
		Assert.Equal(6000, Setting.MaxLevelXP());
		Assert.Equal(2, Setting.havan.seviye);
		Assert.False(Setting.havan.durum);
		Assert.Equal(200 / 3f, Setting.havan.saldiriGucu, 3);
		Assert.True(Setting.isinlama.durum);
		Assert.Equal(Kaynak.Kristal, Setting.kale.fiyatTuru);
	}

	[Fact]
	public void G2_Ses_KayitliSeviyelerdeKilicSavasBoyunca()
	{
		string dosya = Path.Combine(Path.GetTempPath(), "oyun-g2.prefs");
		File.WriteAllLines(dosya, new[] { "SoundVolume=0.5", "MusicVolume=0.4" });
		Kur("sehir0");
		PlayerPrefs.Yukle(dosya);
		// Kur cleared the saved values, so the scene is built again after Yukle to start with the
		// loaded volumes.
		Sahne.Kur("sehir0");
		Motor.Kare();
		AudioSource ses = Bul("sesAna").GetComponent<AudioSource>();
		Assert.True(ses.isPlaying);
		Assert.Equal(0.4f, ses.volume);
		Bas("zAna", "StartDost01Uret");
		Motor.Bekle(5.1f);
		Assert.Equal("dostDogdu", ses.sonKlip.name);
		Assert.Equal(0.5f, ses.sonSes);

		DO_AI dost = Koy<DO_AI>("DO_01_S", 10);
		Koy<DU_AI>("DU_01_S", 10.5f);
		int kilic = 0;
		// n holds the one-shot count from before each frame, so a frame counts only if it played a
		// new one-shot and that clip was kilic.
		for (int i = 0, n = ses.tekSeferlik; i < 100; i++, n = ses.tekSeferlik)
		{
			Motor.Kare();
			if (ses.tekSeferlik > n && ses.sonKlip.name == "kilic") kilic++;
		}
		Assert.True(kilic >= 3);
		Assert.True(SesYoneticisi.Instance.sesKilicBL);
		// Attack 100 ends the fight within a second, which must clear the sword flag and leave the
		// enemy's death sound last.
		dost.saldiriGucu = 100;
		Motor.Bekle(1);
		Assert.False(SesYoneticisi.Instance.sesKilicBL);
		Assert.Equal("dusmanOlme1", ses.sonKlip.name);
	}

	static T Binalar<T>() where T : MonoBehaviour, new()
	{
		// Each child starts at (5,5,5), so moves back to the helpers' own positions show in the
		// asserts.
		GameObject g = new GameObject("Binalar");
		T m = g.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.FieldType != typeof(GameObject)) continue;
			GameObject c = new GameObject(f.Name);
			c.transform.parent = g.transform;
			c.transform.localPosition = new Vector3(5, 5, 5);
			f.SetValue(m, c);
		}
		// A static cloud under BulutlAna must be made non-static by the first frame.
		GameObject bulut = new GameObject("bulut");
		bulut.isStatic = true;
		bulut.transform.parent = ((GameObject)typeof(T).GetField("BulutlAna").GetValue(m)).transform;
		Motor.Kare();
		Assert.False(bulut.isStatic);
		return m;
	}

	[Fact]
	public void G3_BinalariTopla_DegiskeleriYerlestirirGizleyleGosterir()
	{
		Kur("Menu");
		BinalariTopla b = Binalar<BinalariTopla>();
		// After the first frame the buildings are hidden and placed; setting gizle and running a
		// frame shows them again.
		Assert.False(b.kale01.activeSelf);
		Assert.Equal(new Vector3(), b.kale01.transform.localPosition);
		Assert.Equal(new Vector3(21, 2, 0), b.binaTopPRF.transform.localPosition);
		b.gizle = true;
		Motor.Kare();
		Assert.True(b.kale01.activeSelf && b.DusmanKale05.activeSelf && b.binaOkcu03PRF.activeSelf);

		BinalariToplaMenu m = Binalar<BinalariToplaMenu>();
		Assert.False(m.Balon03.activeSelf);
		Assert.Equal(new Vector3(0, -5, 0), m.kale01D.transform.localPosition);
		m.gizle = true;
		Motor.Kare();
		Assert.True(m.Balon03.activeSelf && m.Havan01.activeSelf);
	}
}
