// Stand-in for the Unity engine (UnityEngine): the frame loop that the host calls, with the life
// cycle, coroutines, invokes, plain physics, cloning and destruction. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// One frame is one fixed step of 0.02 s: FixedUpdate, physics, Update, coroutines, invokes,
	/// animation time, then the end-of-frame destroys.
	/// </summary>
	public static class Motor
	{
		public const float Adim = 0.02f;
		internal static int kareNo;

		internal static readonly List<GameObject> nesneler = new List<GameObject>();
		internal static readonly List<Component> bilesenler = new List<Component>();
		internal static readonly List<Object> yokEdilecekler = new List<Object>();
		internal static readonly List<Esyordam> esyordamlar = new List<Esyordam>();
		internal static readonly List<Esyordam> cagrilar = new List<Esyordam>();
		static readonly List<MonoBehaviour> baslayacaklar = new List<MonoBehaviour>();
		static HashSet<(Collider, Collider)> temaslar = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> yontemler = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>A coroutine, or an invoke when tekrar is set or it has no enumerator.</summary>
		internal class Esyordam
		{
			public MonoBehaviour sahip;
			public IEnumerator it;
			public string ad;
			public float kalan, tekrar;
			public int kare;
			public bool bitti;
		}

		public static void Kare()
		{
			float dt = Time.deltaTime;
			kareNo++;
			Baslat();
			if (Time.timeScale > 0)
			{
				Her("FixedUpdate");
				Baslat();
				Fizik(dt);
			}
			Baslat();
			// Only FixedUpdate and Update are sent in this stub, and LateUpdate is never called,
			// while the engine calls it after Update each frame.
			Her("Update");
			foreach (Esyordam e in esyordamlar.ToArray()) Surdur(e, dt);
			foreach (Esyordam c in cagrilar.ToArray()) Cagir(c, dt);
			esyordamlar.RemoveAll(e => e.bitti);
			cagrilar.RemoveAll(e => e.bitti);
			foreach (Animation a in Canlilar<Animation>()) a.Ilerlet(dt);
			Object[] silinecek = yokEdilecekler.ToArray();
			yokEdilecekler.Clear();
			foreach (Object o in silinecek) YokEt(o);
			Time.time += dt;
		}

		/// <summary>Runs the frames of the given number of game seconds at the normal step.</summary>
		public static void Bekle(float saniye)
		{
			for (int i = (int)Math.Round(saniye / Adim); i > 0; i--) Kare();
		}

		/// <summary>Marks a new object as a template: it runs nothing, only its clones do.</summary>
		public static GameObject PrefabYap(GameObject g)
		{
			g.prefab = true;
			return g;
		}

		/// <summary>Unloads the scene: every object goes at once, with what it had running.</summary>
		public static void Temizle()
		{
			foreach (GameObject g in nesneler.ToArray())
				if (g.transform.parent == null) YokEt(g);
			nesneler.Clear();
			bilesenler.Clear();
			yokEdilecekler.Clear();
			esyordamlar.Clear();
			cagrilar.Clear();
			baslayacaklar.Clear();
			temaslar.Clear();
			Resources.prefablar.Clear();
		}

		/// <summary>The live objects of the scene, active or not, templates left out.</summary>
		public static List<GameObject> SahneNesneleri()
		{
			return nesneler.Where(g => !g.yokEdildi && !Kok(g).prefab).ToList();
		}

		static GameObject Kok(GameObject g)
		{
			while (g.transform.parent != null) g = g.transform.parent.gameObject;
			return g;
		}

		internal static GameObject Bul(Func<GameObject, bool> kosul)
		{
			return nesneler.FirstOrDefault(g => g.activeInHierarchy && kosul(g));
		}

		internal static IEnumerable<T> Canlilar<T>() where T : Component
		{
			return bilesenler.OfType<T>().Where(c => !c.yokEdildi && c.gameObject.activeInHierarchy).ToArray();
		}

		static bool Canli(MonoBehaviour m) { return !m.yokEdildi && m.gameObject.activeInHierarchy; }

		internal static MethodInfo Yontem(Type t, string ad)
		{
			if (yontemler.TryGetValue((t, ad), out MethodInfo m)) return m;
			for (Type u = t; u != null && m == null; u = u.BaseType)
				m = u.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(y => y.Name == ad && y.GetParameters().Length <= 1);
			return yontemler[(t, ad)] = m;
		}

		/// <summary>An exception in a script is logged and the frame goes on, as in the engine.</summary>
		internal static object Cagir(object hedef, MethodInfo m, object[] arg)
		{
			try { return m.Invoke(hedef, arg); }
			catch (TargetInvocationException x) { Hata(x.InnerException, hedef, m.Name); }
			return null;
		}

		static void Hata(Exception x, object hedef, string ad)
		{
			Debug.LogError(x.GetType().Name + ": " + x.Message + " (" + hedef.GetType().Name + "." + ad + ")\n" + x.StackTrace);
		}

		static void Her(string ad)
		{
			foreach (Component c in bilesenler.ToArray())
			{
				if (!(c is MonoBehaviour m) || !m.basladi || !m.enabled || !Canli(m)) continue;
				MethodInfo y = Yontem(m.GetType(), ad);
				if (y != null && y.GetParameters().Length == 0) Cagir(m, y, null);
			}
		}

		internal static void Uyandir(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.bilesenler.ToArray()) Uyandir(c);
			foreach (Transform t in g.transform.cocuklar.ToArray()) Uyandir(t.gameObject);
		}

		internal static void Uyandir(Component c)
		{
			if (c.yokEdildi) return;
			if (c is Animation a) a.Oto();
			if (!(c is MonoBehaviour m) || m.uyandi) return;
			m.uyandi = true;
			baslayacaklar.Add(m);
			// Awake is the only message sent when a component wakes in this stub, and OnEnable is
			// never called, while the engine also sends it to enabled behaviours.
			MethodInfo y = Yontem(m.GetType(), "Awake");
			if (y != null) Cagir(m, y, null);
		}

		/// <summary>Start runs once, before the first frame of an enabled, active component, in the order they were added.</summary>
		static void Baslat()
		{
			for (int i = 0; i < baslayacaklar.Count;)
			{
				MonoBehaviour m = baslayacaklar[i];
				if (!m.yokEdildi && !(m.enabled && Canli(m))) { i++; continue; }
				baslayacaklar.RemoveAt(i);
				if (m.yokEdildi) continue;
				m.basladi = true;
				MethodInfo y = Yontem(m.GetType(), "Start");
				if (y != null) Cagir(m, y, null);
			}
		}

		/// <summary>Deactivation ends the coroutines and invokes of what it hid.</summary>
		internal static void Durdur()
		{
			foreach (Esyordam e in esyordamlar.Concat(cagrilar))
				if (!Canli(e.sahip)) e.bitti = true;
		}

		internal static void EsyordamBaslat(MonoBehaviour m, IEnumerator it, string ad)
		{
			if (!Canli(m))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + m.name + "' is inactive!");
				return;
			}
			Esyordam e = new Esyordam { sahip = m, it = it, ad = ad };
			esyordamlar.Add(e);
			Ilerlet(e);
		}

		static void Ilerlet(Esyordam e)
		{
			bool devam;
			try { devam = e.it.MoveNext(); }
			catch (Exception x) { Hata(x, e.sahip, e.ad ?? "coroutine"); devam = false; }
			if (!devam) { e.bitti = true; return; }
			e.kalan = e.it.Current is WaitForSeconds w ? w.saniye : 0;
			e.kare = kareNo;
		}

		/// <summary>
		/// Not in the frame it was started or last went on; then once its scaled wait is over, so
		/// that yield null goes on next frame.
		/// </summary>
		static bool Vakti(Esyordam e, float dt)
		{
			if (e.bitti || !Canli(e.sahip)) { e.bitti = true; return false; }
			if (e.kare == kareNo) return false;
			e.kalan -= dt;
			return e.kalan <= 1e-5f;
		}

		static void Surdur(Esyordam e, float dt)
		{
			if (Vakti(e, dt)) Ilerlet(e);
		}

		static void Cagir(Esyordam c, float dt)
		{
			if (!Vakti(c, dt)) return;
			if (c.tekrar > 0) c.kalan += c.tekrar; else c.bitti = true;
			MethodInfo y = Yontem(c.sahip.GetType(), c.ad);
			if (y == null) Debug.LogError("Trying to Invoke method: " + c.sahip.GetType().Name + "." + c.ad + " couldn't be called.");
			else Cagir(c.sahip, y, null);
		}

		/// <summary>Bodies fall with gravity; two overlapping spheres get OnTriggerEnter once each.</summary>
		static void Fizik(float dt)
		{
			foreach (Rigidbody r in Canlilar<Rigidbody>())
			{
				if (r.isKinematic) continue;
				r.hiz.y -= 9.81f * dt;
				r.transform.position = r.transform.position + r.hiz * dt;
			}
			// Any two overlapping enabled colliders on different objects fire here, with no
			// trigger flag or body needed, and only OnTriggerEnter is sent. The engine needs one
			// collider marked as a trigger and a Rigidbody on one side, and it also sends
			// OnTriggerStay and OnTriggerExit.
			Collider[] cs = Canlilar<Collider>().Where(c => c.enabled).ToArray();
			Vector3[] yer = cs.Select(c => c.transform.position).ToArray();
			float[] r2 = cs.Select(c => c.Yaricap).ToArray();
			HashSet<(Collider, Collider)> yeni = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Length; i++)
				for (int j = i + 1; j < cs.Length; j++)
				{
					if (cs[i].gameObject == cs[j].gameObject || Vector3.Distance(yer[i], yer[j]) >= r2[i] + r2[j]) continue;
					yeni.Add((cs[i], cs[j]));
					if (temaslar.Contains((cs[i], cs[j]))) continue;
					Tetikle(cs[i], cs[j]);
					Tetikle(cs[j], cs[i]);
				}
			temaslar = yeni;
		}

		static void Tetikle(Collider alan, Collider diger)
		{
			foreach (Component c in alan.gameObject.bilesenler.ToArray())
			{
				MethodInfo y = c is MonoBehaviour ? Yontem(c.GetType(), "OnTriggerEnter") : null;
				if (y != null && y.GetParameters().Length == 1) Cagir(c, y, new object[] { diger });
			}
		}

		internal static void YokEt(Object o)
		{
			// No OnDisable or OnDestroy message is sent when an object or component goes in this
			// stub, unlike the engine.
			if (!o) return;
			if (o is GameObject g)
			{
				foreach (Transform t in g.transform.cocuklar.ToArray()) YokEt(t.gameObject);
				foreach (Component c in g.bilesenler) c.yokEdildi = true;
				g.yokEdildi = true;
				if (g.transform.parent != null) g.transform.parent.cocuklar.Remove(g.transform);
				Durdur();
			}
			else if (o is Component c)
			{
				c.yokEdildi = true;
				c.gameObject.bilesenler.Remove(c);
				if (c is MonoBehaviour) Durdur();
			}
			else o.yokEdildi = true;
			nesneler.RemoveAll(n => n.yokEdildi);
			bilesenler.RemoveAll(n => n.yokEdildi);
		}

		/// <summary>
		/// Clones an object with its children and components; references that led inside the
		/// original lead to the matching part of the clone.
		/// </summary>
		internal static Object Klonla(Object asil, Vector3 yer, Quaternion donus)
		{
			GameObject kaynak = asil as GameObject ?? ((Component)asil).gameObject;
			Dictionary<object, Object> harita = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
			GameObject kopya = Agac(kaynak, harita);
			foreach (Object k in harita.Values.ToArray())
				if (k is Component c && !(k is Transform)) Bagla(c, harita);
			kopya.name = kaynak.name + "(Clone)";
			kopya.transform.localPosition = yer;
			kopya.transform.localRotation = donus;
			foreach (Object k in harita.Values)
			{
				if (k is GameObject n) nesneler.Add(n);
				else if (!(k is Transform)) bilesenler.Add((Component)k);
			}
			Uyandir(kopya);
			return asil is GameObject ? kopya : harita[asil];
		}

		static GameObject Agac(GameObject g, Dictionary<object, Object> harita)
		{
			GameObject k = new GameObject(g.name, false) { tag = g.tag, isStatic = g.isStatic, aktif = g.aktif };
			harita[g] = k;
			harita[g.transform] = k.transform;
			k.transform.localPosition = g.transform.localPosition;
			k.transform.localRotation = g.transform.localRotation;
			k.transform.localScale = g.transform.localScale;
			foreach (Component c in g.bilesenler)
			{
				if (c is Transform || c.yokEdildi) continue;
				// MemberwiseClone copies every field shallowly, private and non-serialized ones
				// too. The engine's Instantiate copies only serialized fields and leaves the
				// others at their initial values.
				Component cc = (Component)c.Kopya();
				cc.gameObject = k;
				cc.Klonlandi();
				k.bilesenler.Add(cc);
				harita[c] = cc;
			}
			foreach (Transform t in g.transform.cocuklar)
				Agac(t.gameObject, harita).transform.Bagla(k.transform);
			return k;
		}

		static void Bagla(Component c, Dictionary<object, Object> harita)
		{
			for (Type t = c.GetType(); t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object || v is Array || v is IList && f.FieldType.IsGenericType)
						f.SetValue(c, Esle(v, harita));
				}
		}

		static object Esle(object v, Dictionary<object, Object> harita)
		{
			if (v is Object o) return harita.TryGetValue(o, out Object y) ? y : o;
			IList kopya = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType());
			IList asil = (IList)v;
			if (v is Array d && d.Rank > 1) return kopya;
			for (int i = 0; i < asil.Count; i++)
			{
				object e = asil[i] is Object ? Esle(asil[i], harita) : asil[i];
				if (v is Array) kopya[i] = e; else kopya.Add(e);
			}
			return kopya;
		}
	}

	public class WaitForSeconds
	{
		internal float saniye;

		public WaitForSeconds(float saniye) { this.saniye = saniye; }
	}
}
