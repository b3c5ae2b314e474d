// Stand-in for the Unity engine (UnityEngine): not the engine, only the members that the game's
// scripts and the example call, so that the scripts run on Engine's frame loop. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Engine.Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Engine.time + t)); }
		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
				if (go.active)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component>();
		public Transform transform;
		public int layer;
		public bool activeSelf = true;
		public bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool active { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); } }
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T) return c as T;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				if (Engine.Find(c.GetType(), methodName) != null) Engine.Call(c, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public bool active { get { return gameObject.active; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		internal override Component Clone()
		{
			MonoBehaviour c = (MonoBehaviour)base.Clone();
			c.started = false;
			c.invokes = new List<KeyValuePair<string, float>>();
			return c;
		}

		public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, float>(methodName, Engine.time + time)); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.Key == methodName); }

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) Engine.coroutines.Add(routine);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public List<Transform> children = new List<Transform>();
		Transform mParent;

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
	}

	public static class Mathf
	{
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Clamp01(float value) { return Math.Clamp(value, 0f, 1f); }
	}

	// A blank placeholder: only its name tells one picture from another.
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		float mVolume = 1f;
		public bool loop;
		public float pitch = 1f;
		public AudioClip clip;

		public float volume { get { return mVolume; } set { mVolume = Mathf.Clamp01(value); } }
		public void Play() { Debug.Log("Audio: play " + gameObject.name + ", volume " + volume); }
		public void Stop() { Debug.Log("Audio: stop " + gameObject.name); }
		public void PlayOneShot(AudioClip clip) { Play(); }
	}

	// An orthographic camera: orthographicSize is half the screen's height in world units.
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 6.4f;

		public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			return transform.position + new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, 0);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 d = p - transform.position;
			return new Vector3(d.x / unit + Screen.width / 2f, d.y / unit + Screen.height / 2f, 0);
		}
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool Contains(Vector2 p) { return false; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override bool Contains(Vector2 p)
		{
			Vector3 c = transform.position;
			return Math.Abs(p.x - c.x) < size.x / 2 && Math.Abs(p.y - c.y) < size.y / 2;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override bool Contains(Vector2 p)
		{
			Vector3 c = transform.position;
			return (p.x - c.x) * (p.x - c.x) + (p.y - c.y) * (p.y - c.y) < radius * radius;
		}
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (GameObject go in Engine.objects)
				if (go.active)
					foreach (Component c in go.components)
						if (c is Collider2D && ((Collider2D)c).enabled && ((Collider2D)c).Contains(point)) return (Collider2D)c;
			return null;
		}
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Keys and touches last one frame: Engine clears them after it.
	public static class Input
	{
		public static HashSet<string> keys = new HashSet<string>();
		public static List<Touch> touches = new List<Touch>();

		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLower()); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		public static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; values.TryGetValue(key, out v); return v; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public enum SystemLanguage { English, Japanese, Korean }

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static void LoadLevel(int index) { Debug.Log("LoadLevel " + index); Engine.pendingLevel = index; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	// Seeded, so that a run of typed commands plays the same each time.
	public static class Random
	{
		static System.Random generator = new System.Random(0);
		public static int Range(int min, int max) { return generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public class WWWForm
	{
		public Dictionary<string, object> fields = new Dictionary<string, object>();
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { fields[fieldName] = contents; }
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}

	public enum TextureFormat { RGB24 }

	// The renderer is a stand-in, so a frame read back is blank.
	public class Texture2D : Object
	{
		byte[] pixels;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { pixels = new byte[width * height * 3]; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
		public byte[] EncodeToPNG() { return pixels; }
	}

	public sealed class WaitForEndOfFrame { }

	// The Android activity is the host's: a call on it is only printed.
	public class AndroidJavaObject
	{
		protected string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName) { Debug.Log("Android: " + methodName); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className + "." + fieldName); }
	}

	// A game service, not rebuilt: reports are printed and succeed.
	public static class Social
	{
		public static void ReportScore(long score, string board, Action<bool> callback) { Debug.Log("Social: score " + score + " to " + board); callback(true); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Debug.Log("Social: achievement " + achievementID); callback(true); }
		public static void ShowAchievementsUI() { Debug.Log("Social: achievements shown"); }
		public static void ShowLeaderboardUI() { Debug.Log("Social: leaderboard shown"); }
	}

	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.Advertisements
{
	// An ad service, not rebuilt: once initialized an ad is ready, and showing it is printed.
	public static class Advertisement
	{
		static bool initialized;
		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		public static bool isReady() { return initialized; }
		public static void Show() { Debug.Log("Unity Ads: shown"); }
	}
}
