// Stand-in for the Unity engine's services: time, logging, input, screen and camera, scenes, Resources,
// PlayerPrefs (in the file named by PLAYERPREFS), JSON, and the plain renderer, animator, audio and UI parts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static partial class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		// Frame time that timeScale doesn't stretch; the host's frames are the clock.
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static partial class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0) { }
	}

	public static partial class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public static partial class Input
	{
		internal static bool down, up, held;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 is known here: any other button reads as never pressed, where Unity
		/// reports the right and middle buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
	}

	public static partial class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280 by 720, where Unity gives the real window's size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public partial class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			// Every camera is treated as an unrotated orthographic one, whatever orthographic
			// holds; Unity projects perspective and rotated cameras differently.
			Vector3 at = transform.position;
			return new Vector3(at.x + (p.x / Screen.width * 2 - 1) * orthographicSize * Screen.width / Screen.height,
				at.y + (p.y / Screen.height * 2 - 1) * orthographicSize, at.z + p.z);
		}
	}

	public static partial class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(string name) { Engine.sceneToLoad = name; }
		public static void LoadLevel(int index) { Engine.sceneToLoad = Engine.scenes[index].Key; }
	}

	public static partial class Resources
	{
		// A path the host registered gives its prefab; any other gives a blank placeholder (missing art).
		public static Object Load(string path)
		{
			// Unity gives null for a path it cannot find; here the placeholder is made and kept,
			// so later loads of that path give the same object.
			if (!Engine.resources.TryGetValue(path, out Object found))
				Engine.resources[path] = found = Engine.Asset(() => new GameObject(path));
			return found;
		}
	}

	public static partial class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath
		{
			get { string path = Environment.GetEnvironmentVariable("PLAYERPREFS"); return string.IsNullOrEmpty(path) ? "PlayerPrefs.txt" : path; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
							if (line.IndexOf('=') > 0)
								values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			// Ints and strings share one table, so a key set by SetString to "5" reads back as 5
			// from GetInt, where Unity keeps the types apart and gives the default.
			return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static partial class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
	}

	public partial class Renderer : Component
	{
		public bool enabled = true;
	}

	public partial class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
	}

	public partial class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public partial class Sprite : Object
	{
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, name = texture.name }; }
	}

	public partial class TextMesh : Component
	{
		public string text = "";
	}

	public partial class RuntimeAnimatorController : Object { }

	// Plays no animation; it keeps the controller and the parameters the scripts set.
	public partial class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public partial class AudioClip : Object { }

	// No sound device here: the source keeps its clip and volume and plays nothing.
	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public partial class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
		internal UnityEvent Copy() { UnityEvent copy = (UnityEvent)MemberwiseClone(); copy.listeners = listeners.ToList(); return copy; }
	}
}

namespace UnityEngine.UI
{
	public partial class Text : Behaviour
	{
		public string text = "";
	}

	public partial class Image : Behaviour
	{
		public Sprite sprite;
	}

	public partial class Button : Behaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public class ButtonClickedEvent : Events.UnityEvent { }
	}
}

namespace UnityEngine.SceneManagement
{
	public partial struct Scene
	{
		public string name;
	}

	public static partial class SceneManager
	{
		/// <summary>
		/// Returns nothing, unlike Unity's, which returns an AsyncOperation to follow the load.
		/// </summary>
		public static void LoadSceneAsync(string sceneName) { Application.LoadLevel(sceneName); }
		public static Scene GetActiveScene() { return new Scene { name = Application.loadedLevelName }; }
	}
}
