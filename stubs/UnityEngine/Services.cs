// Stand-in for the game engine's services (UnityEngine): time, input, saved preferences, the
// application, resources, JSON, camera, audio, animator, sprites, particles and 2D physics, with
// only the members that src/ and example/ use. Audio and animator keep what was played or set,
// and a played sound prints one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch? touch;
		static bool pressed, released;
		static Vector2 at;
		static float horizontal, vertical;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount { get { return touch == null ? 0 : 1; } }
		public static Touch[] touches { get { return touch == null ? new Touch[0] : new[] { touch.Value }; } }

		/// <summary>
		/// An axis name other than Horizontal or Vertical gives 0 in this stub, unlike Unity, which
		/// throws for an axis that is not set up.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f; }

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		/// <summary>A finger goes down: the touch begins on the next frame.</summary>
		public static void Press(float x, float y) { touch = null; pressed = true; at = new Vector2(x, y); }

		/// <summary>The finger lifts: the touch ends on the next frame, then it is gone.</summary>
		public static void Release(float x, float y) { released = touch != null || pressed; at = new Vector2(x, y); }

		/// <summary>Arrow keys or a stick, held for the next frame.</summary>
		public static void SetAxis(float h, float v) { horizontal = h; vertical = v; }

		/// <summary>A key pressed on the next frame.</summary>
		public static void PressKey(KeyCode key) { keys.Add(key); }

		internal static void NextFrame()
		{
			// Touches in this stub only begin, stay Stationary and end, and at most one finger is
			// reported; no frame gives Moved or Canceled as Unity can.
			if (pressed) { touch = new Touch { position = at, phase = TouchPhase.Began }; pressed = false; }
			else if (released && touch != null) { touch = new Touch { position = at, phase = TouchPhase.Ended }; released = false; }
			else if (touch?.phase == TouchPhase.Ended) touch = null;
			else if (touch != null) touch = new Touch { position = touch.Value.position, phase = TouchPhase.Stationary };
		}

		internal static void EndFrame()
		{
			keys.Clear();
			horizontal = vertical = 0f;
		}

		internal static void Clear()
		{
			touch = null;
			pressed = released = false;
			EndFrame();
		}
	}

	/// <summary>Kept in one JSON file, its path from PLAYERPREFS_PATH (by default playerprefs.json).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.json"; } }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(Path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path))
						: new Dictionary<string, JsonElement>();
				return values;
			}
		}

		internal static void Reload() { values = null; }

		static void Set(string key, object value)
		{
			Values[key] = JsonSerializer.SerializeToElement(value);
			File.WriteAllText(Path, JsonSerializer.Serialize(values));
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteAll()
		{
			Values.Clear();
			File.WriteAllText(Path, "{}");
		}
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, Android }

	public enum SystemLanguage { English, Spanish, French, Portuguese, Italian, Russian, Unknown }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static RuntimePlatform platform
		{
			get
			{
				return RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
					: RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
			}
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				string english = new CultureInfo(CultureInfo.CurrentCulture.TwoLetterISOLanguageName).EnglishName.Split(' ')[0];
				return Enum.TryParse(english, out SystemLanguage l) ? l : SystemLanguage.Unknown;
			}
		}

		public static void Quit()
		{
			Engine.Broadcast("OnApplicationQuit");
			Engine.quitRequested = true;
		}

		/// <summary>
		/// The link is only logged in this stub, unlike Unity, which opens it in the system
		/// browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("open url: " + url); }

		public static void LoadLevel(int index) { Engine.RequestScene(Engine.SceneName(index)); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Reads the Resources folder beside the assembly.</summary>
		public static T Load<T>(string path) where T : Object
		{
			// Only text files load in this stub; any other T, such as Sprite or AudioClip, gives
			// null because the result is always a TextAsset, unlike Unity, which loads assets of
			// any type.
			string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, System.IO.Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class JsonUtility
	{
		/// <summary>
		/// System.Text.Json here writes public fields and public properties, including public
		/// fields marked NonSerialized, and skips private fields marked SerializeField, unlike
		/// Unity's JsonUtility, which writes only serializable fields, public or marked
		/// SerializeField, and no properties.
		/// </summary>
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect = 0.5625f;

		/// <summary>
		/// This stub takes the Camera on the first active object tagged MainCamera without checking
		/// that the camera is enabled, unlike Unity, which returns only an enabled one.
		/// </summary>
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		public bool playOnAwake = true;
		[NonSerialized] public bool isPlaying;
		/// <summary>Names of the clips played, oldest first.</summary>
		[NonSerialized] public List<string> played = new List<string>();

		internal override void OnWake()
		{
			if (playOnAwake && clip != null) Play();
		}

		public void Play()
		{
			// Nothing is heard in this stub, and isPlaying stays true until Stop even for a clip
			// that does not loop, unlike Unity, where it turns false when the clip ends.
			isPlaying = true;
			Sound(clip);
		}

		public void Stop() { isPlaying = false; }

		/// <summary>
		/// The volume scale is ignored in this stub, unlike Unity, which multiplies the source
		/// volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { Sound(clip); }

		void Sound(AudioClip c)
		{
			string n = c?.name ?? "(none)";
			played.Add(n);
			Debug.Log("sound: " + n + (loop ? " (loop)" : "") + (volume * AudioListener.volume == 0f ? " (muted)" : ""));
		}
	}

	public class Animator : Behaviour
	{
		[NonSerialized] public string state;
		[NonSerialized] public string trigger;
		[NonSerialized] public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName) { state = stateName; }

		public void SetBool(string name, bool value) { bools[name] = value; }

		public void SetTrigger(string name) { trigger = name; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		[NonSerialized] double started;

		internal override void OnWake() { started = Engine.now; }

		public bool isPlaying { get { return Engine.now - started < duration; } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal Vector2 Half { get { return new Vector2(size.x * transform.localScale.x, size.y * transform.localScale.y) * 0.5f; } }

		internal bool Overlaps(BoxCollider2D o)
		{
			Vector2 d = (Vector2)transform.position - (Vector2)o.transform.position;
			return Math.Abs(d.x) < Half.x + o.Half.x && Math.Abs(d.y) < Half.y + o.Half.y;
		}
	}

	public class Rigidbody2D : Component
	{
		public void MovePosition(Vector2 position) { transform.position = new Vector3(position.x, position.y, transform.position.z); }
	}

	public struct RaycastHit2D
	{
		public Transform transform;
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>The first enabled collider on the mask that the segment crosses.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D();
			float bestT = float.MaxValue;
			Vector2 d = end - start;
			foreach (BoxCollider2D c in Engine.Colliders().Where(c => ((1 << c.gameObject.layer) & layerMask) != 0))
			{
				Vector2 min = (Vector2)c.transform.position - c.Half, max = (Vector2)c.transform.position + c.Half;
				float t0 = 0f, t1 = 1f;
				if (Clip(start.x, d.x, min.x, max.x, ref t0, ref t1) && Clip(start.y, d.y, min.y, max.y, ref t0, ref t1) && t0 < bestT)
				{
					bestT = t0;
					best = new RaycastHit2D { transform = c.transform, collider = c };
				}
			}
			return best;
		}

		static bool Clip(float s, float d, float min, float max, ref float t0, ref float t1)
		{
			if (Math.Abs(d) < 1e-9f) return s > min && s < max;
			float a = (min - s) / d, b = (max - s) / d;
			t0 = Math.Max(t0, Math.Min(a, b));
			t1 = Math.Min(t1, Math.Max(a, b));
			return t0 < t1;
		}
	}

	/// <summary>Only compiles: the Android branches are not taken on this platform.</summary>
	public class AndroidJavaObject
	{
		public T Call<T>(string methodName, params object[] args) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) { return default(T); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
	}
}
