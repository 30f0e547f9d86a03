// Stand-in for Unity's engine (not Unity itself): the player loop and scene loading, driven by the
// host program (the example or a test) in place of Unity's player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// What each scene holds: a builder that creates its objects and sets their inspector values.
		/// </summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string sceneToLoad;
		static List<Behaviour> pending;

		/// <summary>
		/// A GameObject outside the scene, as a prefab asset is: Instantiate clones it into the scene.
		/// </summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			return new GameObject(name, false, components);
		}

		/// <summary>
		/// Runs the builder, then wakes what it created, as Unity does after reading a scene.
		/// </summary>
		public static void Build(Action builder)
		{
			pending = new List<Behaviour>();
			builder();
			var built = pending;
			pending = null;
			foreach (var b in built) Activate(b);
		}

		public static void LoadScene(string sceneName)
		{
			Action builder;
			if (!Scenes.TryGetValue(sceneName, out builder))
			{
				Debug.Log("Scene '" + sceneName + "' couldn't be loaded: it is not registered.");
				return;
			}
			Debug.Log("Loading scene " + sceneName);
			foreach (var go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) go.DestroyTree();
			Time.timeSinceLevelLoad = 0;
			Build(builder);
		}

		/// <summary>
		/// One frame: Start where it has not run yet, Update, then a scene load asked for meanwhile.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / FrameRate;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var b in Running())
			{
				if (b.started || !IsRunning(b)) continue;
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in Running()) if (b.started && IsRunning(b)) Call(b, "Update");
			if (sceneToLoad != null)
			{
				var sceneName = sceneToLoad;
				sceneToLoad = null;
				LoadScene(sceneName);
			}
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		/// <summary>
		/// Runs frames until that many seconds have gone by at the frame rate in force.
		/// </summary>
		public static void Run(float seconds)
		{
			for (float elapsed = 0; elapsed < seconds; elapsed += 1f / FrameRate) Frame();
		}

		static int FrameRate
		{
			get { return Application.targetFrameRate > 0 ? Application.targetFrameRate : 60; }
		}

		/// <summary>
		/// Empties the scene, the settings and the clock, for the next test.
		/// </summary>
		public static void Reset()
		{
			foreach (var go in objects.ToList()) go.DestroyTree();
			sceneToLoad = null;
			PlayerPrefs.DeleteAll();
			Resources.cache.Clear();
			Time.timeScale = 1;
			Time.timeSinceLevelLoad = Time.deltaTime = 0;
			Application.targetFrameRate = -1;
			Application.systemLanguage = SystemLanguage.English;
		}

		static List<Behaviour> Running()
		{
			return objects.ToList().SelectMany(g => g.components.OfType<Behaviour>().ToList()).Where(IsRunning).ToList();
		}

		static bool IsRunning(Behaviour b)
		{
			return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void Activate(Component c)
		{
			var b = c as Behaviour;
			if (b == null || b.destroyed || !b.gameObject.inScene) return;
			if (pending != null)
			{
				if (!pending.Contains(b)) pending.Add(b);
				return;
			}
			if (!b.gameObject.activeInHierarchy) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && !b.destroyed) Call(b, "OnEnable");
		}

		/// <summary>
		/// Calls a script's method by name, public or private, as Unity's messages do; what it
		/// throws is logged, and the frame goes on.
		/// </summary>
		internal static void Call(Component c, string methodName, params object[] args)
		{
			var method = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method == null) return;
			try
			{
				method.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}
}
