/*
 * Drives the in-game interface through Oyun's helpers. Each test builds a scene with Kur, presses
 * buttons by sending messages to named objects, and advances the clock with Motor. It then checks
 * panels, Time.timeScale, the main AudioSource, and the level the game recorded for the host to
 * load. The scenery is checked through renderer offsets and rotations. The scene start is checked
 * through Degiskenler and label text under two LANG values.
 */
using System;
using UnityEngine;
using Xunit;
using static Oyun;

/// <summary>Pause, settings, escape, scenery and the scene start (B14–B16, B18, B19).</summary>
public class ArayuzTestleri
{
	/// <summary>
	/// Looked up again on every use, because each Kur builds a new scene with its own sesAna
	/// object.
	/// </summary>
	static AudioSource Ses { get { return Bul("sesAna").GetComponent<AudioSource>(); } }

	[Fact]
	public void B14_Duraklatma_DondururDevamEderKarargahVeHarita()
	{
		Kur("sehir0");
		Bas("UI", "PausePaneliBTN", "BtnPause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Ses.mute);
		Assert.NotNull(Bul("PanelPause"));
		Assert.Null(Bul("PanelGosterge"));
		Motor.Bekle(8);
		Assert.Empty(Etiketli("dusman"));
		Bas("UI", "PausePaneliBTN", "BtnDevam");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Ses.mute);
		Assert.NotNull(Bul("PanelGosterge"));
		Assert.Null(Bul("PanelPause"));

		Bas("UI", "PausePaneliBTN", "BtnPause");
		// Going to the headquarters from pause records a request for Menu and must put timeScale
		// back to 1. The next frame removes the scene's main objects.
		Bas("UI", "PausePaneliBTN", "BtnKarargah");
		Assert.Equal("Menu", Application.istenenSahne);
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Bul("Loading"));
		Motor.Kare();
		Assert.Null(Bul("zAna"));
		Assert.Null(Bul("sesAna"));

		Kur("sehir0");
		Bas("UI", "PausePaneliBTN", "BtnPause");
		Bas("UI", "PausePaneliBTN", "BtnHarita");
		Assert.Equal("Harita", Application.istenenSahne);
		Motor.Kare();
		Assert.Null(Bul("cikislar"));
	}

	[Fact]
	public void B15_Ayarlar_SesKaydedilirButonlarAcilipKapanir()
	{
		Kur("sehir0");
		Bas("Ayarlar", "ButonlariAcKapa");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Bul("SesBtn"));
		Assert.False(Ses.enabled);
		Bas("Ayarlar", "SesAcKapa");
		Assert.Equal(1, PlayerPrefs.GetInt("sesAcikMi"));
		Assert.True(Ses.enabled);
		Assert.Null(Bul("SesBtn"));
		Assert.Equal(1, Time.timeScale);
		Bas("Ayarlar", "SesAcKapa");
		Assert.Equal(0, PlayerPrefs.GetInt("sesAcikMi"));
		Assert.False(Ses.enabled);

		// Opening and closing the buttons leaves time running and sound disabled, as the last
		// SesAcKapa left it.
		Bas("Ayarlar", "ButonlariAcKapa");
		Bas("Ayarlar", "ButonlariAcKapa");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Bul("PlayBtn"));
		Assert.False(Ses.enabled);
		Bas("Ayarlar", "OyunuDurdurBaslat");
		Assert.Equal(1, Time.timeScale);
		Bas("Ayarlar", "OyunuDurdurBaslat");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void B16_Escape_YuklemeGosterilirHaritaIstenir()
	{
		Kur("sehir0");
		// GetKey is true only for the key held in basiliTus, so Escape is held for exactly one
		// frame and cleared before any later frame.
		Input.basiliTus = KeyCode.Escape;
		Motor.Kare();
		Input.basiliTus = KeyCode.None;
		Assert.NotNull(Bul("Loading"));
		Assert.Equal("Harita", Application.istenenSahne);
	}

	[Fact]
	public void B18_Manzara_SaglikCubuguSelaleDegirmenEfektlerOklar()
	{
		Kur("sehir0");
		DO_AI dost = Koy<DO_AI>("DO_01_S", 10);
		DU_AI dusman = Koy<DU_AI>("DU_01_S", 10.5f);
		dost.saldiriGucu = 10;
		float aci = Bul("Yeldegirmeni").transform.rotation.eulerAngles.z;
		float akis = Bul("Selale").GetComponent<Renderer>().material.mainTextureOffset.y;
		Motor.Bekle(1);
		// The health bar's offset must follow (1 - defence / 12) / 2; with defence at 6 that is (1
		// - 0.5) / 2 = 0.25.
		Assert.Equal((1 - dusman.savunmaGucu / 12) / 2, dusman.SaglikCubugu.GetComponent<Renderer>().material.mainTextureOffset.x, 4);
		// After one second the waterfall's texture has moved by 1/50 and the windmill has turned
		// 150 degrees, checked to four and one decimals.
		Assert.Equal(akis + 1 / 50f, Bul("Selale").GetComponent<Renderer>().material.mainTextureOffset.y, 4);
		Assert.Equal(aci + 150, Bul("Yeldegirmeni").transform.rotation.eulerAngles.z, 1);
		Motor.Bekle(1.5f);
		Assert.NotNull(Bul("cilCilAltin(Clone)"));
		Motor.Bekle(1);
		Assert.Null(Bul("cilCilAltin(Clone)"));

		// Rebuilt with archers unlocked so the arrow prefab can be reached through okcuDuvari's
		// OkcuAI.
		Kur("sehir0", "OkcuAcik=1");
		GameObject ok = (GameObject)UnityEngine.Object.Instantiate(Bul("okcuDuvari").GetComponent<OkcuAI>().okPrf.gameObject, new Vector3(10, 2, 0), Quaternion.identity);
		ok.transform.LookAt(new Vector3(10, -5, 0));
		ok.SetActive(true);
		Motor.Bekle(0.1f);
		// A destroyed GameObject compares equal to null, so this shows the arrow aimed at the
		// ground was removed within 0.1 s.
		Assert.True(ok == null);
	}

	[Fact]
	public void B19_SahneBaslangici_DegiskenlerVeTurkceEtiketler()
	{
		string dil = Environment.GetEnvironmentVariable("LANG");
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		try
		{
			// Set to -1 so the asserts show the scene start wrote each value rather than leaving
			// an old one.
			Degiskenler.hedefCan = Degiskenler.mevcutCan = Degiskenler.toplamAltin = -1;
			Kur("sehir2");
			Assert.Equal(20, Degiskenler.hedefCan);
			Assert.Equal(0, Degiskenler.mevcutCan);
			Assert.Equal(0, Degiskenler.toplamAltin);
			Assert.Equal("10000", Yazi("AltinLBL"));
			Assert.Equal("Buy gold", Yazi("AltinAlLBL"));

			Environment.SetEnvironmentVariable("LANG", "tr_TR.UTF-8");
			Kur("sehir2");
			Assert.Equal("Altin\nal", Yazi("AltinAlLBL"));
			// Six flyers at the friendly castle, the count that ends the battle in B7, bring up
			// the defeat panel so its retry label can be read in Turkish.
			for (int i = 0; i < 6; i++) Koy<UCAN_AI>("UC_PR_01", -2.9f, 3);
			Motor.Bekle(0.1f);
			Assert.Equal("Yeniden\nSAVAS", Yazi("BtnYeniden"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", dil);
		}
	}
}
