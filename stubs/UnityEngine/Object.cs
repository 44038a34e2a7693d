// Stand-in for the game engine (this machine has none): objects, components, transforms and
// scripts, with only the members the game's scripts call. The frame loop is in Application.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;
		static int count;
		internal readonly int id = ++count;

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		// As in the engine, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) { return Alive(a) ? (object)a == (object)b : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Copies only GameObjects, unlike Unity, which also copies a component passed in.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name += "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.rotation = rotation;
			// Always activates the clone, unlike Unity, where a copy of an inactive object stays
			// inactive.
			copy.SetActive(true);
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		// Takes effect at the end of the frame that reaches the time; the earliest call wins.
		public static void Destroy(Object obj, float t) {
			GameObject go = (GameObject)obj;
			float due = Time.clock + t, set;
			if (!Application.doomed.TryGetValue(go, out set) || due < set) Application.doomed[go] = due;
		}

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

		// Only GameObject is asked for: the active objects.
		public static Object[] FindObjectsOfType(Type type) {
			return GameObject.all.Where(g => g.activeInHierarchy).ToArray();
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;
		/// <summary>
		/// Any string is accepted, unlike Unity, which throws when a tag that is not defined in the
		/// project is set.
		/// </summary>
		public string tag;
		public readonly Transform transform;
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			transform = Attach(new Transform());
			all.Add(this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Refresh();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = Attach(new T());
			Refresh();
			return component;
		}

		T Attach<T>(T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage(string methodName) {
			// A message that no script answers is silently dropped, unlike Unity's default, which
			// logs an error when nothing receives it.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.Call(methodName);
		}

		public static GameObject Find(string name) { return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		// Wakes, enables or disables the scripts here and below to match whether they are active.
		internal void Refresh() {
			if (Application.building) return;
			bool on = activeInHierarchy;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) script.Turn(on);
			foreach (Transform child in transform.children.ToList()) child.gameObject.Refresh();
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.Attach(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) if (c != transform) copy.Attach(c.Clone());
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Light light { get { return gameObject.GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return gameObject.GetComponent<ParticleSystem>(); } }

		/// <summary>
		/// A shallow copy: fields that point into the original hierarchy still point there, unlike
		/// Unity, which repoints them to the matching objects in the copy.
		/// </summary>
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
		// What the screen would show of this component, for Application.Look.
		internal virtual string Shows() { return null; }
	}

	// No rotation or scale math: a position is its parent's position plus its local one.
	public sealed class Transform : Component {
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		// Keeps the world position, as the engine does.
		public Transform parent {
			get { return up; }
			set { Vector3 world = position; Attach(value); position = world; }
		}

		internal void Attach(Transform parent) {
			if (up != null) up.children.Remove(this);
			up = parent;
			if (up != null) up.children.Add(this);
			gameObject.Refresh();
		}

		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		public Vector3 right { get { return Vector3.right; } }
		public void Translate(Vector3 translation) { localPosition += translation; }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public int GetChildCount() { return children.Count; }
	}

	public class MonoBehaviour : Component {
		internal bool awake, on, started;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Calls a script's method by name, public or not, as the engine does; missing ones are skipped.
		internal object Call(string method, params object[] args) {
			MethodInfo m;
			if (!methods.TryGetValue((GetType(), method), out m))
				methods[(GetType(), method)] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			// An exception from a script propagates out of the frame loop, unlike Unity, which
			// logs it and goes on with the other scripts.
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		internal void Turn(bool active) {
			if (active && !awake) { awake = true; Call("Awake"); }
			if (active == on) return;
			on = active;
			if (!on) foreach (Application.Routine r in Application.routines.Where(r => r.owner == this).ToList()) r.Stop();
			Call(on ? "OnEnable" : "OnDisable");
		}

		internal override Component Clone() {
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.awake = copy.on = copy.started = false;
			return copy;
		}

		public void StartCoroutine(string methodName) { Run((IEnumerator)Call(methodName), methodName); }
		public void StartCoroutine(string methodName, object value) { Run((IEnumerator)Call(methodName, value), methodName); }
		public void StartCoroutine(IEnumerator routine) { Run(routine, null); }

		public void StopCoroutine(string methodName) {
			foreach (Application.Routine r in Application.routines.Where(r => r.owner == this && r.name == methodName).ToList()) r.Stop();
		}

		void Run(IEnumerator body, string name) {
			Application.Routine routine = new Application.Routine { owner = this, name = name, body = body };
			Application.routines.Add(routine);
			routine.Step();
		}
	}
}
