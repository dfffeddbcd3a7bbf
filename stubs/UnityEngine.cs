// Stand-in for the Unity engine: only the members the game's scripts call, plus the host's part
// (EngineLoop, the Input setters) that a Unity player would do itself. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine.UI {}
namespace UnityEngine.SceneManagement {}

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Only null converts to false here; in Unity a destroyed object does too.
		/// </summary>
		public static implicit operator bool(Object o){ return o != null; }
	}

	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf = true;
		List<Component> components = new List<Component>();
		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
		}
		public void SetActive(bool value){
			activeSelf = value;
			// Only this object's own coroutines stop; in Unity deactivation also stops those on
			// its children, which become inactive too.
			if(!value) EngineLoop.StopWhere(r => r.owner.gameObject == this);
		}
		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			// Awake runs here even on an inactive object; Unity delays it until the object is
			// first activated.
			if(c is MonoBehaviour b) EngineLoop.Add(b);
			return c;
		}
		public T GetComponent<T>() where T : class {
			foreach(Component c in components) if(c is T t) return t;
			return null;
		}
		/// <summary>
		/// Inactive objects are searched here too; Unity's default overload skips them.
		/// </summary>
		public T GetComponentInChildren<T>() where T : class {
			T found = GetComponent<T>();
			for(int i = 0; found == null && i < transform.childCount; i++){
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(string methodName){
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			EngineLoop.Run(this, methodName, (IEnumerator)m.Invoke(this, null));
		}
		public void StartCoroutine(IEnumerator routine){
			EngineLoop.Run(this, null, routine);
		}
		public void StopCoroutine(string methodName){
			EngineLoop.StopWhere(r => r.owner == this && r.name == methodName);
		}
	}

	public class Transform : Component {
		Transform parent;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;
		public Vector3 position {
			// Parent rotation and scale are ignored here; Unity applies them.
			get { return (parent != null ? parent.position : Vector3.zero) + localPosition; }
			set { localPosition = value - (parent != null ? parent.position : Vector3.zero); }
		}
		public int childCount => children.Count;
		public Transform GetChild(int index){ return children[index]; }
		/// <summary>
		/// The local position is kept, so the world position moves; Unity's SetParent keeps the
		/// world position by default.
		/// </summary>
		public void SetParent(Transform p){
			if(parent != null) parent.children.Remove(this);
			parent = p;
			if(p != null) p.children.Add(this);
		}
		/// <summary>
		/// Only a direct child's name matches; Unity also accepts a slash-separated path.
		/// </summary>
		public Transform Find(string n){ return children.Find(c => c.gameObject.name == n); }
		public void Rotate(Vector3 eulers){ localEulerAngles = localEulerAngles + eulers; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d){ return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){ return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public override string ToString(){ return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color operator /(Color c, float d){ return new Color(c.r / d, c.g / d, c.b / d, c.a / d); }
	}

	public static class Mathf {
		public static float Round(float f){ return (float)Math.Round(f); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public TouchPhase phase; }

	public static class Input {
		// Set by the host: the pointer in screen pixels, and the touch screen's state.
		public static Vector3 mousePosition;
		public static int touchCount;
		public static bool touchSupported;
		public static TouchPhase touchPhase;
		static bool down, up;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool GetMouseButtonDown(int button){ return down; }
		public static bool GetMouseButtonUp(int button){ return up; }
		public static bool GetKeyDown(KeyCode key){ return keys.Contains(key); }
		public static Touch GetTouch(int index){ if(index >= touchCount) throw new ArgumentException(); return new Touch { phase = touchPhase }; }
		// The host's part: each lasts until the end of the next frame.
		public static void PressPointer(float x, float y){ mousePosition = new Vector3(x, y, 0); down = true; }
		public static void ReleasePointer(){ up = true; }
		public static void PressKey(KeyCode key){ keys.Add(key); }
		internal static void EndFrame(){ down = up = false; keys.Clear(); }
	}

	public class Camera : Component {
		public static Camera main;
		public float orthographicSize = 5f;
		public Camera(){ main = this; }
		// The screen is 720x1280 pixels; orthographicSize is half the view's height in world units.
		public Vector3 ScreenToWorldPoint(Vector3 p){
			float perPixel = orthographicSize * 2f / 1280f;
			return transform.position + new Vector3((p.x - 360f) * perPixel, (p.y - 640f) * perPixel, p.z);
		}
	}

	public class BoxCollider : Component {
		public Vector3 size;
	}

	public class HideInInspector : Attribute {}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		// Reads Resources/<path>.<any extension> beside the game's assembly.
		public static T Load<T>(string path) where T : TextAsset, new(){
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			// A missing folder throws DirectoryNotFoundException here; Unity's Load returns null.
			string[] files = Directory.GetFiles(dir, Path.GetFileName(path) + ".*");
			return files.Length == 0 ? null : new T { text = File.ReadAllText(files[0]) };
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live in memory only; Unity's PlayerPrefs keeps them between runs.
		/// </summary>
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0){
			return ints.TryGetValue(key, out int v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value){ ints[key] = value; }
	}

	// The host's part: the player loop a Unity build runs, and a reset for tests.
	public static class EngineLoop {
		internal class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public float wait; public int frame; }
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		static int frameCount;

		internal static void Add(MonoBehaviour b){
			behaviours.Add(b);
			Call(b, "Awake");
		}
		static void Call(MonoBehaviour b, string message){
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if(m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// Runs at once up to the first yield, as Unity does.
		internal static void Run(MonoBehaviour owner, string name, IEnumerator body){
			Routine r = new Routine { owner = owner, name = name, body = body, frame = frameCount };
			routines.Add(r);
			Resume(r);
		}
		static void Resume(Routine r){
			bool more = r.body.MoveNext();
			if(!routines.Contains(r)) return;
			if(!more){ routines.Remove(r); return; }
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			r.wait = w != null ? w.seconds : 0f;
		}
		internal static void StopWhere(Predicate<Routine> match){ routines.RemoveAll(match); }

		// One frame: Start once, Update on each active behaviour, the tweens, then the coroutines.
		public static void Frame(float deltaTime){
			frameCount++;
			Time.deltaTime = deltaTime;
			foreach(MonoBehaviour b in behaviours.ToArray()){
				if(!b.started && b.gameObject.activeSelf){ b.started = true; Call(b, "Start"); }
			}
			foreach(MonoBehaviour b in behaviours.ToArray()){
				// Only the object's own flag is checked, so children of an inactive object still
				// update; Unity also sends LateUpdate and FixedUpdate.
				if(b.gameObject.activeSelf) Call(b, "Update");
			}
			DG.Tweening.DOTween.Step(deltaTime);
			foreach(Routine r in routines.ToArray()){
				if(r.frame == frameCount || !routines.Contains(r)) continue;
				r.wait -= deltaTime;
				if(r.wait <= 0.0001f) Resume(r);
			}
			Input.EndFrame();
		}

		// Forgets every object, coroutine, tween, input and saved pref.
		public static void Reset(){
			behaviours.Clear();
			routines.Clear();
			DG.Tweening.DOTween.tweens.Clear();
			PlayerPrefs.ints.Clear();
			Input.EndFrame();
			Input.touchCount = 0;
			Input.touchSupported = false;
		}
	}
}
