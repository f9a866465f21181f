/*
 * Plays out the battle rules on city scenes. Kur builds a city with chosen unlocks, and soldiers
 * are either ordered by messages to zAna or cloned straight from prefabs with Koy. Motor.Bekle
 * then runs game time while asserts read OyunYoneticisi, Degiskenler, Security and tagged objects.
 * Speed or attack is set on placed units to decide fights, and a unit removed after death is
 * recognised by comparing it with null. Zafer puts three soldiers at the enemy castle and waits
 * for the victory panel to settle.
 */
using UnityEngine;
using Xunit;
using static Oyun;

/// <summary>Opening a city, orders, waves, melee and the two castles (B1–B8).</summary>
public class SavasTestleri
{
	[Fact]
	public void B1_SehirAcilir_EtiketlerKalelerIkonlarVeBinalar()
	{
		// City 3 with friendly castle grade 1, balloon, archer grade 2 and freezer grade 3
		// unlocked.
		Kur("sehir3", "DostKaleAcik=1", "BalonAcik=1", "OkcuAcik=2", "DondurucuAcik=3");
		Assert.Equal("City: City3", Yazi("SehirLBL"));
		Assert.Equal("Level: 0/1", Yazi("LevelLBL"));
		Assert.Equal("10000", Yazi("AltinLBL"));
		Assert.Equal("30", Yazi("KristalLBL"));
		Assert.Equal("Captain", Yazi("RutbeLBL"));
		// Both castles start at 40 and the friendly castle's fill is full.
		Assert.Equal(40, Yonetici.dostKaleMevcutDurum);
		Assert.Equal(40, Yonetici.dusmanKaleTamRakam);
		Assert.Equal(1, Dolum("DostKaleSPR"));
		Assert.Equal(new[] { "dost6", "dost4", "dost6", "dost4" }, System.Array.ConvertAll(Yonetici.dostButonIkonSPR, s => s.spriteName));
		// Which weapon buttons, castles, archers and freezers exist follows the unlocks passed to
		// Kur.
		Assert.NotNull(Bul("BalonBtn"));
		Assert.Null(Bul("HavanBtn"));
		Assert.NotNull(Bul("Dost02Btn"));
		Assert.NotNull(Bul("DostKale1"));
		Assert.NotNull(Bul("DusmanKale1"));
		Assert.NotNull(Bul("Okcu1"));
		Assert.Null(Bul("Okcu2"));
		Assert.NotNull(Bul("Dondurucu2"));
		Assert.NotNull(Bul("dusmanTop"));
		Assert.Null(Bul("Parmak0"));

		// City 0 with nothing unlocked has no enemy cannon and no second order button; the hint
		// finger appears only after a few seconds.
		Kur("sehir0");
		Assert.Null(Bul("dusmanTop"));
		Assert.Null(Bul("Dost02Btn"));
		Motor.Bekle(4);
		Assert.NotNull(Bul("Parmak0"));
	}

	[Fact]
	public void B2_SaldiriSiparisi_OdenirSirayaGirerAskerCikar()
	{
		Kur("sehir1");
		Bas("zAna", "StartDost01Uret");
		Bas("zAna", "StartDost01Uret");
		// Each first-soldier order costs 20 coins in city 1: 10000 - 40 = 9960.
		Assert.Equal(10000 - 2 * 20, Security.userCoin);
		Assert.Equal("2", Yazi("Dost01LBL"));
		// One soldier comes out about every five seconds, and the label counts the orders still
		// queued.
		Motor.Bekle(5.1f);
		GameObject dost = Bul("DOST_0");
		Assert.Equal("dost", dost.tag);
		Assert.Equal("1", Yazi("Dost01LBL"));
		Motor.Bekle(5);
		Assert.Equal(2, Etiketli("dost").Length);
		Assert.Equal("0", Yazi("Dost01LBL"));
	}

	[Fact]
	public void B2_SiraKaleDerecesiyleSinirli_ParasizSiparisYok()
	{
		Kur("sehir0", "DostKaleAcik=1");
		for (int i = 0; i < 8; i++) Bas("zAna", "StartDost01Uret");
		// At castle grade 1 the queue holds six; the two extra presses neither queue nor pay:
		// 10000 - 6 * 10 = 9940.
		Assert.Equal(6, Degiskenler.dost01Siparis);
		Assert.Equal(10000 - 6 * 10, Security.userCoin);

		Kur("sehir0");
		// With 9 coins neither order can be paid, so nothing is queued and the coins are
		// untouched.
		Security.userCoin = 9;
		Bas("zAna", "StartDost01Uret");
		Bas("zAna", "StartDost02Uret");
		Assert.Equal(0, Degiskenler.dost01Siparis);
		Assert.Equal(9, Security.userCoin);
	}

	[Fact]
	public void B3_Savunmaci_YuvayiTutarSavasirOlunceBosaltir()
	{
		Kur("sehir1", "DostKaleAcik=1");
		Bas("zAna", "StartDost02Uret");
		// A defender costs 30 coins.
		Assert.Equal(10000 - 30, Security.userCoin);
		Motor.Bekle(9);
		// The defender takes the first slot, stands within 0.1 of its point and is still there two
		// seconds later.
		DV_AI dv = Bul("DOST_0").GetComponent<DV_AI>();
		Assert.Equal("dostV", dv.tag);
		Assert.True(Yonetici.savunmaHattiBL[0]);
		Assert.Equal(new[] { dv.transform }, Yonetici.savunmaHattiListe);
		Assert.True(Vector3.Distance(dv.transform.position, Yonetici.savunmaHattiVT[0]) <= 0.1f);
		Motor.Bekle(2);
		Assert.True(Vector3.Distance(dv.transform.position, Yonetici.savunmaHattiVT[0]) <= 0.1f);

		// An enemy with attack 100 is matched with the defender and kills it within a second. The
		// slot is then freed, the list emptied, and the body gone a second later.
		DU_AI du = Koy<DU_AI>("DU_03_S", 3.3f, 0, 0.5f);
		du.saldiriGucu = 100;
		Motor.Bekle(0.2f);
		Assert.Equal(dv.transform, du.DostST);
		Assert.Equal(du.transform, dv.DusmanST);
		Motor.Bekle(1);
		Assert.True(dv.olduMu);
		Assert.True(du.savunmaGucu < 20);
		Assert.Null(du.DostST);
		Assert.Empty(Yonetici.savunmaHattiListe);
		Assert.False(Yonetici.savunmaHattiBL[0]);
		Motor.Bekle(1);
		Assert.True(dv == null);
	}

	[Fact]
	public void B3_SavunmaSiniriHattakileriSayar()
	{
		Kur("sehir1", "DostKaleAcik=1");
		for (int i = 0; i < 3; i++) Bas("zAna", "StartDost02Uret");
		// The limit counts defenders on the line as well as queued ones. With two on the line a
		// fourth press is refused, and only two were paid: 10000 - 60.
		Assert.Equal(2, Degiskenler.dost02Siparis);
		Motor.Bekle(14);
		Assert.Equal(2, Yonetici.savunmaHattiListe.Count);
		Bas("zAna", "StartDost02Uret");
		Assert.Equal(0, Degiskenler.dost02Siparis);
		Assert.Equal(10000 - 2 * 30, Security.userCoin);
	}

	[Fact]
	public void B3_BossSavunmacilariYuvadanCeker_OlunceGeriDonerler()
	{
		Kur("sehir6", "DostKaleAcik=1");
		Bas("zAna", "StartDost02Uret");
		Bas("zAna", "StartDost02Uret");
		Motor.Bekle(15);
		DV_AI[] hat = System.Array.ConvertAll(Yonetici.savunmaHattiListe.ToArray(), t => t.GetComponent<DV_AI>());
		// The boss prefab comes from the Siparis component on zAna. Its defence is cut to 30 after
		// its first frame so the fight ends within the wait.
		DU_AI boss = ((GameObject)Object.Instantiate(Bul("zAna").GetComponent<Siparis>().bossPRF, new Vector3(4, 0, 0.4f), Quaternion.identity)).GetComponent<DU_AI>();
		Motor.Kare();
		boss.savunmaGucu = 30;
		Motor.Bekle(2);
		Assert.True(hat[0].bossGeldi && hat[1].bossGeldi);
		// While the boss lives the defenders leave their slots; after it dies they are back within
		// 0.1.
		Assert.True(Vector3.Distance(hat[1].transform.position, Yonetici.savunmaHattiVT[1]) > 0.5f);
		Motor.Bekle(8);
		Assert.True(boss.olduMu);
		Assert.False(hat[0].bossGeldi || hat[1].bossGeldi);
		Assert.True(Vector3.Distance(hat[1].transform.position, Yonetici.savunmaHattiVT[1]) <= 0.1f);
	}

	[Fact]
	public void B4_DusmanDalgalari_SaldiranVeYagmaci()
	{
		Kur("sehir1");
		// The first enemy arrives between 9.9 and 10.1 s. A Yagmaci clone appears about five
		// seconds later and is gone a second after, leaving no enemy defender.
		Motor.Bekle(9.9f);
		Assert.Empty(Etiketli("dusman"));
		Motor.Bekle(0.2f);
		Assert.Single(Etiketli("dusman"));
		Motor.Bekle(5);
		Assert.NotNull(Bul("Yagmaci(Clone)"));
		Motor.Bekle(1);
		Assert.Null(Bul("Yagmaci(Clone)"));
		Assert.Empty(Yonetici.duSavunmaHattiListe);
	}

	[Fact]
	public void B4_DusmanSavunmacilariKaleDerecesiKadar()
	{
		Kur("sehir2");
		Motor.Bekle(70);
		// After 70 s city 2 has two enemy defenders, in the first two slots only.
		Assert.Equal(2, Yonetici.duSavunmaHattiListe.Count);
		Assert.True(Yonetici.duSavunmaHattiBL[0] && Yonetici.duSavunmaHattiBL[1] && !Yonetici.duSavunmaHattiBL[2]);
	}

	[Fact]
	public void B4_UcanlarOkcuylaGelir_BossAltinciSehirden()
	{
		Kur("sehir2");
		// Flyers come by 46 s only with archers unlocked; the boss comes at 120 s in city 6 and
		// never by 121 s in city 5.
		Motor.Bekle(46);
		Assert.Empty(Etiketli("ucan"));
		Kur("sehir2", "OkcuAcik=1");
		Motor.Bekle(46);
		Assert.Single(Etiketli("ucan"));

		Kur("sehir5");
		Motor.Bekle(121);
		Assert.Empty(Etiketli("dusmanB"));
		Kur("sehir6");
		Motor.Bekle(119.9f);
		Assert.Empty(Etiketli("dusmanB"));
		Motor.Bekle(0.2f);
		Assert.Single(Etiketli("dusmanB"));

		// Production stopped, no boss comes; started again, the first comes 120 s later.
		Kur("sehir6");
		// Pressed right after Kur, so production is stopped from zero; the boss then appears
		// between 120 and 120.1 s after SiparisBaslat.
		Bas("zAna", "SiparisDurdur");
		Motor.Bekle(121);
		Assert.Empty(Etiketli("dusmanB"));
		Bas("zAna", "SiparisBaslat");
		Motor.Bekle(120.1f);
		Assert.Single(Etiketli("dusmanB"));
	}

	[Fact]
	public void B5_YakinDovus_EslesirSavasirDusmanOlunceAltin()
	{
		Kur("sehir0");
		DO_AI dost = Koy<DO_AI>("DO_01_S", 10);
		DU_AI dusman = Koy<DU_AI>("DU_01_S", 10.5f);
		// Attack 50 decides the fight for the friend: matched within 0.2 s, the enemy dies within
		// another 1.5 s and pays 5 coins.
		dost.saldiriGucu = 50;
		Motor.Bekle(0.2f);
		Assert.Equal(dusman.transform, dost.DusmanST);
		Assert.Equal(dost.transform, dusman.DostST);
		Motor.Bekle(1.5f);
		Assert.True(dusman.olduMu);
		Assert.True(dost.savunmaGucu < 12);
		Assert.Null(dost.DusmanST);
		Assert.Equal(10000 + 5, Security.userCoin);
		Motor.Bekle(1);
		Assert.True(dusman == null);
	}

	[Fact]
	public void B5_ZayifDostOlur_DusmanYoluna()
	{
		Kur("sehir0");
		DO_AI dost = Koy<DO_AI>("DO_01_S", 10);
		DU_AI dusman = Koy<DU_AI>("DU_01_S", 10.5f);
		// Here the enemy wins: the dead friend leaves dostListe and the freed enemy moves on
		// toward lower x with no coins paid.
		dusman.saldiriGucu = 50;
		Motor.Bekle(1.5f);
		Assert.True(dost.olduMu);
		Assert.DoesNotContain(dost.transform, Yonetici.dostListe);
		Assert.Null(dusman.DostST);
		float x = dusman.transform.position.x;
		Motor.Bekle(1);
		Assert.True(dost == null);
		Assert.True(dusman.transform.position.x < x);
		Assert.Equal(10000, Security.userCoin);

		// A soldier held up for a minute is removed, from the field and from the list.
		Kur("sehir0");
		// Speed 0 keeps the soldier from moving, and 61 s is just past the minute.
		dost = Koy<DO_AI>("DO_01_S", -40);
		dost.hiz = 0;
		Motor.Bekle(61);
		Assert.True(dost == null);
		Assert.Empty(Yonetici.dostListe);
	}

	[Fact]
	public void B6_DusmanKalesi_ZaferPaneliSonrakiVeKarargah()
	{
		Kur("sehir0");
		// One soldier at the enemy castle takes it from 40 to 20; two more finish it and bring up
		// the victory panel.
		Koy<DO_AI>("DO_01_S", 19.6f);
		Motor.Bekle(0.1f);
		Assert.Equal(20, Yonetici.dusmanKaleMevcutDurum);
		Koy<DO_AI>("DO_01_S", 19.6f);
		Koy<DO_AI>("DO_01_S", 19.6f);
		Motor.Bekle(0.1f);
		Assert.NotNull(Bul("PanelZafer"));
		Assert.Equal("Level: 1/1", Yazi("LevelLBL"));
		Motor.Bekle(4);
		// The rewards are 100 coins and 5 crystals: 10000 + 100 and 30 + 5.
		Assert.Equal("+ 100", Yazi("ZaferAltinLBL"));
		Assert.Equal("+ 5", Yazi("ZaferKristalLBL"));
		Assert.Equal("Victory", Yazi("ZaferLBL"));
		Assert.Equal(10100, Security.userCoin);
		Assert.Equal(35, Security.userCristal);
		Assert.NotNull(Bul("BtnSonraki"));
		Motor.Bekle(8);
		Assert.Empty(Etiketli("dusman"));

		// KarargahiYukle only records the Menu request, so the scene stays and SahneyiTemizleYukle
		// can restart the battle, with an enemy back after about seven seconds.
		Bas("PanelZafer", "KarargahiYukle");
		Assert.Equal("Menu", Application.istenenSahne);
		Bas("PanelZafer", "SahneyiTemizleYukle");
		Assert.Null(Bul("PanelZafer"));
		Assert.NotNull(Bul("PanelGosterge"));
		Motor.Bekle(7.1f);
		Assert.Single(Etiketli("dusman"));
	}

	static void Zafer()
	{
		for (int i = 0; i < 3; i++) Koy<DO_AI>("DO_03_S", 19.6f);
		Motor.Bekle(6);
	}

	[Fact]
	public void B6_BuyukZaferSehirBasinaBirKez()
	{
		Kur("sehir2");
		Zafer();
		Bas("PanelZafer", "SahneyiTemizleYukle");
		Zafer();
		// The second victory in a city is the big one: no next button, 3000 coins and 110 crystals
		// on top of the first victory's 100 and 5, and city 2 saved as conquered. A third victory
		// pays only 100 again.
		Assert.Equal("Bigvictory", Yazi("ZaferLBL"));
		Assert.Null(Bul("BtnSonraki"));
		Assert.Equal(10000 + 100 + 3000, Security.userCoin);
		Assert.Equal(30 + 5 + 110, Security.userCristal);
		Assert.Equal(2, PlayerPrefs.GetInt("sonFethedilenSehir"));
		Bas("PanelZafer", "SahneyiTemizleYukle");
		Zafer();
		Assert.Equal("+ 100", Yazi("ZaferAltinLBL"));
		Assert.Equal(10000 + 100 + 3000 + 100, Security.userCoin);
	}

	[Fact]
	public void B7_DostKalesi_UcanlarGecerYenilgi()
	{
		Kur("sehir2");
		Koy<UCAN_AI>("UC_PR_01", -2.9f, 3);
		Motor.Bekle(0.1f);
		// One flyer leaves the friendly castle at 25, and five more bring defeat.
		Assert.Equal(25, Yonetici.dostKaleMevcutDurum);
		for (int i = 0; i < 5; i++) Koy<UCAN_AI>("UC_PR_01", -2.9f, 3);
		Motor.Bekle(0.1f);
		Assert.NotNull(Bul("PanelYenilgi"));
		Assert.Null(Bul("PanelGosterge"));
		Assert.Equal(1, Time.timeScale);
		// The defeat panel stops time only after a second; each of its buttons puts timeScale back
		// to 1 and records the level to load.
		Motor.Bekle(1);
		Assert.Equal(0, Time.timeScale);
		Bas("PanelYenilgi", "ButonYonlendir", "BtnYeniden");
		Assert.Equal("sehir2", Application.istenenSahne);
		Assert.Equal(1, Time.timeScale);
		Time.timeScale = 0;
		Bas("PanelYenilgi", "ButonYonlendir", "BtnKarargah");
		Assert.Equal("Menu", Application.istenenSahne);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void B8_DusmanTopu_DostlarVarkenAtarYakindakilerYaralanir()
	{
		Kur("sehir1");
		// With no friends on the field the cannon fires nothing in 21 s.
		Motor.Bekle(21);
		Assert.Null(Bul("dusmanGulle(Clone)"));
		DO_AI dost = Koy<DO_AI>("DO_03_S", 17.4f);
		dost.hiz = 0;
		Motor.Bekle(19.5f);
		// The shell is added to the archers' targets and hurts the stopped friend nearby.
		Assert.NotNull(Bul("dusmanGulle(Clone)"));
		Assert.Contains(Bul("dusmanGulle(Clone)").transform, Yonetici.okcuHedefListe);
		Motor.Bekle(2.5f);
		Assert.True(dost.savunmaGucu < 20);
		Assert.Null(dost.DusmanST);

		// With three defenders on the line the shell goes first, once, and the archers keep their targets.
		Kur("sehir1", "OkcuAcik=1", "DostKaleAcik=2");
		// Castle grade 2 lets all three defender orders through, and a stopped friend far back at
		// -10 keeps friends on the field for the cannon.
		for (int i = 0; i < 3; i++) Bas("zAna", "StartDost02Uret");
		Koy<DO_AI>("DO_03_S", -10).hiz = 0;
		Motor.Bekle(19.5f);
		Transform dusman = Koy<DU_AI>("DU_03_S", 12).transform;
		Motor.Bekle(1);
		Transform gulle = Bul("dusmanGulle(Clone)").transform;
		Assert.Equal(gulle, Yonetici.okcuHedefListe[0]);
		Assert.Single(Yonetici.okcuHedefListe, t => t == gulle);
		Assert.Contains(dusman, Yonetici.okcuHedefListe);
	}
}
