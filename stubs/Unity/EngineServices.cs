// Stand-in for the engine's services (Unity): time, input, screen, camera and rays, box colliders,
// animator states with clip events, the sound device (prints what it plays), resources from the
// Resources/ folder, PlayerPrefs in a file, WWW over real HTTP, scene loading, logging, and the
// sign-in plug-in's Java bridge (prints its calls). Written from the calls in src/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup;
		public static float timeScale = 1;
		internal static void Reset() { time = deltaTime = realtimeSinceStartup = 0; timeScale = 1; }
		internal static void Advance()
		{
			deltaTime = Engine.FrameTime * timeScale;
			time += deltaTime;
			realtimeSinceStartup += Engine.FrameTime;
		}
	}

	public enum KeyCode { None, Escape, Space, Return }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, held, up;
		internal static KeyCode keyUp;
		internal static void Reset() { mousePosition = Vector3.zero; down = held = up = false; keyUp = KeyCode.None; }
		/// <summary>
		/// Only button 0 is ever reported here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 2048 by 1536 in this stub, while Unity gives the size of the
		/// actual window or display.
		/// </summary>
		public static int width { get { return 2048; } }
		public static int height { get { return 1536; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public float distance;
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// This defaults to 7.68 here, whereas a new Unity camera uses 5.
		/// </summary>
		public float orthographicSize = 7.68f;
		/// <summary>
		/// Returns the camera on the first active object that has one, with no tag check, unlike
		/// Unity, which looks for an enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (!go.destroyed && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }
		float PixelsPerUnit { get { return Screen.height / 2f / orthographicSize; } }
		/// <summary>
		/// Treats the camera as orthographic and unrotated and always aims the ray along +z, unlike
		/// Unity, which uses the camera's real projection and orientation.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z), Vector3.forward);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) * PixelsPerUnit + Screen.width / 2f, (w.y - c.y) * PixelsPerUnit + Screen.height / 2f, w.z - c.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public virtual bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { hit = new RaycastHit(); return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// A slab test against the box, turned with neither the object nor its parents (2D props).
		public override bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] mid = { c.x, c.y, c.z }, half = { Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2 };
			float near = 0, far = maxDistance;
			for (int i = 0; i < 3; i++)
			{
				float lo = mid[i] - half[i], hi = mid[i] + half[i];
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo || o[i] > hi) return false; continue; }
				float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			hit.distance = near;
			hit.point = ray.origin + ray.direction * near;
			hit.collider = this;
			return true;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, float maxDistance) { RaycastHit hit; return Raycast(ray, out hit, maxDistance); }
		public static bool Raycast(Ray ray, out RaycastHit nearest, float maxDistance)
		{
			nearest = new RaycastHit();
			bool any = false;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					Collider col = c as Collider;
					RaycastHit hit;
					if (col == null || !col.enabled || !col.Raycast(ray, out hit, maxDistance)) continue;
					if (!any || hit.distance < nearest.distance) nearest = hit;
					any = true;
				}
			}
			return any;
		}
	}

	// One animator state as the data lists it: its clip's length, whether it loops, and its clip events.
	[Serializable]
	public class AnimatorState
	{
		public string name;
		public float length = 1;
		public bool loop;
		public AnimatorClipEvent[] events;
	}

	[Serializable]
	public class AnimatorClipEvent
	{
		public float time;
		public string function;
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime;
		public float length;
		/// <summary>
		/// Compares against the state's name, unlike Unity, where IsTag checks the tag set on the
		/// state.
		/// </summary>
		public bool IsTag(string tag) { return state == tag; }
		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour, IScreenShow
	{
		public AnimatorState[] states;
		public float speed = 1;
		AnimatorState current;
		float timeInState;
		bool playing;

		AnimatorState Lookup(string name)
		{
			if (states != null) foreach (AnimatorState s in states) if (s.name == name) return s;
			// An unknown name yields an empty one-second state here, while Unity logs that the
			// state could not be found.
			return new AnimatorState { name = name };
		}

		void Awake() { if (!playing && states != null && states.Length > 0) Play(states[0].name); }

		public void Play(string stateName) { Play(stateName, 0); }
		public void Play(string stateName, int layer)
		{
			current = Lookup(stateName);
			timeInState = 0;
			playing = true;
			FireEvents(-1, 0);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			if (current == null) return new AnimatorStateInfo { state = "", length = 1 };
			return new AnimatorStateInfo { state = current.name, length = current.length, normalizedTime = timeInState / current.length };
		}

		internal void Advance()
		{
			if (current == null) return;
			float before = timeInState;
			timeInState += Time.deltaTime * speed;
			FireEvents(before, timeInState);
		}

		// Sends each clip event whose time lies in (from, to], once a cycle for a looping state.
		void FireEvents(float from, float to)
		{
			AnimatorState state = current;
			if (state.events == null || to <= from) return;
			float length = state.length <= 0 ? 1 : state.length;
			int lastCycle = state.loop ? (int)Math.Floor(to / length) : 0;
			for (int cycle = state.loop ? Math.Max(0, (int)Math.Floor(from / length)) : 0; cycle <= lastCycle; cycle++)
				foreach (AnimatorClipEvent e in state.events)
				{
					float at = cycle * length + e.time;
					if (at > from + 1e-5f && at <= to + 1e-5f && current == state) gameObject.SendMessage(e.function, null, SendMessageOptions.DontRequireReceiver);
				}
		}

		public string ScreenText { get { return current == null ? null : "anim " + current.name; } }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		/// <summary>
		/// Only sets the flag, while Unity's Animation.Play starts the default clip and returns
		/// false when there is none.
		/// </summary>
		public bool Play() { isPlaying = true; return true; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, panLevel = 1;
		public bool loop, mute, isPlaying;
		public AudioRolloffMode rolloffMode;
		public void Play()
		{
			isPlaying = true;
			Engine.Print("audio: " + (clip == null ? "(none)" : clip.name));
		}
		public void Stop() { isPlaying = false; }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Looks only for a file under Resources/Shaders, unlike Unity, which finds any shader
		/// included in the build by its name.
		/// </summary>
		public static Shader Find(string name) { return Resources.Load("Shaders/" + name, typeof(Shader)) as Shader; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Material(Shader shader) { this.shader = shader; }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		public static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			Object found;
			if (!cache.TryGetValue(path, out found))
			{
				found = LoadFile(path);
				if (found != null) cache[path] = found;
			}
			return found != null && type.IsInstanceOfType(found) ? found : null;
		}

		static Object LoadFile(string path)
		{
			string file = Path.Combine(Folder, path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".json")) return SceneLoader.LoadPrefab(file + ".json");
			if (File.Exists(file + ".txt")) return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
			if (File.Exists(file + ".shader")) return new Shader { name = name };
			if (File.Exists(file + ".wav"))
			{
				byte[] b = File.ReadAllBytes(file + ".wav");
				int channels = BitConverter.ToInt16(b, 22), rate = BitConverter.ToInt32(b, 24), bits = BitConverter.ToInt16(b, 34);
				int data = BitConverter.ToInt32(b, 40);
				return new AudioClip { name = name, length = data / (float)(rate * channels * bits / 8) };
			}
			if (File.Exists(file + ".png"))
			{
				byte[] b = File.ReadAllBytes(file + ".png");
				return new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) { name = name };
			}
			return null;
		}
		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		internal static void Reload() { values = null; }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath) return values;
				loadedFrom = FilePath;
				values = new Dictionary<string, string>();
				if (File.Exists(loadedFrom))
					foreach (string line in File.ReadAllLines(loadedFrom, Encoding.UTF8))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
					}
				return values;
			}
		}
		/// <summary>
		/// Writes the whole file on every set, whereas Unity keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		static void Set(string key, string value)
		{
			Values[key] = value;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in values) sb.Append(kv.Key).Append('\t').Append(kv.Value.Replace("\n", "\\n")).Append('\n');
			File.WriteAllText(loadedFrom, sb.ToString(), new UTF8Encoding(false));
		}
		static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return int.TryParse(Get(key), out v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
		public static float GetFloat(string key) { float v; return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
	}

	public class WWWForm
	{
		internal StringBuilder body = new StringBuilder();
		public void AddField(string fieldName, string value)
		{
			if (body.Length > 0) body.Append('&');
			body.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}
		public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }
	}

	// A real HTTP request, done before the constructor returns. The setting WWW_HOST sends it to that host.
	public class WWW : YieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
		public string url, text = "", error;
		public bool isDone = true;

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, new StringContent(form.body.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded")) { }
		public WWW(string url, byte[] postData) : this(url, new ByteArrayContent(postData)) { }

		WWW(string url, HttpContent content)
		{
			this.url = url;
			try
			{
				UriBuilder target = new UriBuilder(url);
				string host = Environment.GetEnvironmentVariable("WWW_HOST");
				if (!string.IsNullOrEmpty(host))
				{
					string[] parts = host.Split(':');
					target.Host = parts[0];
					target.Port = parts.Length > 1 ? int.Parse(parts[1]) : 80;
				}
				HttpResponseMessage response = content == null ? client.GetAsync(target.Uri).Result : client.PostAsync(target.Uri, content).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
		}

		public static string EscapeURL(string s) { return System.Web.HttpUtility.UrlEncode(s, Encoding.UTF8); }
		public static string UnEscapeURL(string s) { return System.Web.HttpUtility.UrlDecode(s, Encoding.UTF8); }
		public void Dispose() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool isDone;
		public bool allowSceneActivation = true;
		public float progress { get { return isDone ? 1f : 0.9f; } }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.pendingAsync = new AsyncOperation { scene = name };
			return Engine.pendingAsync;
		}
		public static void Quit() { Engine.Print("application: quit"); Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
		public static void LogError(object message) { Engine.Print("error: " + message); }
		public static void LogWarning(object message) { Engine.Print("warning: " + message); }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Hashes the machine id, or the machine name when it is absent, with SHA-1, in place of
		/// Unity's per-platform device identifier.
		/// </summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
				byte[] hash = System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(id));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}

	// The sign-in plug-in's Java bridge: each call is printed and does nothing else.
	public class AndroidJavaObject
	{
		protected string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) { Engine.Print("android: " + className + "." + methodName); }
		/// <summary>
		/// Gives null for any type other than AndroidJavaObject, where the real bridge reads the
		/// Java field.
		/// </summary>
		public T GetStatic<T>(string fieldName) where T : class
		{
			Engine.Print("android: " + className + "." + fieldName);
			return typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(className + "." + fieldName) as T : null;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Packs the textures in rows (tallest first) with the padding between them, growing the atlas
		// up to maxSize as needed; returns each texture's place as a rect in 0..1 of the atlas.
		public Rect[] PackTextures(Texture2D[] textures, int padding, int maxSize)
		{
			// Only the layout is computed: no pixels are copied and nothing is scaled down, unlike
			// Unity, which shrinks the textures when they don't fit maxSize.
			int[] order = new int[textures.Length];
			for (int i = 0; i < order.Length; i++) order[i] = i;
			System.Array.Sort(order, (a, b) => textures[b].height.CompareTo(textures[a].height));
			int[] px = new int[textures.Length], py = new int[textures.Length];
			int x = 0, y = 0, rowHeight = 0, usedWidth = 0;
			foreach (int i in order)
			{
				if (x > 0 && x + textures[i].width > maxSize) { x = 0; y += rowHeight + padding; rowHeight = 0; }
				px[i] = x; py[i] = y;
				x += textures[i].width + padding;
				rowHeight = System.Math.Max(rowHeight, textures[i].height);
				usedWidth = System.Math.Max(usedWidth, x - padding);
			}
			width = System.Math.Min(maxSize, System.Math.Max(width, usedWidth));
			height = System.Math.Min(maxSize, System.Math.Max(height, y + rowHeight));
			Rect[] rects = new Rect[textures.Length];
			for (int i = 0; i < rects.Length; i++)
				rects[i] = new Rect(px[i] / (float)width, py[i] / (float)height, textures[i].width / (float)width, textures[i].height / (float)height);
			return rects;
		}
	}
}
