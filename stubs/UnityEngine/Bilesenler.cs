// Stand-in for the Unity engine (UnityEngine): colliders, bodies, camera, animation, rendering and
// audio components, only the members that the game's scripts and the host call. Not the engine:
// nothing is drawn or heard; each component keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;

		internal virtual float Yaricap { get { return 0; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		/// <summary>Scaled by the object's largest scale.</summary>
		internal override float Yaricap
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * System.Math.Max(Mathf.Abs(s.x), System.Math.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	/// <summary>Mass 1: a force F adds F × 0.02 to the velocity.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		internal Vector3 hiz;

		internal override void Klonlandi() { hiz = new Vector3(); }

		public void AddForce(float x, float y, float z) { hiz = hiz + new Vector3(x, y, z) * Motor.Adim; }
		public void AddRelativeForce(Vector3 kuvvet) { hiz = hiz + transform.rotation * kuvvet * Motor.Adim; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The only thing to hit is the ground plane y = 0.</summary>
		public static bool Raycast(Ray isin, out RaycastHit vurus, float uzaklik)
		{
			vurus = new RaycastHit();
			if (isin.direction.y >= 0 || isin.origin.y < 0) return false;
			float t = isin.origin.y / -isin.direction.y;
			if (t * isin.direction.magnitude > uzaklik) return false;
			vurus.point = isin.origin + isin.direction * t;
			return true;
		}
	}

	/// <summary>Looks straight down: screen x and y are world x and z.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject g = Motor.Bul(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 ekran) { return new Ray(new Vector3(ekran.x, 100, ekran.y), new Vector3(0, -1, 0)); }
	}

	public class AnimationState
	{
		public float speed = 1;
		public float normalizedTime;
	}

	/// <summary>A clip lasts one second; the playing state's time grows by deltaTime × speed.</summary>
	public class Animation : Behaviour
	{
		/// <summary>The host's clip that plays by itself when the object starts.</summary>
		public string clip;
		Dictionary<string, AnimationState> durumlar = new Dictionary<string, AnimationState>();
		string calan;
		bool basladi;

		internal override void Klonlandi()
		{
			durumlar = new Dictionary<string, AnimationState>();
			calan = null;
			basladi = false;
		}

		public AnimationState this[string ad]
		{
			get
			{
				if (!durumlar.TryGetValue(ad, out AnimationState d)) durumlar[ad] = d = new AnimationState();
				return d;
			}
		}

		public void Play(string ad)
		{
			if (calan == ad) return;
			calan = ad;
			this[ad].normalizedTime = 0;
		}

		public void CrossFade(string ad, float sure) { Play(ad); }

		public void Stop()
		{
			if (calan != null) this[calan].normalizedTime = 0;
			calan = null;
		}

		public bool IsPlaying(string ad) { return calan == ad; }

		internal void Oto()
		{
			if (!basladi && clip != null) Play(clip);
			basladi = true;
		}

		internal void Ilerlet(float dt)
		{
			if (enabled && calan != null) this[calan].normalizedTime += dt * this[calan].speed;
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
		internal Color renk = new Color(1, 1, 1);

		public void SetColor(string ad, Color yeni) { renk = yeni; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material malzeme;

		internal override void Klonlandi() { malzeme = null; }

		public Material material
		{
			get { return malzeme ?? (malzeme = new Material()); }
		}
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public float startSize = 1;
	}

	public class AudioClip : Object
	{
		public AudioClip(string ad) { name = ad; }
	}

	/// <summary>Nothing is heard: the source keeps what it was told to play.</summary>
	public class AudioSource : Behaviour
	{
		public bool mute;
		public float volume = 1;
		public float pitch = 1;
		public bool isPlaying;
		public AudioClip sonKlip;
		public float sonSes;
		public int tekSeferlik;

		internal override void Klonlandi() { tekSeferlik = 0; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip klip, float ses)
		{
			sonKlip = klip;
			sonSes = ses;
			tekSeferlik++;
		}
	}
}
