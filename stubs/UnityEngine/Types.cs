// Stand-in for the Unity engine (UnityEngine): time, input, preferences, application, web
// requests, value types and the plain components the game's scripts use. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Resources
	{
		/// <summary>
		/// Empty body: nothing is freed here, while Unity unloads assets no longer referenced and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		/// <summary>
		/// A name that was never registered gives index -1, and the list index then throws here;
		/// Unity logs an error instead.
		/// </summary>
		public static void LoadLevel(string name) { Engine.LoadLevel(Engine.SceneIndex(name)); }

		public static void Quit()
		{
			Engine.Broadcast("OnApplicationQuit", null);
			Engine.quit = true;
		}
	}

	/// <summary>Kept in memory; when the host names a file, read from it at start and written on each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		/// <summary>Host call: reads the preferences from a file and writes each change back to it.</summary>
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path)))
			{
				string v = pair.Value[1];
				values[pair.Key] = pair.Value[0] == "int" ? int.Parse(v, CultureInfo.InvariantCulture) : pair.Value[0] == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}

		static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

		static void Set(string key, object value)
		{
			values[key] = value;
			if (file == null) return;
			var saved = new Dictionary<string, string[]>();
			foreach (var pair in values)
				saved[pair.Key] = new[] { pair.Value is int ? "int" : pair.Value is float ? "float" : "string", Convert.ToString(pair.Value, CultureInfo.InvariantCulture) };
			File.WriteAllText(file, JsonSerializer.Serialize(saved));
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteAll()
		{
			values.Clear();
			if (file != null) File.WriteAllText(file, "{}");
		}
	}

	public enum KeyCode { None, A, N }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum TextAnchor { LowerLeft }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>Input for one frame, set by the host before the frame and cleared after it.</summary>
	public static class Input
	{
		static List<Touch> touches = new List<Touch>();
		static KeyCode key;
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode code) { return key == code && code != KeyCode.None; }

		/// <summary>Host calls: a key press, a finger drag, or the device's tilt for the next frame.</summary>
		public static void PressKey(KeyCode code) { key = code; }
		public static void Drag(float dx) { touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, 0) }); }
		public static void Tilt(float x) { acceleration = new Vector3(x, 0, 0); }

		internal static void Clear()
		{
			touches.Clear();
			key = KeyCode.None;
			acceleration = Vector3.zero;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET, done at once; error is null on success and data is the body.</summary>
	public class WWW
	{
		/// <summary>
		/// The request blocks the caller until it ends, for up to 5 seconds; Unity's WWW runs in
		/// the background and is awaited with yield or isDone.
		/// </summary>
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public string error;
		public string data;

		public WWW(string url)
		{
			try
			{
				HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
				if (response.IsSuccessStatusCode) data = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				else error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Math.Clamp(t, 0f, 1f); return a + (b - a) * t; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public class Material : Object { public Color color; }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public Material material;
		/// <summary>
		/// Both properties are the same material here; in Unity, reading material gives the
		/// renderer its own copy, so changing it leaves other renderers alone.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class MeshRenderer : Renderer { }
	public class Skybox : Behaviour { public Material material; }
	public class Light : Behaviour { public Color color; }
	public class ParticleSystem : Component { }
	public class Rigidbody : Component { public bool isKinematic; }
	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, float> parameters = new Dictionary<string, float>();
		public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
		public bool GetBool(string name) { return GetFloat(name) != 0; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out float v) ? v : 0; }
		/// <summary>
		/// A trigger is stored as 1 and never reset, and unknown names are added silently; Unity
		/// resets a trigger once a transition uses it and warns about undeclared parameters.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = 1; }
	}

	/// <summary>Prints what it plays or stops, so a run can be heard in its output.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { Debug.Log("AudioSource: play " + clip); }
		public void Stop() { Debug.Log("AudioSource: stop " + clip); }
		/// <summary>
		/// Nothing is heard and the volume is ignored: each call only prints, where Unity plays the
		/// clip at that volume.
		/// </summary>
		public void PlayOneShot(AudioClip oneShot, float volume) { Debug.Log("AudioSource: one shot " + oneShot); }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = string.Empty; }
	public class Image : MonoBehaviour { public Sprite sprite; }
	public class Button : MonoBehaviour { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Placeholder: the scripts name this namespace and call nothing in it.</summary>
	internal static class SceneManager { }
}
