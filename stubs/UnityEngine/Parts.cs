// Stand-in for the Unity engine (see Engine.cs): its components, input, PlayerPrefs and value types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		public float length;
		public bool loop;
		public List<(float time, string function, object arg)> events = new List<(float, string, object)>();
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float time, speed = 1;
		public bool enabled;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	// Plays clips in simulated time; an event is sent as a message to the object when play passes it.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public List<AnimationClip> clips = new List<AnimationClip>();
		public bool playAutomatically;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s))
					states[name] = s = new AnimationState { clip = clips.First(c => c.name == name) };
				return s;
			}
		}
		public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }

		public bool Play() { return Play(clip.name); }
		/// <summary>
		/// Always returns true, and an unknown name throws from the indexer, where Unity's Play
		/// returns false.
		/// </summary>
		public bool Play(string name)
		{
			foreach (AnimationState s in states.Values)
				s.enabled = false;
			this[name].enabled = true;
			return true;
		}
		public void Stop()
		{
			foreach (AnimationState s in states.Values) {
				s.enabled = false;
				s.time = 0;
			}
		}
		public void Rewind()
		{
			foreach (AnimationState s in states.Values)
				s.time = 0;
		}

		internal override void Awoken() { if (playAutomatically) Play(); }
		internal override void Copied() { states = new Dictionary<string, AnimationState>(); }
		internal override void Tick()
		{
			foreach (AnimationState s in states.Values.ToArray().Where(s => s.enabled && enabled)) {
				float from = s.time, to = s.time + Time.deltaTime * s.speed;
				bool over = !s.clip.loop && (to >= s.length || to <= 0);
				s.time = s.clip.loop ? to % s.length : Mathf.Clamp(to, 0, s.length);
				foreach (var e in s.clip.events.Where(e => e.time > Math.Min(from, to) && e.time <= Math.Max(from, to)))
					if (e.arg == null)
						SendMessage(e.function);
					else
						SendMessage(e.function, e.arg);
				if (over && s.enabled) {
					s.enabled = false;
					s.time = 0;
				}
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		/// <summary>
		/// Set only by Play and Stop, so it stays true after a clip would end, unlike Unity.
		/// </summary>
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	public enum KeyCode { E, Q, X, LeftShift, LeftControl }

	// The host sets what is held and pressed; what is pressed, and the mouse button, last one frame.
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool mouseDown;
		public static Vector3 acceleration;
		public static List<Touch> touches = new List<Touch>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// Buttons other than 0 always give false here, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
	}

	// Kept in a JSON file, written on each change, so that a save outlives the run.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.json";
		static Dictionary<string, string> values;

		public static string path { get { return file; } set { file = value; values = null; } }
		static Dictionary<string, string> Values
		{
			get { return values ??= File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>(); }
		}

		public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
		public static int GetInt(string key) { return int.TryParse(GetString(key), out int v) ? v : 0; }
		public static void SetString(string key, string value) { Values[key] = value; Save(); }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(Values)); }
	}

	public static class JsonUtility
	{
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static void FromJsonOverwrite(string json, object obj)
		{
			if (json == "")
				return;
			foreach (JsonProperty p in JsonDocument.Parse(json).RootElement.EnumerateObject()) {
				var f = obj.GetType().GetField(p.Name);
				// Only public fields match, by exact name; Unity's JsonUtility also fills private
				// fields marked SerializeField.
				f?.SetValue(obj, p.Value.Deserialize(f.FieldType, options));
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color operator +(Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
		public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
		public static Color operator *(Color x, float f) { return new Color(x.r * f, x.g * f, x.b * f, x.a * f); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		/// <summary>
		/// Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not.
		/// </summary>
		public static float Clamp(float f, float min, float max) { return Math.Clamp(f, min, max); }
		public static float Clamp01(float f) { return Math.Clamp(f, 0, 1); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string t = "";
		public string text { get { return t; } set { t = value ?? ""; } }
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}
