/*
 * Kur checks the name, clears the engine and the panel list, and records the level name and index
 * on Application. It then hands an inactive root to the builder for that scene, and the root is
 * activated afterwards. Nesne, Etiket, Resim, Panel, Prefab and Carpisma are the builders' small
 * constructors. Panel also records each panel so that durum can list it. Sesler fills a script's
 * clip fields by reflection. MenuSahnesi and SenaryoSahnesi wire the Menu and Senaryo scenes;
 * every other accepted name goes to SavasSahnesi.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game's scenes: builds each one in code as its scene file would
/// hold it, with blank placeholders for art, and activates it last so that Awake sees wired fields.
/// </summary>
public static class Sahne
{
	/// <summary>The scenes by index, as a build would list them; Harita, the map, is not in this code.</summary>
	public static readonly string[] Adlar = { "Senaryo", "Menu", "Harita", "sehir0", "sehir1", "sehir2", "sehir3", "sehir4", "sehir5", "sehir6", "sehir7", "sehir8", "sehir9" };

	/// <summary>What durum reports as open when it is active.</summary>
	public static readonly List<GameObject> paneller = new List<GameObject>();

	/// <summary>
	/// An unknown name or Harita returns false before anything is cleared, so the current scene
	/// stays as it was.
	/// </summary>
	public static bool Kur(string ad)
	{
		int i = Array.IndexOf(Adlar, ad);
		if (i < 0 || ad == "Harita") return false;
		// The old scene's objects are cleared before new ones are made.
		Motor.Temizle();
		paneller.Clear();
		Application.sahneler = Adlar;
		Application.loadedLevelName = ad;
		// This is the index in Adlar, so sehir0 is level 3.
		Application.loadedLevel = i;
		Application.istenenSahne = null;
		GameObject kok = Nesne("Sahne", null, aktif: false);
		if (ad == "Menu") MenuSahnesi.Kur(kok.transform);
		else if (ad == "Senaryo") SenaryoSahnesi.Kur(kok.transform);
		else SavasSahnesi.Kur(kok.transform);
		kok.SetActive(true);
		return true;
	}

	/// <summary>
	/// The tag is set only when one is given. The position is local to the parent, and deactivation
	/// comes last, after parenting.
	/// </summary>
	public static GameObject Nesne(string ad, Transform ebeveyn, string etiket = null, Vector3 yer = default(Vector3), bool aktif = true)
	{
		GameObject g = new GameObject(ad);
		if (etiket != null) g.tag = etiket;
		g.transform.parent = ebeveyn;
		g.transform.localPosition = yer;
		if (!aktif) g.SetActive(false);
		return g;
	}

	public static UILabel Etiket(string ad, Transform ebeveyn, string metin = "")
	{
		UILabel l = Nesne(ad, ebeveyn).AddComponent<UILabel>();
		l.text = metin;
		return l;
	}

	/// <summary>
	/// A sprite made with gorunur false keeps a disabled component, which durum skips.
	/// </summary>
	public static UISprite Resim(string ad, Transform ebeveyn, bool gorunur = true)
	{
		UISprite s = Nesne(ad, ebeveyn).AddComponent<UISprite>();
		s.enabled = gorunur;
		return s;
	}

	public static GameObject Panel(string ad, Transform ebeveyn)
	{
		// Panels start inactive. Only this list makes them appear in durum's "acik" line.
		GameObject g = Nesne(ad, ebeveyn, aktif: false);
		paneller.Add(g);
		return g;
	}

	/// <summary>A template: it runs nothing, only its clones do.</summary>
	public static GameObject Prefab(string ad, string etiket = null, Vector3 yer = default(Vector3))
	{
		GameObject g = Motor.PrefabYap(new GameObject(ad));
		if (etiket != null) g.tag = etiket;
		// A template has no parent, so this is a world position.
		g.transform.position = yer;
		return g;
	}

	public static SphereCollider Carpisma(GameObject g, float yaricap)
	{
		SphereCollider c = g.AddComponent<SphereCollider>();
		c.radius = yaricap;
		return c;
	}

	/// <summary>Blank clips, named after the fields that hold them.</summary>
	public static void Sesler(MonoBehaviour m)
	{
		// GetFields returns the public fields, so only public clip fields are filled.
		foreach (FieldInfo f in m.GetType().GetFields())
		{
			if (f.FieldType == typeof(AudioClip)) f.SetValue(m, new AudioClip(f.Name));
			if (f.FieldType == typeof(AudioClip[]))
			{
				// The array must already exist, and its length sets the clip count. For example, a
				// three-slot dostOlme gets dostOlme1, dostOlme2 and dostOlme3.
				AudioClip[] dizi = (AudioClip[])f.GetValue(m);
				for (int i = 0; i < dizi.Length; i++) dizi[i] = new AudioClip(f.Name + (i + 1));
			}
		}
	}
}

public static class MenuSahnesi
{
	public static void Kur(Transform kok)
	{
		// Purchase receives the menu script, the loading panel, one animation per shop and four
		// button labels per shop, all under this root.
		MenuScript menu = Sahne.Nesne("MenuScript", kok).AddComponent<MenuScript>();
		menu.altinLBL = Sahne.Etiket("AltinLBL", kok);
		menu.kristalLBL = Sahne.Etiket("KristalLBL", kok);
		menu.yetersizKristalUyariObj = Sahne.Panel("YetersizKristalUyari", kok);
		Sahne.Etiket("AltinAlLBL", kok, "Buy gold").gameObject.AddComponent<AltinAlLBL>();

		GameObject magazaAltin = Sahne.Nesne("MagazaAltin", kok);
		GameObject magazaKristal = Sahne.Nesne("MagazaKristal", kok);
		GameObject loading = Sahne.Panel("Loading", kok);
		Purchase p = Sahne.Nesne("Magaza", kok).AddComponent<Purchase>();
		p.menuScript = menu;
		p.loading = loading;
		p.magazaAltinAnim = magazaAltin.AddComponent<Animation>();
		p.magazaKristalAnim = magazaKristal.AddComponent<Animation>();
		p.magazaAltinBtn1 = Sahne.Etiket("MagazaAltinBtn1", magazaAltin.transform);
		p.magazaAltinBtn2 = Sahne.Etiket("MagazaAltinBtn2", magazaAltin.transform);
		p.magazaAltinBtn3 = Sahne.Etiket("MagazaAltinBtn3", magazaAltin.transform);
		p.magazaAltinBtn4 = Sahne.Etiket("MagazaAltinBtn4", magazaAltin.transform);
		p.magazaKristalBtn1 = Sahne.Etiket("MagazaKristalBtn1", magazaKristal.transform);
		p.magazaKristalBtn2 = Sahne.Etiket("MagazaKristalBtn2", magazaKristal.transform);
		p.magazaKristalBtn3 = Sahne.Etiket("MagazaKristalBtn3", magazaKristal.transform);
		p.magazaKristalBtn4 = Sahne.Etiket("MagazaKristalBtn4", magazaKristal.transform);

		// ReklamIsleri gets an object of its own with no fields wired.
		Sahne.Nesne("Reklam", kok).AddComponent<ReklamIsleri>();
	}
}

public static class SenaryoSahnesi
{
	public static void Kur(Transform kok)
	{
		GameObject muzik = Sahne.Nesne("Muzik", kok);
		muzik.AddComponent<AudioSource>();
		muzik.AddComponent<SoundManager>();

		GameObject senaryoObj = Sahne.Panel("SenaryoObj", kok);
		Senaryo s = Sahne.Nesne("Senaryo", kok).AddComponent<Senaryo>();
		s.senaryoObj = senaryoObj;
		s.senaryoAnim = senaryoObj.AddComponent<Animation>();
		s.loadingObj = Sahne.Panel("Loading", kok);
		s.nextLabel = Sahne.Etiket("NextLBL", senaryoObj.transform);
		// The three pages are panels under SenaryoObj, so each starts hidden and is listed in
		// durum when shown.
		s.senaryo = new GameObject[3];
		for (int i = 0; i < 3; i++) s.senaryo[i] = Sahne.Panel("Sayfa" + (i + 1), senaryoObj.transform);
		// This runs once the Senaryo component exists, so its clip fields are filled before
		// activation.
		Sahne.Sesler(s);
	}
}
