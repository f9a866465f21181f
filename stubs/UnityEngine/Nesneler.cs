// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms,
// only the members that the game's scripts and the host call. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool yokEdildi;
		string ad = "";

		public virtual string name { get { return ad; } set { ad = value; } }

		static bool Bos(Object o) { return (object)o == null || o.yokEdildi; }

		/// <summary>A destroyed object equals null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b) { return Bos(a) || Bos(b) ? Bos(a) && Bos(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Bos(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object Kopya() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object asil, Vector3 yer, Quaternion donus) { return Motor.Klonla(asil, yer, donus); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o) { if (o) Motor.yokEdilecekler.Add(o); }

		public static void DestroyImmediate(Object o) { Motor.YokEt(o); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> bilesenler = new List<Component>();
		internal bool prefab;
		internal bool aktif = true;

		public string tag = "Untagged";
		public bool isStatic;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string ad, bool kaydet)
		{
			name = ad;
			transform = new Transform();
			transform.gameObject = this;
			bilesenler.Add(transform);
			if (kaydet) Motor.nesneler.Add(this);
		}

		public bool activeSelf { get { return aktif; } }

		/// <summary>A prefab is a template: never active, it runs nothing.</summary>
		public bool activeInHierarchy
		{
			get { return aktif && !prefab && !yokEdildi && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool deger)
		{
			bool once = activeInHierarchy;
			aktif = deger;
			if (!once && activeInHierarchy) Motor.Uyandir(this);
			if (once && !activeInHierarchy) Motor.Durdur();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			bilesenler.Add(c);
			Motor.bilesenler.Add(c);
			if (activeInHierarchy) Motor.Uyandir(c);
			return c;
		}

		/// <summary>The first component assignable to T, or null.</summary>
		public T GetComponent<T>()
		{
			foreach (Component c in bilesenler)
				if (c is T t && !c.yokEdildi) return t;
			return default(T);
		}

		/// <summary>Calls the method of that name, private ones too, on each MonoBehaviour of the object.</summary>
		public void SendMessage(string yontem, object arguman)
		{
			bool alan = false;
			foreach (Component c in bilesenler.ToArray())
			{
				MethodInfo m = c is MonoBehaviour ? Motor.Yontem(c.GetType(), yontem) : null;
				if (m == null) continue;
				alan = true;
				Motor.Cagir(c, m, m.GetParameters().Length == 1 ? new object[] { arguman } : null);
			}
			if (!alan) Debug.LogError("SendMessage " + yontem + " has no receiver! (" + name + ")");
		}

		/// <summary>
		/// Only the object's own name is compared here, while Unity's Find also accepts a path of
		/// names joined by slashes.
		/// </summary>
		public static GameObject Find(string ad) { return Motor.Bul(g => g.name == ad); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, while Unity throws an exception.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string etiket) { return Motor.Bul(g => g.tag == etiket); }
		public static GameObject FindWithTag(string etiket) { return FindGameObjectWithTag(etiket); }

		public static GameObject CreatePrimitive(PrimitiveType tur)
		{
			GameObject g = new GameObject(tur.ToString());
			// Only a Renderer is added here, while Unity's primitive also gets a MeshFilter, a
			// MeshRenderer and a collider, a CapsuleCollider for a cylinder.
			g.AddComponent<Renderer>();
			return g;
		}
	}

	public enum PrimitiveType { Cylinder }

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>Clears the engine's own state that a clone must not share with its original.</summary>
		internal virtual void Klonlandi() { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool uyandi, basladi;

		internal override void Klonlandi() { uyandi = basladi = false; }

		public void StartCoroutine(IEnumerator e) { Motor.EsyordamBaslat(this, e, null); }

		/// <summary>Starts the named method when it returns IEnumerator; anything else logs an error, as the engine does.</summary>
		public void StartCoroutine(string ad)
		{
			MethodInfo m = Motor.Yontem(GetType(), ad);
			if (m == null || m.ReturnType != typeof(IEnumerator) || m.GetParameters().Length > 0)
				Debug.LogError("Coroutine '" + ad + "' couldn't be started! (" + GetType().Name + ")");
			else
				Motor.EsyordamBaslat(this, (IEnumerator)m.Invoke(this, null), ad);
		}

		public void StopCoroutine(string ad) { Motor.esyordamlar.ForEach(e => { if (e.sahip == this && e.ad == ad) e.bitti = true; }); }
		public void StopAllCoroutines() { Motor.esyordamlar.ForEach(e => { if (e.sahip == this) e.bitti = true; }); }

		public void Invoke(string ad, float sure) { InvokeRepeating(ad, sure, 0); }
		public void InvokeRepeating(string ad, float sure, float tekrar)
		{
			Motor.cagrilar.Add(new Motor.Esyordam { sahip = this, ad = ad, kalan = sure, tekrar = tekrar, kare = Motor.kareNo });
		}
		public void CancelInvoke(string ad) { Motor.cagrilar.ForEach(e => { if (e.sahip == this && e.ad == ad) e.bitti = true; }); }
	}

	public sealed class Transform : Component
	{
		Transform ebeveyn;
		internal readonly List<Transform> cocuklar = new List<Transform>();

		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		internal Vector3 lossyScale
		{
			get { return ebeveyn == null ? localScale : Carp(ebeveyn.lossyScale, localScale); }
		}

		static Vector3 Carp(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public Vector3 position
		{
			get { return ebeveyn == null ? localPosition : ebeveyn.position + ebeveyn.rotation * Carp(ebeveyn.lossyScale, localPosition); }
			set
			{
				if (ebeveyn == null) { localPosition = value; return; }
				Vector3 s = ebeveyn.lossyScale, yerel = ebeveyn.rotation.Ters * (value - ebeveyn.position);
				localPosition = new Vector3(yerel.x / s.x, yerel.y / s.y, yerel.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return ebeveyn == null ? localRotation : ebeveyn.rotation * localRotation; }
			set { localRotation = ebeveyn == null ? value : ebeveyn.rotation.Ters * value; }
		}

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return ebeveyn; }
			set
			{
				Vector3 yer = position;
				Quaternion donus = rotation;
				if (ebeveyn != null) ebeveyn.cocuklar.Remove(this);
				ebeveyn = value;
				if (value != null) value.cocuklar.Add(this);
				position = yer;
				rotation = donus;
			}
		}

		internal void Bagla(Transform e)
		{
			ebeveyn = e;
			e.cocuklar.Add(this);
		}

		public int childCount { get { return cocuklar.Count; } }
		public Transform GetChild(int i) { return cocuklar[i]; }

		public void Translate(Vector3 v) { position = position + rotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 aci) { localRotation = localRotation * Quaternion.Euler(aci); }

		public void LookAt(Transform hedef) { LookAt(hedef.position); }
		public void LookAt(Vector3 hedef)
		{
			if ((hedef - position).magnitude > 1e-6f) rotation = Quaternion.LookRotation(hedef - position);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
