// Stand-in for the Unity engine, not the engine: only the members that the scripts in src/ call,
// plus what the host's part (example/) needs to run them. It draws nothing; the host prints the
// labels instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		// As in Unity, a reference tests true when it is set.
		public static implicit operator bool (Object obj) { return (object)obj != null; }

		// Every object of the loaded scene, and every component of them, of type T, in the order made.
		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.scene.SelectMany (g => g.components.Prepend<Object> (g)).OfType<T> ().ToArray ();
		}

		// Takes a whole object out of the scene; the host unloads a scene this way.
		public static void Destroy (Object obj) { GameObject.scene.Remove (obj as GameObject); }
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		// This stand-in has no child objects, so only the object itself is searched.
		public T GetComponentInChildren<T> () where T : Component { return GetComponent<T> (); }
	}

	// The host calls a script's private Awake, OnEnable, Start, Update and OnDisable by name.
	public class MonoBehaviour : Component {
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component {
		public Vector3 position;
	}

	// A text label; transform.position is its upper left corner in viewport units (0 to 1 of the screen).
	public class GUIText : Component {
		public string text = "";
		public Color color = Color.white;
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;

		// Letters are fontSize high and half as wide; the blanks around a text are not drawn.
		public Rect GetScreenRect () {
			Vector3 corner = transform.position;
			return new Rect (corner.x * Screen.width, corner.y * Screen.height - fontSize, text.Trim ().Length * fontSize / 2f, fontSize);
		}

		public bool HitTest (Vector3 screenPosition) { return GetScreenRect ().Contains (screenPosition); }
	}

	public class Font : Object { }

	public enum FontStyle { Normal, Bold }

	public enum KeyCode { None }

	public record struct Color (float r, float g, float b, float a = 1) {
		public static readonly Color red = new Color (1, 0, 0), green = new Color (0, 1, 0), blue = new Color (0, 0, 1),
			black = new Color (0, 0, 0), white = new Color (1, 1, 1), grey = new Color (0.5f, 0.5f, 0.5f), magenta = new Color (1, 0, 1);
	}

	public record struct Vector2 (float x, float y);

	public record struct Vector3 (float x, float y, float z);

	public record struct Rect (float x, float y, float width, float height) {
		public Vector2 center { get { return new Vector2 (x + width / 2, y + height / 2); } }

		public bool Contains (Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs (f); }
		public static int Abs (int i) { return Math.Abs (i); }
		public static float Min (float a, float b) { return Math.Min (a, b); }
		public static int Min (int a, int b) { return Math.Min (a, b); }
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }

		// The top is left out, so Range (0, 5) gives 0 to 4.
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public static class Time {
		public static float timeScale = 1;
		// The frame's real time, set by the host.
		public static float unscaledDeltaTime;
		// Scaled, so the clocks of a paused game (timeScale 0) stand still.
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	// Kept in memory; the host loads them from a file and saves them back, as Unity keeps them between runs.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();
		static string file;

		public static int GetInt (string key) { int value; return values.TryGetValue (key, out value) ? value : 0; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }

		public static void Load (string path) {
			file = path;
			if (File.Exists (path))
				foreach (string[] pair in File.ReadAllLines (path).Select (line => line.Split ('=')))
					values [pair [0]] = int.Parse (pair [1]);
		}

		public static void Save () {
			if (file != null) File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Input {
		// Set by the host for the frame of a click, in screen pixels.
		public static bool mouseDown;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }

		// No keys are typed here.
		public static bool GetKeyDown (KeyCode key) { return false; }
	}

	// An orthographic camera at the origin that shows orthographicSize world units above and below the centre.
	public class Camera {
		public static Camera main = new Camera ();
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint (Vector3 point) {
			float unit = 2 * orthographicSize / Screen.height;
			return new Vector3 ((point.x - Screen.width / 2f) * unit, (point.y - Screen.height / 2f) * unit, point.z);
		}
	}

	// A box of the given size in world units, centred on its object.
	public class Collider2D : Component {
		public Vector2 size = new Vector2 (1, 1);

		public bool OverlapPoint (Vector2 point) {
			Vector3 centre = transform.position;
			return Math.Abs (point.x - centre.x) <= size.x / 2 && Math.Abs (point.y - centre.y) <= size.y / 2;
		}
	}

	public static class Physics2D {
		public static Collider2D OverlapPoint (Vector2 point) {
			return Object.FindObjectsOfType<Collider2D> ().FirstOrDefault (collider => collider.OverlapPoint (point));
		}
	}

	// Plays nothing; it keeps the last trigger so that it can be seen.
	public class Animator : Component {
		public string trigger;

		public void SetTrigger (string name) { trigger = name; }
	}

	public static class Application {
		// What LoadLevel and Quit asked for; the host acts on them at the end of the frame.
		public static object levelToLoad;
		public static bool isQuitting;

		public static void LoadLevel (int index) { levelToLoad = index; }
		public static void LoadLevel (string name) { levelToLoad = name; }
		public static void Quit () { isQuitting = true; }
	}

	public static class Debug {
		// Where the log goes; the host points it at a file, as Unity writes Player.log.
		public static TextWriter log = TextWriter.Null;

		public static void Log (object message) { log.WriteLine (message); }
	}
}
