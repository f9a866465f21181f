/*
 * Serves the battle's sound calls. Instance returns the registered copy, or makes a new object
 * with the component when none is registered yet. Awake overwrites the registration, so the last
 * copy to wake wins. Start plays the music and begins a loop that, every half second, plays the
 * sword clip while sesKilicBL is set. Each other method plays one clip, and the death methods pick
 * the clip by tier.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Battle sound manager on sesAna, reached through Instance like OyunYoneticisi; the scene copy
/// registers in Awake. Every sound plays once through SoundManager at the saved effects volume.
/// </summary>
public class SesYoneticisi : MonoBehaviour
{
	/// <summary>
	/// If this is read before the scene copy wakes, the new object gets no clips. The scene copy's
	/// Awake then takes its place.
	/// </summary>
	public static SesYoneticisi Instance { get { if (instance == null) instance = new GameObject ("SesYoneticisiI").AddComponent<SesYoneticisi> (); return instance; } }
	private static SesYoneticisi instance = null;

	public AudioClip dusmanGirdi;
	public AudioClip zafer;
	public AudioClip yenilgi;
	public AudioClip dostDogdu;
	public AudioClip dusmanDogdu;
	public AudioClip bossDogdu;
	public AudioClip ejder;
	public AudioClip ucan;
	public AudioClip isinlama;
	public AudioClip dondurucu;
	public AudioClip okVurdu;
	public AudioClip altin;
	public AudioClip bomba;
	public AudioClip gulleHava;
	public AudioClip havan;
	public AudioClip roketHava;
	public AudioClip kilic;

	/// <summary>One clip per tier, 1 to 3.</summary>
	public AudioClip[] dusmanOlme = new AudioClip[3];
	public AudioClip[] dostOlme = new AudioClip[3];

	/// <summary>The fights keep this true; while it is, the sword clip repeats.</summary>
	public bool sesKilicBL;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		SesAnaMuzik();
		StartCoroutine("SesKilic");
	}

	IEnumerator SesKilic()
	{
		while (true)
		{
			if (sesKilicBL)
			{
				SoundManager.PlayOneShot(kilic);
			}
			// WaitForSeconds runs on scaled time, so with timeScale 0 the sword clip stops
			// repeating.
			yield return new WaitForSeconds(0.5f);
		}
	}

	public void SesAnaMuzik()		{ SoundManager.PlayMusic(); }
	public void SesDusmanGirdi()	{ SoundManager.PlayOneShot(dusmanGirdi); }
	public void SesZafer()			{ SoundManager.PlayOneShot(zafer); }
	public void SesYenilgi()		{ SoundManager.PlayOneShot(yenilgi); }
	public void SesDostDogdu()		{ SoundManager.PlayOneShot(dostDogdu); }
	public void SesDusmanDogdu()	{ SoundManager.PlayOneShot(dusmanDogdu); }
	public void SesBossDogdu()		{ SoundManager.PlayOneShot(bossDogdu); }
	public void SesEjder()			{ SoundManager.PlayOneShot(ejder); }
	public void SesUcan()			{ SoundManager.PlayOneShot(ucan); }
	public void SesIsinlama()		{ SoundManager.PlayOneShot(isinlama); }
	public void SesDondurucu()		{ SoundManager.PlayOneShot(dondurucu); }
	public void SesOkVurdu()		{ SoundManager.PlayOneShot(okVurdu); }
	public void SesAltin()			{ SoundManager.PlayOneShot(altin); }
	public void SesBomba()			{ SoundManager.PlayOneShot(bomba); }
	public void SesGulleHava()		{ SoundManager.PlayOneShot(gulleHava); }
	public void SesHavan()			{ SoundManager.PlayOneShot(havan); }
	public void SesRoketHava()		{ SoundManager.PlayOneShot(roketHava); }

	/// <summary>
	/// Tiers 1 to 3 map to slots 0 to 2. For example, tier 2 plays dusmanOlme[1], which
	/// Sahne.Sesler names dusmanOlme2.
	/// </summary>
	public void SesDusmanOlme(int derece)	{ SoundManager.PlayOneShot(dusmanOlme[derece - 1]); }
	public void SesDostOlme(int derece)		{ SoundManager.PlayOneShot(dostOlme[derece - 1]); }
}
