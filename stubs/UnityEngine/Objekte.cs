// Stand-in for the Unity engine: objects, game objects, components, MonoBehaviour and Transform,
// with Instantiate, Destroy (at the end of the frame) and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { DontRequireReceiver }

	public class Object
	{
		string _name = "";
		internal bool zerstoert;
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool Tot(Object o) { return o is null || o.zerstoert; }
		public static bool operator ==(Object a, Object b) { return Tot(a) || Tot(b) ? Tot(a) && Tot(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Tot(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && zerstoert; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Klonen.Kopie(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Klonen.Kopie(original, position, rotation); }

		/// <summary>Destroys a game object (with its children) or a component at the end of the frame.</summary>
		public static void Destroy(Object obj) { if (obj) { Host.zuLoeschen.Add(obj); } }

		public static void DontDestroyOnLoad(Object target)
		{
			// Any object's game object is marked to be kept, even a child's; Unity's
			// DontDestroyOnLoad only works on root game objects (or components on them) and warns
			// otherwise.
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) { go.behalten = true; }
		}

		/// <summary>The components (or game objects) of that type on active objects.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> liste = new List<Object>();
			foreach (GameObject go in Host.objekte.ToArray())
			{
				if (!go.activeInHierarchy) { continue; }
				if (type.IsInstanceOfType(go)) { liste.Add(go); }
				foreach (Component c in go.komponenten) { if (type.IsInstanceOfType(c) && c) { liste.Add(c); } }
			}
			return liste.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> komponenten = new List<Component>();
		internal bool aktiv = true, behalten;
		readonly Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform._go = this;
			komponenten.Add(_transform);
			Host.objekte.Add(this);
		}

		public Transform transform { get { return _transform; } }
		internal bool activeInHierarchy { get { return aktiv && !zerstoert && (_transform._parent == null || _transform._parent.gameObject.activeInHierarchy); } }
		public bool active { set { SetActive(value); } }
		/// <summary>
		/// Deactivating only clears the flag and calls nothing, whereas Unity runs OnDisable on the
		/// object's enabled scripts.
		/// </summary>
		internal void SetActive(bool value)
		{
			aktiv = value;
			if (value && activeInHierarchy) { Host.Wecken(this); }
		}

		/// <summary>The first active object of that name, children included.</summary>
		public static GameObject Find(string name)
		{
			// The name is compared whole; Unity's Find also takes a path with "/" through the
			// hierarchy, which here matches only an object whose name contains that text.
			foreach (GameObject go in Host.objekte) { if (go.name == name && go.activeInHierarchy) { return go; } }
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in komponenten) { if (c.GetType().Name == type && c) { return c; } }
			return null;
		}
		public T GetComponent<T>()
		{
			foreach (Component c in komponenten) { if (c is T t && c) { return t; } }
			return default(T);
		}
		public T[] GetComponents<T>()
		{
			List<T> liste = new List<T>();
			foreach (Component c in komponenten) { if (c is T t && c) { liste.Add(t); } }
			return liste.ToArray();
		}

		/// <summary>Adds a component; Awake runs at once if the object is active (during a scene build, when the build is done).</summary>
		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c._go = this;
			komponenten.Add(c);
			if (activeInHierarchy) { Host.Wecken(this); }
			return c;
		}

		public void SendMessage(string methodName, SendMessageOptions options) { Sende(methodName, null, false); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Sende(methodName, value, true); }

		/// <summary>Calls the method of that name (any access level) on each MonoBehaviour of the object.</summary>
		void Sende(string methodName, object value, bool mitWert)
		{
			if (!activeInHierarchy) { return; }
			foreach (Component c in komponenten.ToArray())
			{
				if (!(c is MonoBehaviour mb) || !mb) { continue; }
				MethodInfo m = (mitWert ? Host.Methode(c.GetType(), methodName, 1) : null) ?? Host.Methode(c.GetType(), methodName, 0);
				if (m == null) { continue; }
				Host.Rufe(mb, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject _go;
		internal bool wach;
		public GameObject gameObject { get { return _go; } }
		public Transform transform { get { return _go.transform; } }
		public override string name { get { return _go.name; } set { _go.name = value; } }
		public Component GetComponent(string type) { return _go.GetComponent(type); }
	}

	public class MonoBehaviour : Component
	{
		internal bool gestartet;
		internal int guiTiefe;

		public void Invoke(string methodName, float time) { Host.Einplanen(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Einplanen(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Host.Absagen(this, null); }
		public void CancelInvoke(string methodName) { Host.Absagen(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.Starte(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Host.Methode(GetType(), methodName, 0);
			if (m == null) { Host.Print("error: " + GetType().Name + ".StartCoroutine: no method " + methodName); return null; }
			return Host.Starte(this, (IEnumerator)m.Invoke(this, null));
		}
	}

	public class Transform : Component
	{
		internal Vector3 lokPos;
		internal Quaternion lokRot = Quaternion.identity;
		internal Vector3 lokSkal = Vector3.one;
		internal Transform _parent;
		internal List<Transform> kinder = new List<Transform>();

		public Vector3 localPosition { get { return lokPos; } set { lokPos = value; } }
		public Vector3 localScale { set { lokSkal = value; } }
		public Vector3 position
		{
			get { return _parent == null ? lokPos : _parent.TransformPoint(lokPos); }
			set { lokPos = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? lokRot : _parent.rotation * lokRot; }
			set { lokRot = _parent == null ? value.Normiert() : (Quaternion.Inverse(_parent.rotation) * value).Normiert(); }
		}
		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return lokRot.eulerAngles; } set { lokRot = Quaternion.Euler(value); } }
		internal Vector3 lossyScale { get { return _parent == null ? lokSkal : Vector3.Scale(_parent.lossyScale, lokSkal); } }

		/// <summary>Setting the parent keeps the world position, rotation and (roughly) scale.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				_parent?.kinder.Remove(this);
				_parent = value;
				value?.kinder.Add(this);
				position = p;
				rotation = r;
				if (value != null)
				{
					Vector3 ps = value.lossyScale;
					lokSkal = new Vector3(ps.x != 0 ? s.x / ps.x : s.x, ps.y != 0 ? s.y / ps.y : s.y, ps.z != 0 ? s.z / ps.z : s.z);
				}
				else { lokSkal = s; }
			}
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 w = lokPos + lokRot * Vector3.Scale(lokSkal, p);
			return _parent == null ? w : _parent.TransformPoint(w);
		}
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(lokRot) * ((_parent == null ? p : _parent.InverseTransformPoint(p)) - lokPos);
			return new Vector3(lokSkal.x != 0 ? l.x / lokSkal.x : 0, lokSkal.y != 0 ? l.y / lokSkal.y : 0, lokSkal.z != 0 ? l.z / lokSkal.z : 0);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }
		/// <summary>Rotates about the object's own axes.</summary>
		public void Rotate(Vector3 eulerAngles) { lokRot = (lokRot * Quaternion.Euler(eulerAngles)).Normiert(); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
	}

	/// <summary>Instantiate: copies a game object with its children and its components' fields.</summary>
	static class Klonen
	{
		static readonly Type[] Motor = { typeof(Object), typeof(Component), typeof(MonoBehaviour), typeof(Transform) };

		internal static Object Kopie(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) { throw new ArgumentException("The Object you want to instantiate is null."); }
			GameObject quelle = original as GameObject ?? (original as Component)?.gameObject;
			Dictionary<object, object> zuordnung = new Dictionary<object, object>();
			GameObject kopie = Baue(quelle, null, zuordnung);
			kopie.name = quelle.name + "(Clone)";
			foreach (KeyValuePair<object, object> paar in zuordnung)
			{
				if (!(paar.Key is Component alt) || alt is Transform) { continue; }
				for (Type t = alt.GetType(); t != null; t = t.BaseType)
				{
					if (Array.IndexOf(Motor, t) >= 0) { continue; }
					// Every instance field, private or public, is copied, with only arrays cloned
					// and other references (lists, plain class instances) shared with the
					// original; Unity's Instantiate copies only serialized fields and gives the
					// clone its own copies of serialized lists and classes.
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						f.SetValue(paar.Value, Abbilden(f.GetValue(alt), zuordnung));
					}
				}
			}
			if (position.HasValue) { kopie.transform.position = position.Value; }
			if (rotation.HasValue) { kopie.transform.rotation = rotation.Value; }
			// The copy is always activated here; Unity's clone of an inactive original stays
			// inactive.
			kopie.SetActive(true);
			return original is GameObject ? kopie : (Object)zuordnung[original];
		}

		static GameObject Baue(GameObject quelle, Transform eltern, Dictionary<object, object> zuordnung)
		{
			GameObject go = new GameObject(quelle.name);
			go.aktiv = false;
			zuordnung[quelle] = go;
			Transform t = go.transform, q = quelle.transform;
			zuordnung[q] = t;
			t.lokPos = q.lokPos; t.lokRot = q.lokRot; t.lokSkal = q.lokSkal;
			if (eltern != null) { t._parent = eltern; eltern.kinder.Add(t); }
			foreach (Component c in quelle.komponenten)
			{
				if (c is Transform || !c) { continue; }
				Component neu = (Component)Activator.CreateInstance(c.GetType(), true);
				neu._go = go;
				go.komponenten.Add(neu);
				zuordnung[c] = neu;
			}
			foreach (Transform kind in q.kinder.ToArray()) { if (kind) { Baue(kind.gameObject, t, zuordnung); } }
			go.aktiv = eltern == null || quelle.aktiv;
			return go;
		}

		/// <summary>Objects inside the copied hierarchy become their counterparts; arrays are copied.</summary>
		static object Abbilden(object wert, Dictionary<object, object> zuordnung)
		{
			if (wert == null) { return null; }
			if (wert is Object o) { return zuordnung.TryGetValue(o, out object k) ? k : o; }
			if (wert is Array a)
			{
				Array neu = (Array)a.Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
				{
					for (int i = 0; i < a.Length; i++) { neu.SetValue(Abbilden(a.GetValue(i), zuordnung), i); }
				}
				return neu;
			}
			return wert;
		}
	}
}
