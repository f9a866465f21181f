/*
 * Exposes one AudioSource through static members so any script can play music or sound effects.
 * Awake must run first, loading the saved volumes (0.7 when unset) and assigning myAudio.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	[HideInInspector]
	public static AudioSource myAudio;		
	[HideInInspector]
	public static float soundsVolume = 0.75f;
	[HideInInspector]
	public static float musicVolume = 0.75f;
	[HideInInspector]
	public static float pitch = 1f;
	static AudioClip delayedClip;
	
	// Use this for initialization
	void Awake () 
	{
		myAudio = GetComponent<AudioSource>();
		soundsVolume = PlayerPrefs.GetFloat("SoundVolume", 0.7f);
		musicVolume = PlayerPrefs.GetFloat("MusicVolume", 0.7f);
		myAudio.volume = musicVolume;
	}
	
	public static void PlayMusic()
	{
		myAudio.volume = musicVolume;
		myAudio.Play();
	}
	
	public static void StopMusic()
	{	
		myAudio.Stop();	
	}
	
	
	public static void PlayOneShot(AudioClip sound, float volume)
	{
		// Effect volume is the per-call volume scaled by the saved effect level, so 0.5 at a level
		// of 0.7 plays at 0.35.
		myAudio.PlayOneShot(sound, volume * soundsVolume);	
	}
	
	public static void PlayOneShot(AudioClip sound)
	{
		myAudio.PlayOneShot(sound, soundsVolume);
	}
	
	public static void Pitch(float newPitch)
	{
		myAudio.pitch = newPitch;
	}
}
