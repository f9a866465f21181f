/*
 * Builds a battle scene under the inactive root. First come the exit points and zAna, which holds
 * OyunYoneticisi and Siparis, then the camera and the sound object. Next come the indicator panel,
 * the end and pause panels, the buildings and the weapons, each wired into those two scripts. Then
 * come the scenery, a kill volume below the field, and the soldier templates, which are registered
 * in Resources under their names. Last come the boss, the raider and the coin effect, held
 * directly by the scripts.
 */
using UnityEngine;

/// <summary>
/// The battle scenes sehir0 … sehir9. One build serves all ten, since OyunYoneticisi reads the city
/// from the loaded level name; places are plain values that let a battle play out, with allies
/// leaving x 0 for the enemy exit at x 20.
/// </summary>
public static class SavasSahnesi
{
	public static void Kur(Transform kok)
	{
		Transform cikislar = Sahne.Nesne("cikislar", kok, "cikislar").transform;
		// An empty child that carries the silinecekAskerTG tag, so an object with that tag exists
		// from the start.
		Sahne.Nesne("_silinecekAsker", cikislar, "silinecekAskerTG");

		// Siparis reads what OyunYoneticisi's Start sets, so it comes second.
		GameObject zAna = Sahne.Nesne("zAna", kok, "zAna", new Vector3(21, 0, 3));
		OyunYoneticisi oy = zAna.AddComponent<OyunYoneticisi>();
		Siparis sp = zAna.AddComponent<Siparis>();
		oy.oluUcanEderi = 20;
		// With no position given, the ally exit sits at the origin.
		oy.dostCikisNoktasi = Sahne.Nesne("dostCikisNoktasi", cikislar).transform;
		oy.dusmanCikisNoktasi = Sahne.Nesne("dusmanCikisNoktasi", cikislar, yer: new Vector3(20, 0, 0)).transform;
		oy.ucanCikisNoktasi = Sahne.Nesne("ucanCikisNoktasi", cikislar, yer: new Vector3(22, 3, 0)).transform;
		oy.balonCikisNoktasi = Sahne.Nesne("balonCikisNoktasi", cikislar, yer: new Vector3(-3, 6.5f, 0)).transform;

		// The container starts at x 10, mid-field, inside the 0 to 20 range that KameraScript
		// clamps drags to.
		GameObject kutu = Sahne.Nesne("KameraKutusu", kok, yer: new Vector3(10, 0, 0));
		sp.cameraContainer = kutu.AddComponent<KameraScript>();
		// The camera sits 20 above and 10 behind the container.
		GameObject kamera = Sahne.Nesne("Kamera", kutu.transform, "MainCamera", new Vector3(0, 20, -10));
		kamera.AddComponent<Camera>();
		oy.cameraAnim = kamera.AddComponent<Animation>();

		GameObject sesAna = Sahne.Nesne("sesAna", kok, "sesAna");
		sesAna.AddComponent<AudioSource>();
		sesAna.AddComponent<SoundManager>();
		// The clips are filled now. Awake, which registers this copy as SesYoneticisi.Instance,
		// runs only when the root is activated.
		Sahne.Sesler(sesAna.AddComponent<SesYoneticisi>());

		// Gosterge must come first: Paneller reads oy.panelGosterge, and SahneAna below reads
		// oy.altinLBLKosede, both set there.
		Gosterge(kok, oy, sp);
		Paneller(kok, oy, sesAna);
		Binalar(kok, oy);
		Silahlar(kok, oy, sp);

		Sahne.Nesne("SahneAna", kok).AddComponent<AnaScr>().altinLBL = oy.altinLBLKosede;
		GameObject selale = Sahne.Nesne("Selale", kok, yer: new Vector3(-2, 0, 6));
		selale.AddComponent<Renderer>();
		selale.AddComponent<Selale>();
		Yeldegirmeni yel = Sahne.Nesne("Yeldegirmeni", kok, yer: new Vector3(-1, 0, 5)).AddComponent<Yeldegirmeni>();
		yel.dY = new Vector3(0, 0, 1);
		yel.h = 3;
		// Below the field, so that arrows that reach the ground go.
		GameObject yokedici = Sahne.Nesne("yokedici", kok, yer: new Vector3(10, -30, 0));
		// A radius of 30 around y -30 reaches up to y 0, and spans x -20 to 40 along the lane.
		Sahne.Carpisma(yokedici, 30);
		yokedici.AddComponent<Yokedici>();

		// n runs from 1 to 11. Each n gets a DO_nn_S and a DU_nn_S. Even n below 11 (2, 4, 6, 8,
		// 10) also get _V defenders, and n up to 5 gets a flyer, UC_PR_0n. That makes 37 templates
		// in all. For example, n 4 gives DO_04_S, DU_04_S, DO_04_V, DU_04_V and UC_PR_04.
		for (int n = 1; n <= 11; n++)
		{
			Resources.Ekle(string.Format("DO_{0:00}_S", n), Dost(string.Format("DO_{0:00}_S", n), n, false));
			Resources.Ekle(string.Format("DU_{0:00}_S", n), Dusman(string.Format("DU_{0:00}_S", n), "dusman", n, false));
			if (n % 2 == 0 && n < 11)
			{
				Resources.Ekle(string.Format("DO_{0:00}_V", n), Dost(string.Format("DO_{0:00}_V", n), n, true));
				Resources.Ekle(string.Format("DU_{0:00}_V", n), Dusman(string.Format("DU_{0:00}_V", n), "dusman", n, true));
			}
			if (n <= 5) Resources.Ekle("UC_PR_0" + n, Ucan(n));
		}
		// The boss is a grade-11 enemy soldier with its own tag. It is held by Siparis and not
		// registered in Resources; its strength is 8 + 44 = 52.
		sp.bossPRF = Dusman("Boss", "dusmanB", 11, false);
		GameObject yagmaci = Sahne.Prefab("Yagmaci");
		yagmaci.AddComponent<Animation>().clip = "yagmaci";
		yagmaci.AddComponent<YagmaciYoket>();
		sp.yagmaciPRF = yagmaci;
		// The coin effect is a one-second template, held as a Transform.
		oy.cilCilAltin = Efekt("cilCilAltin").transform;
	}

	static void Gosterge(Transform kok, OyunYoneticisi oy, Siparis sp)
	{
		// The indicator panel is made as a panel so durum lists it, and it is the only one
		// switched on at once.
		GameObject gosterge = Sahne.Panel("PanelGosterge", kok);
		gosterge.SetActive(true);
		Transform g = gosterge.transform;
		oy.panelGosterge = gosterge;
		sp.canYazdir = gosterge.AddComponent<CanYazdir>();
		oy.altinLBLKosede = Sahne.Etiket("AltinLBL", g);
		oy.cristalLBL = Sahne.Etiket("KristalLBL", g);
		oy.levelLBL = Sahne.Etiket("LevelLBL", g);
		oy.komutanRutbeLBL = Sahne.Etiket("RutbeLBL", g);
		oy.sehirLBL = Sahne.Etiket("SehirLBL", g);
		Sahne.Etiket("AltinAlLBL", g, "Buy gold").gameObject.AddComponent<AltinAlLBL>();
		oy.dosKalSagSPR = Sahne.Resim("DostKaleSPR", g);
		oy.dusKalSagSPR = Sahne.Resim("DusmanKaleSPR", g);
		oy.levelSPR = Sahne.Resim("LevelSPR", g);
		// These fill arrays that already exist on OyunYoneticisi: four ally icons, ten commander
		// photos and four finger panels.
		for (int i = 0; i < 4; i++) oy.dostButonIkonSPR[i] = Sahne.Resim("DostIkon" + i, g);
		// The commander photos start with their sprites disabled.
		for (int i = 0; i < 10; i++) oy.komutanFoto[i] = Sahne.Resim("KomutanFoto" + i, g, false);
		for (int i = 0; i < 4; i++) oy.parmaklar[i] = Sahne.Panel("Parmak" + i, g);
		Sahne.Nesne("BtnPause", g);

		// The order buttons: build bar, queue count and price.
		for (int i = 0; i < 2; i++)
		{
			// This gives Dost01 and Dost02; each name is used for the button sprite, its queue
			// label and its price label.
			string ad = "Dost0" + (i + 1);
			sp.dostSpSPR[i] = Sahne.Resim(ad + "Btn", g);
			sp.dostSpLBL[i] = Sahne.Etiket(ad + "LBL", sp.dostSpSPR[i].transform);
			sp.dostSpFYT[i] = Sahne.Etiket(ad + "FYT", sp.dostSpSPR[i].transform);
		}
		// The second order button also serves as the defence button.
		oy.savunmaBTN = sp.dostSpSPR[1].gameObject;

		// The weapon buttons carry their recharge bars; the scripts send them by name.
		oy.balonBTN = Silah("BalonBtn", g, out sp.balonSPR, out sp.balonLBL);
		oy.isinBTN = Silah("IsinlamaBtn", g, out sp.isinlamaSPR, out sp.isinlamaLBL);
		oy.dondurBTN = Silah("DondurucuBtn", g, out sp.dondurSPR, out sp.dondurucuLBL);
		oy.havanBTN = Silah("HavanBtn", g, out sp.havanSPR, out sp.havanLBL);
		// Both scripts hold the same four sprites, so a fill set by either shows on one bar.
		oy.balonSPR = sp.balonSPR;
		oy.isinlamaSPR = sp.isinlamaSPR;
		oy.dondurucuSPR = sp.dondurSPR;
		oy.havanSPR = sp.havanSPR;
	}

	/// <summary>
	/// The price label's name swaps Btn for FYT. For example, HavanBtn gets a child called
	/// HavanFYT.
	/// </summary>
	static GameObject Silah(string ad, Transform g, out UISprite dolum, out UILabel fiyat)
	{
		dolum = Sahne.Resim(ad, g);
		fiyat = Sahne.Etiket(ad.Replace("Btn", "FYT"), dolum.transform);
		return dolum.gameObject;
	}

	static void Paneller(Transform kok, OyunYoneticisi oy, GameObject sesAna)
	{
		// One Loading panel is shared by the victory panel, the defeat panel and the pause script.
		GameObject loading = Sahne.Panel("Loading", kok);
		oy.loadingObj = loading;

		GameObject zafer = Sahne.Panel("PanelZafer", kok);
		zafer.AddComponent<Animation>();
		PanelZaferSCR pz = zafer.AddComponent<PanelZaferSCR>();
		// A chained assignment stores the same object in both scripts.
		oy.panelZafer = pz.panelZafer = zafer;
		pz.panelGosterge = oy.panelGosterge;
		pz.loadingObj = loading;
		pz.altinLBL = Sahne.Etiket("ZaferAltinLBL", zafer.transform);
		pz.kristalLBL = Sahne.Etiket("ZaferKristalLBL", zafer.transform);
		pz.zaferLBL = Sahne.Etiket("ZaferLBL", zafer.transform);
		pz.zaferSPR = Sahne.Resim("ZaferSPR", zafer.transform);
		pz.btnKarargah = Sahne.Nesne("BtnKarargah", zafer.transform);
		pz.btnSonraki = Sahne.Nesne("BtnSonraki", zafer.transform);

		GameObject yenilgi = Sahne.Panel("PanelYenilgi", kok);
		yenilgi.AddComponent<PanelYenilgi>().loadingObj = loading;
		oy.panelYenilgi = yenilgi;
		// This BtnKarargah and the three pause buttons below are plain objects with no script.
		Sahne.Nesne("BtnKarargah", yenilgi.transform);
		Sahne.Etiket("BtnYeniden", yenilgi.transform, "Restart").gameObject.AddComponent<YenidenBaslat>();

		GameObject pause = Sahne.Panel("PanelPause", kok);
		foreach (string dugme in new[] { "BtnDevam", "BtnKarargah", "BtnHarita" }) Sahne.Nesne(dugme, pause.transform);
		// PanelPause sits on its own UI object, so it runs while the pause panel itself stays
		// inactive.
		PanelPause pp = Sahne.Nesne("UI", kok).AddComponent<PanelPause>();
		pp.panelGosterge = oy.panelGosterge;
		pp.panelPause = pause;
		pp.loadingObj = loading;

		AyarlarBTNSCR ay = Sahne.Nesne("Ayarlar", kok).AddComponent<AyarlarBTNSCR>();
		ay.sesAna = sesAna;
		ay.sesAcik = Sahne.Resim("SesAcikSPR", ay.transform);
		ay.sesKapali = Sahne.Resim("SesKapaliSPR", ay.transform);
		ay.playSPR = Sahne.Resim("PlaySPR", ay.transform);
		ay.pauseSPR = Sahne.Resim("PauseSPR", ay.transform);
		// The four settings buttons are made as panels, so they start inactive and show in durum
		// when turned on.
		ay.sesBTN = Sahne.Panel("SesBtn", ay.transform).transform;
		ay.homeBTN = Sahne.Panel("HomeBtn", ay.transform).transform;
		ay.altinBTN = Sahne.Panel("AltinBtn", ay.transform).transform;
		ay.playBTN = Sahne.Panel("PlayBtn", ay.transform).transform;
	}

	static void Binalar(Transform kok, OyunYoneticisi oy)
	{
		Transform b = Sahne.Nesne("Binalar", kok).transform;
		// There are four ally castles at the origin and five enemy castles at x 20, plus three
		// grades each of archer, freezer and teleport towers. All start inactive.
		for (int i = 0; i < 4; i++) oy.binaDostKale[i] = Sahne.Nesne("DostKale" + i, b, aktif: false);
		for (int i = 0; i < 5; i++) oy.binaDusmanKale[i] = Sahne.Nesne("DusmanKale" + i, b, yer: new Vector3(20, 0, 0), aktif: false);
		for (int i = 0; i < 3; i++)
		{
			oy.binaOkcu[i] = Sahne.Nesne("Okcu" + i, b, aktif: false);
			oy.binaDondurucu[i] = Sahne.Nesne("Dondurucu" + i, b, aktif: false);
			oy.binaIsinlama[i] = Sahne.Nesne("Isinlama" + i, b, aktif: false);
		}

		// The archer wall stands with the first tower, so it is there from archer grade 1; its
		// sphere reaches the lane up to x 16.
		Transform kule = oy.binaOkcu[0].transform;
		// The wall sits 2 to the right of the first tower, which is at the origin.
		GameObject duvar = Sahne.Nesne("okcuDuvari", kule, yer: new Vector3(2, 0, 0));
		Sahne.Carpisma(duvar, 14);
		OkcuAI okcu = duvar.AddComponent<OkcuAI>();
		okcu.okcuMesh = Sahne.Nesne("okcuMesh", kule, yer: new Vector3(1, 3, -2)).transform;
		okcu.okcuMesh.gameObject.AddComponent<Animation>();
		okcu.okCikis = Sahne.Nesne("okCikis", kule, yer: new Vector3(1, 4, -2)).transform;
		// The arrow template is inactive, tagged ok, with a 0.5 trigger sphere.
		GameObject ok = Sahne.Prefab("ok", "ok");
		ok.SetActive(false);
		Sahne.Carpisma(ok, 0.5f);
		ok.AddComponent<OkHareket>();
		okcu.okPrf = ok.transform;

		// BinalariTopla's place for the enemy cannon.
		GameObject top = Sahne.Nesne("dusmanTop", kok, "dusmanTop", new Vector3(21, 2, 0), false);
		top.AddComponent<Animation>();
		// The cannon's shell template is hidden: both its renderer and its collider start
		// disabled.
		top.AddComponent<DusmanTopSCR>().gullePRF = Mermi("dusmanGulle", "dusmanGulle", new Vector3(21, 2.5f, 0), 1.5f, true);
		oy.dusmanTopGO = top;
	}

	static void Silahlar(Transform kok, OyunYoneticisi oy, Siparis sp)
	{
		GameObject havan = Sahne.Nesne("havan", kok, yer: new Vector3(1, 7, 0));
		havan.AddComponent<Animation>();
		HavanSCR hs = havan.AddComponent<HavanSCR>();
		// The mortar shell is visible, radius 1, tagged havan.
		hs.gullePRF = Mermi("havanGulle", "havan", new Vector3(), 1, false);
		// The three stage models HavanM1 to HavanM3 start hidden.
		for (int i = 0; i < 3; i++) hs.havanM[i] = Sahne.Nesne("HavanM" + (i + 1), havan.transform, aktif: false);
		sp.havanPRF = havan;
		sp.havanHedefeBak = Sahne.Nesne("havanHedefeBak", kok, yer: new Vector3(1, 0, 0)).transform;
		// The target marker sits mid-field at x 10, just above the ground.
		GameObject hedef = Sahne.Nesne("hedefAlani", kok, yer: new Vector3(10, 0.2f, 0));
		hedef.AddComponent<Renderer>();
		sp.hedefAlani = hedef.transform;

		for (int i = 0; i < 3; i++)
		{
			GameObject balon = Sahne.Prefab("Balon" + (i + 1));
			BalonHareket bh = balon.AddComponent<BalonHareket>();
			bh.hiz = 0.05f;
			// Each balloon's shell is an inactive child, with a kinematic body and its collider
			// switched off, plus an explosion effect.
			GameObject gulle = Sahne.Nesne("balonGulle", balon.transform, "balonGulle", new Vector3(0, -0.5f, 0), false);
			gulle.AddComponent<Rigidbody>().isKinematic = true;
			Sahne.Carpisma(gulle, 0.1f).enabled = false;
			gulle.AddComponent<BalonGulle>().gullePatlama = Efekt("patlama");
			bh.gullePRF = gulle;
			sp.balonPRF[i] = balon;
		}

		GameObject isin = Sahne.Prefab("Isinlama");
		IsinlamaSCR ism = isin.AddComponent<IsinlamaSCR>();
		ism.toplamSure = 6;
		// DV_AI drops its enemy when it touches an object with exactly this name, so the name
		// matters.
		ism.isinlamaAna = Sahne.Nesne("isinlamaKuresi", isin.transform);
		Sahne.Carpisma(ism.isinlamaAna, 1.5f);
		sp.isinlamaPRF = isin;

		GameObject don = Sahne.Prefab("Dondurucu");
		dondurucuKureSCR dk = don.AddComponent<dondurucuKureSCR>();
		// buzAna points at the template's own root.
		dk.buzAna = don;
		dk.buzKuresi = Sahne.Nesne("buzKuresi", don.transform).transform;
		Sahne.Carpisma(dk.buzKuresi.gameObject, 0.5f);
		dk.cevrePar = Sahne.Nesne("cevre", don.transform).AddComponent<ParticleSystem>();
		sp.dondurucuPRF = don;
	}

	/// <summary>A shell: a body that the scripts release, gone after four seconds.</summary>
	static GameObject Mermi(string ad, string etiket, Vector3 yer, float yaricap, bool gizli)
	{
		// The body is kinematic; hiding the shell disables both its renderer and its collider.
		GameObject m = Sahne.Prefab(ad, etiket, yer);
		m.AddComponent<Rigidbody>().isKinematic = true;
		m.AddComponent<Renderer>().enabled = !gizli;
		Sahne.Carpisma(m, yaricap).enabled = !gizli;
		m.AddComponent<ParKanYoket>().sure = 4;
		return m;
	}

	static GameObject Efekt(string ad)
	{
		GameObject e = Sahne.Prefab(ad);
		// An effect is a template that ParKanYoket removes after one second.
		e.AddComponent<ParKanYoket>().sure = 1;
		return e;
	}

	/// <summary>A soldier: a trigger sphere, a health bar above it and a model with its animations.</summary>
	static GameObject Asker(string ad, string etiket, float yaricap, out Transform model, out SaglikCubuguSCR bar)
	{
		GameObject a = Sahne.Prefab(ad, etiket);
		Sahne.Carpisma(a, yaricap);
		// The health bar floats 1.5 above the soldier.
		bar = Sahne.Nesne("SaglikCubugu", a.transform, yer: new Vector3(0, 1.5f, 0)).AddComponent<SaglikCubuguSCR>();
		bar.gameObject.AddComponent<Renderer>();
		GameObject m = Sahne.Nesne("model", a.transform);
		m.AddComponent<Animation>();
		m.AddComponent<SkinnedMeshRenderer>();
		model = m.transform;
		return a;
	}

	/// <summary>Rank, strength and attack grow with the soldier's number; defenders are sturdier.</summary>
	static GameObject Dost(string ad, int n, bool savunma)
	{
		// For defenders, DV_AI.Start copies savunmaGucu as full health. For example, n 4 gives 16
		// + 16 = 32 and grade 3, so its death sound is tier 2, because 3 + 1 > 3. An attacker at n
		// 4 gets 8 + 16 = 24 and an attack of 6.
		GameObject a = Asker(ad, savunma ? "dostV" : "dost", 0.5f, out Transform model, out SaglikCubuguSCR bar);
		if (savunma)
		{
			DV_AI d = a.AddComponent<DV_AI>();
			d.DostM = model;
			d.SaglikCubugu = bar;
			d.karakterDerece = n - 1;
			d.savunmaGucu = 16 + 4 * n;
			d.saldiriGucu = 2 + n;
		}
		else
		{
			DO_AI d = a.AddComponent<DO_AI>();
			d.DostM = model;
			d.SaglikCubugu = bar;
			d.karakterDerece = n - 1;
			d.savunmaGucu = 8 + 4 * n;
			d.saldiriGucu = 2 + n;
			d.hiz = 0.02f;
		}
		return a;
	}

	static GameObject Dusman(string ad, string etiket, int n, bool savunma)
	{
		GameObject a = Asker(ad, etiket, 0.5f, out Transform model, out SaglikCubuguSCR bar);
		DU_AI d = a.AddComponent<DU_AI>();
		d.DUV = savunma;
		d.DusmanM = model;
		d.SaglikCubugu = bar;
		d.dusmanMAT = model.GetComponent<SkinnedMeshRenderer>();
		d.karakterDerece = n - 1;
		// Enemies use the same numbers as allies: the defence base is 16 for a defender and 8 for
		// an attacker, plus 4 per grade.
		d.savunmaGucu = (savunma ? 16 : 8) + 4 * n;
		d.saldiriGucu = 2 + n;
		return a;
	}

	static GameObject Ucan(int n)
	{
		GameObject a = Asker("UC_PR_0" + n, "ucan", 1, out Transform model, out SaglikCubuguSCR bar);
		UCAN_AI u = a.AddComponent<UCAN_AI>();
		u.UcanM = model;
		u.pelvisTR = a.transform;
		u.SaglikCubugu = bar;
		// Unlike soldiers, a flyer's grade is n itself. For example, n 3 gives grade 3 and
		// strength 12.
		u.karakterDerece = n;
		u.savunmaGucu = 6 + 2 * n;
		u.saldiriGucu = 5;
		// The blood effect is an inactive child that lasts half a second once shown.
		u.parKan = Sahne.Nesne("parKan", a.transform, aktif: false);
		u.parKan.AddComponent<ParKanYoket>().sure = 0.5f;
		return a;
	}
}
