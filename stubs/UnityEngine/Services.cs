// A stand-in of the game engine, not the engine: time, screen, input fed by the host, the application
// and its scenes, the log, PlayerPrefs in a text file, the Resources folder and WWW over HTTP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.frameTime; } }
		public static float fixedDeltaTime { get { return Engine.frameTime; } }
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 540; } }
	}

	/// <summary>Mouse and keys as the host sets them before a frame; Down and Up hold for that frame only.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held, down, up;
		static readonly HashSet<string> keys = new HashSet<string>(), keysDown = new HashSet<string>();

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }

		/// <summary>The host's mouse: a point in GUI coordinates (y down), pressed or not.</summary>
		public static void SetMouse(float x, float guiY, bool pressed)
		{
			mousePosition = new Vector3(x, Screen.height - guiY, 0);
			if (pressed && !held) down = true;
			if (!pressed && held) up = true;
			held = pressed;
		}

		public static void SetKey(string name, bool pressed)
		{
			if (pressed && keys.Add(name)) keysDown.Add(name);
			if (!pressed) keys.Remove(name);
		}

		internal static void EndFrame() { down = up = false; keysDown.Clear(); }
		internal static void Clear() { EndFrame(); held = false; keys.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel;
		public static int targetFrameRate;
		/// <summary>The build's scene list, set by the host: LoadLevel(int) loads levels[index].</summary>
		public static string[] levels = new string[0];
		public static bool quitting;

		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void LoadLevel(int index)
		{
			LoadLevel(index >= 0 && index < levels.Length && levels[index] != null ? levels[index] : index.ToString());
		}
		public static void Quit() { Engine.log("quit"); quitting = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>Saved values, read from and written to a plain text file that the host names: a line a key, "key TAB type TAB value".</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Load(string file)
		{
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (var line in File.ReadAllLines(file))
			{
				var parts = line.Split('\t');
				if (parts.Length < 3 || line.StartsWith("#")) continue;
				var text = string.Join("\t", parts.Skip(2));
				if (parts[1] == "int") values[parts[0]] = int.Parse(text, CultureInfo.InvariantCulture);
				else if (parts[1] == "float") values[parts[0]] = float.Parse(text, CultureInfo.InvariantCulture);
				else values[parts[0]] = text;
			}
		}

		public static void Save(string file)
		{
			File.WriteAllLines(file, values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p =>
				p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static IEnumerable<string> Lines()
		{
			return values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
		}
	}

	/// <summary>Assets from the game's Resources/ folder: a blank asset named after the file, null where none stands.</summary>
	public static class Resources
	{
		/// <summary>The Resources folder; by default the nearest one above the working folder.</summary>
		public static string root;

		static string Root()
		{
			if (root != null) return root;
			for (var dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
				if (Directory.Exists(Path.Combine(dir.FullName, "Resources"))) return root = Path.Combine(dir.FullName, "Resources");
			return root = "Resources";
		}

		static string[] Files(string folder)
		{
			var dir = Path.Combine(Root(), folder);
			return Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
		}

		static string Find(string path)
		{
			var folder = Path.GetDirectoryName(path) ?? "";
			return Files(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
		}

		static Object Make(Type type, string file)
		{
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}

		public static Object Load(string path)
		{
			var file = Find(path);
			if (file == null) return null;
			var ext = Path.GetExtension(file).ToLowerInvariant();
			return Make(ext == ".wav" || ext == ".ogg" || ext == ".mp3" ? typeof(AudioClip) : typeof(Texture2D), file);
		}

		public static T Load<T>(string path) where T : Object, new()
		{
			var file = Find(path);
			return file == null ? null : (T)Make(typeof(T), file);
		}

		/// <summary>Every asset of the folder, in the order of the names' numbers (then the names).</summary>
		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			return Files(path).OrderBy(f => int.TryParse(Path.GetFileNameWithoutExtension(f), out int n) ? n : int.MaxValue)
				.ThenBy(f => f, StringComparer.Ordinal).Select(f => (T)Make(typeof(T), f)).ToArray();
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A real HTTP GET, started at once; a coroutine that yields it waits until it is done.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;
		public string url;

		public WWW(string url)
		{
			this.url = url;
			request = Task.Run(async () =>
			{
				using var response = await client.GetAsync(url);
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsStringAsync();
			});
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
		public string error { get { return request.IsFaulted ? request.Exception.GetBaseException().Message : null; } }
	}
}
