// Stand-in for the game engine (this machine has none): scenes, the frame loop, time, input,
// logs and saved preferences. The host (example/) registers the scenes, feeds input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
		internal static List<Routine> routines = new List<Routine>();
		internal static bool building, quit;
		static HashSet<long> touching = new HashSet<long>();
		static string next;

		public static void LoadLevel(string name) { next = name; }
		public static void Quit() { quit = true; }

		internal class Routine {
			internal MonoBehaviour owner;
			internal string name;
			internal IEnumerator body;
			internal float due;
			internal int frame;
			internal bool done;

			internal void Stop() { done = true; routines.Remove(this); }

			// Runs to the next yield; WaitForSeconds counts scaled time, anything else waits a frame.
			internal void Step() {
				frame = Time.frame;
				if (!body.MoveNext()) { Stop(); return; }
				WaitForSeconds wait = body.Current as WaitForSeconds;
				due = Time.clock + (wait == null ? 0 : wait.seconds);
			}
		}

		// Starts afresh: every object goes, then the first scene is built.
		internal static void Boot(string scene) {
			foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToList()) Remove(go);
			doomed.Clear();
			touching.Clear();
			Time.timeScale = 1;
			quit = false;
			next = null;
			PlayerPrefs.path = PlayerPrefs.path; // a start reads the saved progress from its file again
			Load(scene);
		}

		internal static void Frame() {
			Time.frame++;
			Time.clock += Time.deltaTime;
			List<MonoBehaviour> live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in live) if (script.on && !script.started) { script.started = true; script.Call("Start"); }
			foreach (MonoBehaviour script in live) if (script.on) script.Call("Update");
			foreach (Routine r in routines.ToList()) if (!r.done && r.frame != Time.frame && Time.clock >= r.due) r.Step();
			Touch();
			Reap();
			if (next != null) {
				string scene = next;
				next = null;
				foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(go);
				Load(scene);
			}
		}

		static void Load(string scene) {
			building = true;
			scenes[scene]();
			building = false;
			Console.WriteLine("scene: " + scene);
			foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToList()) go.Refresh();
			Reap();
		}

		// Sends OnTriggerEnter to both sides of each pair of active colliders that begins to overlap.
		static void Touch() {
			List<Collider> colliders = Collider.Active().ToList();
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (!a.Overlaps(b)) continue;
					long pair = (long)Math.Min(a.id, b.id) << 32 | (uint)Math.Max(a.id, b.id);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					Enter(a, b);
					Enter(b, a);
				}
			touching = now;
		}

		static void Enter(Collider self, Collider other) {
			foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList()) if (script.on) script.Call("OnTriggerEnter", other);
		}

		static void Reap() {
			foreach (KeyValuePair<GameObject, float> d in doomed.Where(d => d.Value <= Time.clock).ToList()) {
				doomed.Remove(d.Key);
				Remove(d.Key);
			}
		}

		static void Remove(GameObject go) {
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			go.Refresh();
			go.transform.Attach(null);
			GameObject.all.Remove(go);
		}

		// The screen: a line for each active object that shows a texture, a text or an animation.
		internal static void Look() {
			foreach (GameObject go in GameObject.all.Where(g => g.activeInHierarchy)) {
				string shown = string.Join(", ", go.components.Select(c => c.Shows()).Where(s => !string.IsNullOrEmpty(s)));
				if (shown != "") Console.WriteLine(go.name + ": " + shown);
			}
		}
	}

	// A fixed frame of 1/60 s.
	public static class Time {
		internal static float clock;
		internal static int frame;
		public static float timeScale = 1;
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode { Escape }

	// Set by the host for one frame.
	public static class Input {
		internal static bool down, up, held, escape;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Kept in a plain text file of key=value lines, read again when the path is set.
	public static class PlayerPrefs {
		static string file = "playerprefs.txt";
		static Dictionary<string, int> keys;

		public static string path {
			get { return file; }
			set { file = value; keys = null; }
		}

		static Dictionary<string, int> Keys() {
			if (keys == null) keys = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			return keys;
		}

		public static bool HasKey(string key) { return Keys().ContainsKey(key); }
		public static int GetInt(string key) { int value; Keys().TryGetValue(key, out value); return value; }
		public static void SetInt(string key, int value) { Keys()[key] = value; }
		public static void Save() { File.WriteAllLines(file, Keys().Select(k => k.Key + "=" + k.Value)); }
	}
}
