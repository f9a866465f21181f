/*
 * Builds one scene from the first argument, or sehir0 if there is none, after loading saved
 * progress. It then runs one frame and reads standard input line by line, echoing each non-blank
 * line and passing it to Komutlar. Komutlar handles five kinds of command: bekle advances frames,
 * fare and tus set the input state, durum prints a snapshot, and any other word sends a message to
 * a named object. After each frame and each message, Komutlar loads any scene the game asked for
 * through Application.istenenSahne. Progress is saved once, when input ends.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the named scene, runs frames and takes typed commands, one a line, until the
/// end of input; the saved progress is kept in OYUN_PREFS, else oyun.prefs.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string ad = args.Length > 0 ? args[0] : "sehir0";
		PlayerPrefs.Yukle(Environment.GetEnvironmentVariable("OYUN_PREFS") ?? "oyun.prefs");
		if (!Sahne.Kur(ad))
		{
			// Harita is left out of the list because Sahne.Kur refuses it even though it is in
			// Adlar.
			Console.WriteLine("Bilinmeyen sahne: " + ad + " (" + string.Join(", ", Sahne.Adlar.Where(s => s != "Harita")) + ")");
			return 1;
		}
		Console.WriteLine("sahne: " + ad);
		// This frame runs before any command is read, and a scene it requests is loaded at once
		// through Komutlar.Kare.
		Komutlar.Kare();
		string satir;
		while ((satir = Console.ReadLine()) != null)
		{
			// Skipping blank lines keeps Calistir from reading p[0] of an empty split.
			if (satir.Trim().Length == 0) continue;
			Console.WriteLine("> " + satir.Trim());
			Komutlar.Calistir(satir);
		}
		// Progress is written only here, after input ends normally.
		PlayerPrefs.Save();
		return 0;
	}
}

public static class Komutlar
{
	/// <summary>A held key asks every frame: a scene not in this code is reported once a command.</summary>
	static string sonIstek;

	public static void Calistir(string satir)
	{
		string[] p = satir.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// Clearing sonIstek first lets each command report a missing scene once, however many
		// frames it runs.
		sonIstek = null;
		switch (p[0])
		{
			case "bekle":
				// The seconds are turned into a whole number of frames, rounded. For example, with
				// a 0.5 s step, bekle 1.2 gives 2.4, which rounds to 2 frames. Zero or negative
				// seconds run no frame.
				for (int i = (int)Math.Round(Sayi(p, 1) / Motor.Adim); i > 0; i--) Kare();
				break;
			case "fare":
				// fare with no number releases the button; fare followed by a number presses it at
				// that x.
				Input.fareBasili = p.Length > 1;
				if (Input.fareBasili) Input.mousePosition = new Vector3(Sayi(p, 1), 0, 0);
				break;
			case "tus":
				// The name must match a KeyCode member as written; tus alone releases the key.
				Input.basiliTus = p.Length > 1 ? (KeyCode)Enum.Parse(typeof(KeyCode), p[1]) : KeyCode.None;
				break;
			case "durum":
				Console.Write(Durum());
				break;
			default:
				GameObject hedef = GameObject.Find(p[0]);
				GameObject arguman = p.Length > 2 ? GameObject.Find(p[2]) : null;
				// The second word is the message name, and an optional third word names the object
				// passed with it. A missing target, a missing message name or an unfound argument
				// object gives the error line instead.
				if (hedef == null || p.Length < 2 || (p.Length > 2 && arguman == null))
					Console.WriteLine("Komut yok ya da nesne bulunamadi: " + satir.Trim());
				else
					hedef.SendMessage(p[1], arguman);
				// A message handler may ask for a scene, so that request is served here rather
				// than after the next frame.
				Istek();
				break;
		}
	}

	/// <summary>
	/// The invariant culture makes 1.5 parse the same whatever the machine's locale is.
	/// </summary>
	static float Sayi(string[] p, int i) { return float.Parse(p[i], CultureInfo.InvariantCulture); }

	/// <summary>One frame, then the level load that the game asked for, if any.</summary>
	public static void Kare()
	{
		Motor.Kare();
		Istek();
	}

	static void Istek()
	{
		// The request is taken and cleared, so each request is handled once.
		string ad = Application.istenenSahne;
		Application.istenenSahne = null;
		// A repeat of a request that just failed returns without printing again.
		if (ad == null || ad == sonIstek) return;
		sonIstek = ad;
		if (Sahne.Kur(ad))
		{
			Console.WriteLine("sahne: " + ad);
			// After a successful load sonIstek is cleared, so a later request for the same name is
			// served again.
			sonIstek = null;
			// This is Motor.Kare, not Kare, so a scene requested during this first frame waits for
			// the next Istek.
			Motor.Kare();
		}
		else Console.WriteLine("sahne istendi: " + ad + " (bu kodda yok)");
	}

	/// <summary>The game time, active labels, bars below full, open panels and tag counts.</summary>
	public static string Durum()
	{
		// Only objects active in the hierarchy are reported, and all the lines below are counted
		// from this list.
		List<GameObject> nesneler = Motor.SahneNesneleri().Where(g => g.activeInHierarchy).ToList();
		System.Text.StringBuilder s = new System.Text.StringBuilder();
		s.AppendLine(string.Format(CultureInfo.InvariantCulture, "zaman {0:0.00} s, timeScale {1}, altin {2}, kristal {3}", Time.time, Time.timeScale, Security.userCoin, Security.userCristal));
		foreach (GameObject g in nesneler)
		{
			UILabel l = g.GetComponent<UILabel>();
			if (l != null && l.enabled)
				s.AppendLine("  " + g.name + " = " + l.text.Replace("\n", "\\n") + (l.color.g < 1 ? " (" + l.color + ")" : ""));
			UISprite r = g.GetComponent<UISprite>();
			// A sprite is listed when it is part-filled or has a sprite name; blank, full sprites
			// are left out.
			if (r != null && r.enabled && (r.fillAmount < 1 || r.spriteName != ""))
				s.AppendLine("  " + g.name + (r.spriteName != "" ? " [" + r.spriteName + "]" : "") + (r.fillAmount < 1 ? string.Format(CultureInfo.InvariantCulture, " dolum {0:0.00}", r.fillAmount) : ""));
			Animation a = g.GetComponent<Animation>();
			if (a != null && (a.IsPlaying("popupOpen") || a.IsPlaying("popupUpgrade"))) s.AppendLine("  " + g.name + " acik");
		}
		// These are the objects made through Sahne.Panel, and the list is rebuilt on each scene
		// load.
		s.AppendLine("acik: " + string.Join(", ", Sahne.paneller.Where(p => p.activeInHierarchy).Select(p => p.name)));
		// Tags are counted in order of first appearance, for example "dost 3, dusman 2", with
		// Untagged left out.
		s.AppendLine("etiketler: " + string.Join(", ", nesneler.Where(g => g.tag != "Untagged").GroupBy(g => g.tag).Select(t => t.Key + " " + t.Count())));
		return s.ToString();
	}
}
