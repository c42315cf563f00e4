// Plain stand-in of the Unity engine, which cannot run here: only the members that src/, stubs/ and
// example/ call, and a frame loop of its own (Engine) that the host drives. A sound is a printed line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		public static void Destroy (Object obj) {
			Engine.objects.Remove (obj as GameObject);
		}
		public static T[] FindObjectsOfType<T> () {
			return Engine.objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component> ();
		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}
		public void SetActive (bool value) {
			activeSelf = value;
		}
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		// Calls the method of that name, public or not, on each component of an active object.
		public void SendMessage (string method, object value = null) {
			if (activeSelf) {
				foreach (var component in components.ToList ()) {
					Engine.call (component, method, value);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void Invoke (string method, float time) {
			Engine.at (time, () => Engine.call (this, method), this, method);
		}
		public void CancelInvoke (string method) {
			Engine.cancel (this, method);
		}
		// Runs the routine up to its next yield, and resumes it when the WaitForSeconds it gives is due.
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				Engine.at ((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine (routine));
			}
		}
	}

	public class Collider : Component {
	}

	public class Light : Behaviour {
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) {
			bools [name] = value;
		}
		public bool GetBool (string name) {
			return bools.GetValueOrDefault (name);
		}
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play () {
			isPlaying = true;
			Console.WriteLine ("sound: " + gameObject.name);
		}
		public void Stop () {
			if (isPlaying) {
				Console.WriteLine ("sound stops: " + gameObject.name);
			}
			isPlaying = false;
		}
	}

	public class Sprite : Object {
	}

	public record struct Color (float r, float g, float b, float a) {
		public static Color red => new Color (1, 0, 0, 1);
		public static Color white => new Color (1, 1, 1, 1);
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	// In memory; an unset key reads 0 or "".
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key) {
			return prefs.GetValueOrDefault (key) is int value ? value : 0;
		}
		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}
		public static string GetString (string key) {
			return prefs.GetValueOrDefault (key) as string ?? "";
		}
		public static void SetString (string key, string value) {
			prefs [key] = value;
		}
		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	// The stand-in's own frame loop: the host sets build, loads a scene and calls frame or run.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		public static Action<int> build;
		public const float frame_time = 0.02f;
		static double now;
		// Invokes name their behaviour and method; coroutine waits have neither.
		static List<(double due, Action act, MonoBehaviour invoker, string method)> timers = new List<(double, Action, MonoBehaviour, string)> ();

		internal static void at (float delay, Action act, MonoBehaviour invoker = null, string method = null) {
			timers.Add ((now + delay, act, invoker, method));
		}
		internal static void cancel (MonoBehaviour invoker, string method) {
			timers.RemoveAll (t => t.invoker == invoker && t.method == method);
		}
		internal static void call (object target, string method, object value = null) {
			var m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (target, m.GetParameters ().Length == 0 ? null : new[] { value });
		}
		internal static void load (int index) {
			objects.Clear ();
			timers.Clear ();
			build (index);
		}
		// Start once on new behaviours of active objects, then Update, then scaled time and what falls due.
		public static void frame () {
			var behaviours = Object.FindObjectsOfType<MonoBehaviour> ();
			foreach (var b in behaviours.Where (b => !b.started)) {
				b.started = true;
				call (b, "Start");
			}
			foreach (var b in behaviours) {
				call (b, "Update");
			}
			now += frame_time * Time.timeScale;
			while (timers.Count > 0) {
				var next = timers.MinBy (t => t.due);
				if (next.due > now) {
					break;
				}
				timers.Remove (next);
				next.act ();
			}
		}
		public static void run (float seconds) {
			for (int f = 0; f < Math.Round (seconds / frame_time); f++) {
				frame ();
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		static Scene active;
		public static Scene GetActiveScene () {
			return active;
		}
		// Removes the current scene's objects and has the host build the scene of that index.
		public static void LoadScene (int index) {
			active.buildIndex = index;
			Engine.load (index);
		}
	}
}
