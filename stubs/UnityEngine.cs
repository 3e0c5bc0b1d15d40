// A plain stand-in for the Unity engine: only what src/ calls, and a plain player loop. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine {
	public class Object {
		public string name;
	}
	public class Texture : Object {
	}
	public class Material : Object {
		public Texture mainTexture;
		Dictionary<int, float> floats = new Dictionary<int, float> ();
		Dictionary<int, Vector4> vectors = new Dictionary<int, Vector4> ();
		public void SetFloat (int id, float f) { floats[id] = f; }
		public void SetVector (int id, Vector4 v) { vectors[id] = v; }
		public float GetFloat (int id) { return floats.GetValueOrDefault (id); }
		public Vector4 GetVector (int id) { return vectors.GetValueOrDefault (id); }
	}
	public static class Shader {
		static Dictionary<string, int> ids = new Dictionary<string, int> ();
		public static int PropertyToID (string name) {
			ids.TryAdd (name, ids.Count);
			return ids[name];
		}
	}
	public struct Vector2 (float x, float y) {
		public float x = x, y = y;
		public float magnitude { get { return MathF.Sqrt (x * x + y * y); } }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
	}
	public struct Vector3 (float x, float y, float z) {
		public float x = x, y = y, z = z;
		public static Vector3 operator * (float f, Vector3 v) { return new Vector3 (f * v.x, f * v.y, f * v.z); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	}
	public struct Vector4 (float x, float y, float z, float w) {
		public float x = x, y = y, z = z, w = w;
	}
	public static class Mathf {
		public const float PI = MathF.PI;
		// rounded to float: Sin (PI / 2) is 1
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Clamp01 (float f) { return Math.Clamp (f, 0f, 1f); }
	}
	public static class Time {
		public static float deltaTime;
	}
	public static class Random {
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}
	public class WaitForSeconds (float seconds) {
		public float seconds = seconds;
	}
	public class GameObject : Object {
		public bool activeSelf { get; private set; } = true;
		public List<MonoBehaviour> components = new List<MonoBehaviour> ();
		public GameObject (string name) {
			this.name = name;
			PlayerLoop.scene.Add (this);
		}
		public void SetActive (bool on) { activeSelf = on; }
		public T AddComponent<T> () where T : MonoBehaviour, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			// Awake runs here even when the object is inactive, unlike Unity, which defers it
			// until the object is first activated.
			c.Call ("Awake");
			return c;
		}
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
	}
	public class MonoBehaviour : Object {
		public GameObject gameObject;
		public bool enabled = true;
		bool started;
		List<(IEnumerator, float)> waits = new List<(IEnumerator, float)> ();
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		// runs the routine up to its next WaitForSeconds
		public void StartCoroutine (IEnumerator routine) {
			// The yielded value is cast to WaitForSeconds, so yield return null throws here, where
			// Unity would wait one frame.
			if (routine.MoveNext ()) waits.Add ((routine, ((WaitForSeconds)routine.Current).seconds));
		}
		// Unity calls Awake, Start and Update by name, private ones too
		internal void Call (string method) {
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
		internal void Frame () {
			if (!started) Call ("Start");
			started = true;
			Call ("Update");
			var now = waits;
			waits = new List<(IEnumerator, float)> ();
			foreach (var (routine, wait) in now) {
				if (wait > Time.deltaTime) waits.Add ((routine, wait - Time.deltaTime));
				else StartCoroutine (routine);
			}
		}
	}
	public static class PlayerLoop {
		public static List<GameObject> scene = new List<GameObject> ();
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (GameObject g in scene.ToArray ())
				foreach (MonoBehaviour b in g.components.ToArray ())
					if (g.activeSelf) b.Frame ();
		}
		// a pointer pressed and released, on the objects that a Graphic makes a raycast target
		public static void Swipe (Vector2 from, Vector2 to) {
			// No hit test is made: every handler on every active object with a Graphic gets both
			// events, wherever the pointer is, unlike Unity's event system.
			var targets = scene.Where (g => g.activeSelf && g.GetComponent<UI.Graphic> () != null).SelectMany (g => g.components).ToList ();
			var e = new PointerEventData { pressPosition = from, position = from };
			foreach (var h in targets.OfType<IPointerDownHandler> ()) h.OnPointerDown (e);
			e.position = to;
			foreach (var h in targets.OfType<IPointerUpHandler> ()) h.OnPointerUp (e);
		}
	}
}

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public virtual void SetMaterialDirty () { }
		public virtual void SetVerticesDirty () { }
		protected virtual void OnPopulateMesh (VertexHelper vh) { }
	}
	public class Image : Graphic {
	}
	public class VertexHelper {
		public void Clear () { }
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
		public Vector2 pressPosition, position;
	}
	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}
	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}
}

namespace UnityEngine.Events { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Assertions { }
