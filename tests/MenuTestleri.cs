/*
 * Checks the menu scene. It covers the gold store's prices, with those the crystals cannot pay
 * shown red, and a crystal purchase that succeeds only when IAP.sonrakiOdenir is set. It also
 * checks the order of ads written to the console, and the intro pages that end in a request for
 * Menu. Each test starts from Kur, so the saved values hold only what it passes.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Oyun;

/// <summary>The menu's stores and ads, and the intro pages (M1–M3, S1).</summary>
public class MenuTestleri
{
	/// <summary>
	/// The colour of a price label the player cannot afford.
	/// </summary>
	static Color Kirmizi = new Color(0.8f, 0, 0, 1);

	[Fact]
	public void M1_AltinMagazasi_KristalleAltinAlinirYetmezseUyari()
	{
		Kur("Menu");
		Assert.Equal("10000", Yazi("AltinLBL"));
		Assert.Equal("30", Yazi("KristalLBL"));
		Bas("Magaza", "MagazaAltinAc");
		// With 30 crystals the first price, 10, is affordable and the second is shown red.
		Assert.Equal("10", Yazi("MagazaAltinBtn1"));
		Assert.Equal("1000", Yazi("MagazaAltinBtn4"));
		Assert.NotEqual(Kirmizi, Bul("MagazaAltinBtn1").GetComponent<UILabel>().color);
		Assert.Equal(Kirmizi, Bul("MagazaAltinBtn2").GetComponent<UILabel>().color);
		Bas("Magaza", "SatisAltin1");
		Assert.Equal(11000, Security.userCoin);
		Assert.Equal(20, Security.userCristal);
		Assert.Equal("11000", Yazi("AltinLBL"));
		Assert.Equal("20", Yazi("KristalLBL"));

		// The second pack costs more than the 20 crystals left, so the store closes, nothing is
		// paid, and the warning appears only after a short wait.
		Bas("Magaza", "SatisAltin2");
		Assert.True(Bul("MagazaAltin").GetComponent<Animation>().IsPlaying("popupClose"));
		Assert.Equal(11000, Security.userCoin);
		Assert.Null(Bul("YetersizKristalUyari"));
		Motor.Bekle(0.2f);
		Assert.NotNull(Bul("YetersizKristalUyari"));
	}

	[Fact]
	public void M2_KristalMagazasi_OdenirseKristalEklenirOdenmezseEklenmez()
	{
		Kur("Menu");
		Bas("Magaza", "MagazaKristalAc");
		// Prices show in the device's own number format.
		Assert.Equal(Array.ConvertAll(new[] { 0.99f, 3.99f, 5.99f, 9.99f }, f => f.ToString()), new[] { Yazi("MagazaKristalBtn1"), Yazi("MagazaKristalBtn2"), Yazi("MagazaKristalBtn3"), Yazi("MagazaKristalBtn4") });
		// Without IAP.sonrakiOdenir the payment fails: crystals stay at 30 and no loading screen
		// is left up.
		Bas("Magaza", "SatisKristal4");
		Assert.Equal(30, Security.userCristal);
		Assert.Null(Bul("Loading"));
		IAP.sonrakiOdenir = true;
		Bas("Magaza", "SatisKristal2");
		// The second pack adds 500 crystals: 30 + 500 = 530.
		Assert.Equal(530, Security.userCristal);
		Assert.Equal("530", Yazi("KristalLBL"));
		Assert.Null(Bul("Loading"));
	}

	[Fact]
	public void M3_Reklamlar_UcSaniyeSonraSirayla()
	{
		// Ads are seen only as console lines starting with "Reklam:", so output is captured and
		// Console.Out restored in finally.
		TextWriter konsol = Console.Out;
		StringWriter yazilan = new StringWriter();
		Console.SetOut(yazilan);
		try
		{
			// Starting at 5, one ad comes between 2.9 and 3.1 s and three presses add three more,
			// so the count reaches 5 + 4 = 9 with four networks in turn.
			Kur("Menu", "tekMiCiftMi=5");
			Motor.Bekle(2.9f);
			Assert.DoesNotContain("Reklam:", yazilan.ToString());
			Motor.Bekle(0.2f);
			for (int i = 0; i < 3; i++) Bas("Reklam", "ReklamGoster");
		}
		finally
		{
			Console.SetOut(konsol);
		}
		Assert.Equal(9, PlayerPrefs.GetInt("tekMiCiftMi"));
		string[] sira = Array.FindAll(yazilan.ToString().Split('\n'), s => s.StartsWith("Reklam:"));
		Assert.Equal(new[] { "Reklam: Heyzap", "Reklam: AdMob", "Reklam: Chartboost", "Reklam: Mobilecore" }, Array.ConvertAll(sira, s => s.Trim()));
	}

	[Fact]
	public void S1_Senaryo_SayfalarSonraMenu()
	{
		Kur("Senaryo");
		Motor.Bekle(0.3f);
		Assert.True(SoundManager.myAudio.isPlaying);
		// The first page reads 1/3; one press and a second later the first page is gone.
		Assert.Equal("NextSenaryo (1/3)", Yazi("NextLBL"));
		Assert.NotNull(Bul("Sayfa1"));
		Bas("Senaryo", "NextSenaryo");
		Motor.Bekle(1.1f);
		Assert.Equal("NextSenaryo (2/3)", Yazi("NextLBL"));
		Assert.Null(Bul("Sayfa1"));
		// Left alone for 21 s the pages run on to the third, whose button reads StartGame, and no
		// level is requested until it is pressed.
		Motor.Bekle(21.1f);
		Assert.Equal("StartGame", Yazi("NextLBL"));
		Assert.NotNull(Bul("Sayfa3"));
		Assert.Null(Application.istenenSahne);
		Bas("Senaryo", "NextSenaryo");
		Motor.Bekle(1.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Senaryo"));
		Assert.Equal("Menu", Application.istenenSahne);

		// Once Senaryo is saved as 1, the intro asks for Menu at once and its music is not
		// playing.
		Kur("Senaryo", "Senaryo=1");
		Assert.Equal("Menu", Application.istenenSahne);
		Assert.False(SoundManager.myAudio.isPlaying);
	}
}
