// Stand-in for Unity's engine (not Unity itself): time, settings, saved values, the log and the
// Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum SystemLanguage { English, Russian, German, French, Italian, Spanish }

	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>
		/// The language stays English unless a host sets this field, unlike Unity, where it is
		/// read-only and reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static RuntimePlatform platform = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
			: RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "UnityPersistentData");

		/// <summary>
		/// Loads the scene at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Host.sceneToLoad = name;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static int GetInt(string key, int defaultValue = 0) { return values.ContainsKey(key) ? (int)values[key] : defaultValue; }

		public static string GetString(string key, string defaultValue = "") { return values.ContainsKey(key) ? (string)values[key] : defaultValue; }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void SetString(string key, string value) { values[key] = value; }

		/// <summary>
		/// Save does nothing here, and the values live only in this process's memory, so they are
		/// lost when the program ends, unlike Unity, which writes them to persistent storage.
		/// </summary>
		public static void Save() { }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }

		public static int GetQualityLevel() { return level; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }

		public static float Sin(float f) { return (float)Math.Sin(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float value { get { return (float)random.NextDouble(); } }

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>
	/// Reads the Resources folder beside the game's assembly: .json and .txt files as TextAssets,
	/// sound files as AudioClips, .prefab files as prefabs whose lines are their components' full
	/// type names. Each asset is read once.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object
		{
			Object asset;
			if (!cache.TryGetValue(path, out asset))
			{
				var folder = Path.GetDirectoryName(Path.Combine(root, path));
				var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
				asset = cache[path] = file == null ? null : Read(file);
			}
			return asset as T;
		}

		static Object Read(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file))
			{
				case ".json":
				case ".txt":
					return new TextAsset(File.ReadAllText(file)) { name = name };
				case ".wav":
				case ".ogg":
				case ".mp3":
					return new AudioClip { name = name };
				case ".prefab":
					return Host.Prefab(name, File.ReadAllLines(file).Where(l => l.Trim() != "").Select(FindType).ToArray());
			}
			return null;
		}

		static Type FindType(string fullName)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName.Trim())).First(t => t != null);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}
