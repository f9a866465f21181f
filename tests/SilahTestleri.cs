using UnityEngine;
using Xunit;
using static Oyun;

/// <summary>Archers, the four weapons and aiming them (B9–B13, B17).</summary>
public class SilahTestleri
{
	/// <summary>Aims at x with a press, as a player drags the marker, and lets go on the button.</summary>
	static void Ates(float x, string dugme)
	{
		Bas("zAna", "HedefAlaniGoster");
		Input.fareBasili = true;
		Input.mousePosition = new Vector3(x, 0, 0);
		Motor.Bekle(0.04f);
		Input.fareBasili = false;
		Bas("zAna", "HedefAlaniGizle", dugme);
	}

	[Fact]
	public void B9_Okcular_DuvaraGireniHedefAlirDerecesiKadarYaralar()
	{
		Kur("sehir2", "OkcuAcik=2");
		DU_AI du = Koy<DU_AI>("DU_03_S", 12);
		UCAN_AI ucan = Koy<UCAN_AI>("UC_PR_01", 15, 3);
		Motor.Kare();
		Assert.Contains(du.transform, Yonetici.okcuHedefListe);
		Assert.Contains(ucan.transform, Yonetici.okcuHedefListe);
		// Frames run until the soldier's defence first drops from 20, at most 150 of them.
		for (int i = 0; i < 150 && du.savunmaGucu == 20; i++) Motor.Kare();
		// One arrow: grade 2 strength, taken once by the soldier and once by the arrow.
		Assert.Equal(20 - 2 * 4, du.savunmaGucu);
		// A flyer brought down, alone in the wall, pays the battle's value for it.
		Kur("sehir2", "OkcuAcik=1");
		ucan = Koy<UCAN_AI>("UC_PR_01", 15, 3);
		int altin = Security.userCoin;
		// The loop ends when the flyer loses its collider, at most 600 frames; the reward is 20
		// coins.
		for (int i = 0; i < 600 && ucan.GetComponent<Collider>() != null; i++) Motor.Kare();
		Assert.Equal(altin + 20, Security.userCoin);
	}

	[Fact]
	public void B10_Balon_OdenirUcarBombaAtarPatlamaYaralarKameraSarsilir()
	{
		Kur("sehir2", "BalonAcik=1");
		// Waiting 59 s lets the balloon become ready and puts an enemy defender on the line.
		Motor.Bekle(59);
		DU_AI du = Yonetici.duSavunmaHattiListe[0].GetComponent<DU_AI>();
		float guc = du.savunmaGucu;
		// A soldier with defence 1 under the target is sure to die from the bomb.
		DU_AI zayif = Koy<DU_AI>("DU_04_V", 17, 0, -1);
		zayif.savunmaGucu = 1;
		int altin = Security.userCoin;
		Ates(17, "BalonBtn");
		// The balloon costs 100 coins.
		Assert.Equal(altin - 100, Security.userCoin);
		Assert.NotNull(Bul("Balon1(Clone)"));
		Motor.Bekle(9);
		Assert.True(du.savunmaGucu < guc);
		// The bomb that kills pays for the death once.
		Assert.True(zayif.olduMu);
		Assert.Equal(altin - 100 + 15, Security.userCoin);
		Assert.True(Yonetici.cameraAnim.IsPlaying("depremAnim"));
		// The button's fill restarts on firing, so it is still below 0.2 nine seconds later.
		Assert.True(Dolum("BalonBtn") < 0.2f);
	}

	[Fact]
	public void B11_Isinlama_OdenirDusmaniGeriTasirBirakir()
	{
		Kur("sehir2", "IsinlamaAcik=1");
		Motor.Bekle(29);
		DU_AI du = Koy<DU_AI>("DU_03_S", 9);
		int altin = Security.userCoin;
		// Teleport costs 50; the enemy at 9 is carried to higher x, is not frozen, and then walks
		// back toward lower x.
		Ates(6, "IsinlamaBtn");
		Assert.Equal(altin - 50, Security.userCoin);
		Motor.Bekle(2.5f);
		Assert.True(du.transform.position.x > 9);
		Motor.Bekle(1);
		Assert.False(du.donduMu);
		float x = du.transform.position.x;
		Motor.Bekle(1);
		Assert.True(du.transform.position.x < x);

		// Recharged again, StartIsinlamaUret fires it too.
		Motor.Bekle(30);
		Bas("zAna", "StartIsinlamaUret");
		// Two Isinlama clones show the first is still there and the message fired a new one.
		Assert.Equal(2, Motor.SahneNesneleri().FindAll(g => g.name == "Isinlama(Clone)").Count);
	}

	[Fact]
	public void B12_Dondurucu_OdenirKureIcindekileriDondurur()
	{
		Kur("sehir2", "DondurucuAcik=1");
		Motor.Bekle(29);
		DU_AI du = Koy<DU_AI>("DU_03_S", 8);
		int altin = Security.userCoin;
		// The freezer costs 75; the enemy stays frozen and still for about five seconds and then
		// moves on.
		Ates(7.5f, "DondurucuBtn");
		Assert.Equal(altin - 75, Security.userCoin);
		Motor.Bekle(0.5f);
		Assert.True(du.donduMu);
		float x = du.transform.position.x;
		Motor.Bekle(4);
		Assert.Equal(x, du.transform.position.x);
		Motor.Bekle(1.5f);
		Assert.False(du.donduMu);
		Assert.True(du.transform.position.x < x);

		// Short of the price the recharge waits for the coins; coins spent before firing fire nothing.
		Kur("sehir2", "DondurucuAcik=1", "Coin=74");
		// 74 is one short of 75, so 31 s do not ready it; 30 s with 200 coins do, and a drop to 70
		// before release takes nothing.
		Motor.Bekle(31);
		Security.userCoin = 200;
		Motor.Bekle(30);
		Security.userCoin = 70;
		Ates(7.5f, "DondurucuBtn");
		Assert.Equal(70, Security.userCoin);
		Assert.Null(Bul("Dondurucu(Clone)"));
		Security.userCoin = 200;
		Ates(7.5f, "DondurucuBtn");
		Assert.NotNull(Bul("Dondurucu(Clone)"));
	}

	[Fact]
	public void B13_Havan_OdenirDerecesiKadarMermiHedefeDuser()
	{
		Kur("sehir2", "HavanAcik=2");
		Motor.Bekle(40);
		DO_AI dost = Koy<DO_AI>("DO_03_S", 8);
		dost.saldiriGucu = 0;
		DU_AI du = Koy<DU_AI>("DU_03_S", 8.5f);
		Motor.Bekle(0.2f);
		int altin = Security.userCoin;
		// The mortar costs 125, and at grade 2 it fires two shells tagged havan.
		Ates(8, "HavanBtn");
		Assert.Equal(altin - 125, Security.userCoin);
		Motor.Bekle(1.3f);
		Assert.Equal(2, Etiketli("havan").Length);
		Motor.Bekle(2.2f);
		Assert.True(du.savunmaGucu < 20);
		// The friend with attack 0 keeps the enemy matched while the shells hurt it.
		Assert.Equal(dost.transform, du.DostST);

		// Fired by StartHavanUret at the marker, a shell that lands on a soldier dying in its fight
		// pays for the death once.
		Kur("sehir2", "HavanAcik=2");
		Motor.Bekle(40);
		dost = Koy<DO_AI>("DO_03_S", 10);
		dost.saldiriGucu = 0;
		du = Koy<DU_AI>("DU_03_S", 10.5f);
		Motor.Bekle(0.2f);
		altin = Security.userCoin;
		Bas("zAna", "StartHavanUret");
		// Frames run until a shell is within 2 of the enemy, at most 200. Its defence is then set
		// to 0 so it dies in its fight as the shell lands, and the death pays 15 once.
		for (int i = 0; i < 200 && System.Array.TrueForAll(Etiketli("havan"), g => Vector3.Distance(g.transform.position, du.transform.position) > 2); i++) Motor.Kare();
		du.savunmaGucu = 0;
		Motor.Bekle(1);
		Assert.Equal(altin - 125 + 15, Security.userCoin);
	}

	[Fact]
	public void B10_B13_SilahHazirOlmadanAtilmaz()
	{
		Kur("sehir2", "BalonAcik=1", "IsinlamaAcik=1", "DondurucuAcik=1", "HavanAcik=1");
		// Ten seconds is too early for every weapon: no coins are taken and no clone or shell
		// appears.
		Motor.Bekle(10);
		foreach (string dugme in new[] { "BalonBtn", "IsinlamaBtn", "DondurucuBtn", "HavanBtn" }) Ates(10, dugme);
		Assert.Equal(10000, Security.userCoin);
		Motor.Bekle(0.5f);
		Assert.Null(Bul("Balon1(Clone)"));
		Assert.Null(Bul("Isinlama(Clone)"));
		Assert.Null(Bul("Dondurucu(Clone)"));
		Assert.Empty(Etiketli("havan"));
	}

	[Fact]
	public void B17_Hedefleme_IsaretKameraKilidiVeSinirlar()
	{
		Kur("sehir2", "BalonAcik=1");
		Renderer isaret = Bul("hedefAlani").GetComponent<Renderer>();
		Transform kamera = Bul("KameraKutusu").transform;
		Assert.False(isaret.enabled);
		Bas("zAna", "HedefAlaniGoster");
		Input.fareBasili = true;
		Input.mousePosition = new Vector3(25, 0, 0);
		Motor.Kare();
		Assert.True(isaret.enabled);
		// The marker x is held between 2 and 18: mouse x 25 gives 18 and 1 gives 2, while the
		// camera stays at 10 during aiming.
		Assert.Equal(18, isaret.transform.position.x);
		Input.mousePosition = new Vector3(1, 0, 0);
		Motor.Kare();
		Assert.Equal(2, isaret.transform.position.x);
		Assert.Equal(10, kamera.position.x);
		Bas("zAna", "HedefAlaniGizle", "BalonBtn");
		Assert.False(isaret.enabled);
		// After release the chosen x stays in silahXPos, and a drag from 4 to 1 moves the camera
		// by 3, from 10 to 13.
		Assert.Equal(2, Yonetici.silahXPos);
		Input.mousePosition = new Vector3(4, 0, 0);
		Motor.Kare();
		Input.mousePosition = new Vector3(1, 0, 0);
		Motor.Kare();
		Assert.Equal(13, kamera.position.x);
		Input.fareBasili = false;
	}
}
