// Stand-in for Unity's engine (not Unity itself): objects, components and their lifecycle, run by Host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		public string name;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other) { return this == other as Object; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		/// <summary>
		/// Destroys at once, while Unity's Destroy waits until the end of the current frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			var go = o as GameObject;
			if (go != null) go.DestroyTree();
			else if (o is Component) ((Component)o).DestroyComponent();
		}

		public static void DontDestroyOnLoad(Object o)
		{
			var go = o as GameObject ?? ((Component)o).gameObject;
			go.keptOnLoad = true;
		}

		/// <summary>
		/// Clones the object's GameObject with its children and components; references inside the
		/// clone point at the clone's own parts.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = source.CloneTree(null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			foreach (var c in copy.AllComponents()) Host.Activate(c);
			return (T)map[original];
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			// Copies every instance field without NonSerialized, private ones included, whereas
			// Unity's Instantiate copies only serialized fields.
			for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					var value = f.GetValue(from);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped)) value = mapped;
					f.SetValue(to, value);
				}
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool inScene, keptOnLoad;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components) : this(name, true, components) { }

		internal GameObject(string name, bool inScene, Type[] componentTypes)
		{
			this.name = name;
			this.inScene = inScene;
			activeSelf = true;
			var transformType = componentTypes.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
			transform = (Transform)Attach(transformType);
			foreach (var t in componentTypes) if (t != transformType) AddComponent(t);
			if (inScene) Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = Attach(type);
			Host.Activate(c);
			return c;
		}

		Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Includes components on inactive objects, unlike Unity, whose default skips them;
		/// GetComponentsInChildren below does the same.
		/// </summary>
		public T GetComponentInChildren<T>() { return AllComponents().OfType<T>().FirstOrDefault(); }

		public bool CompareTag(string tag) { return this.tag == tag; }

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (value && activeInHierarchy)
				foreach (var c in AllComponents()) Host.Activate(c);
		}

		/// <summary>
		/// Calls the method of that name, with the argument when one is given, on every script of
		/// this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToList())
				Host.Call(c, methodName, value == null ? new object[0] : new[] { value });
		}

		public static GameObject Find(string name)
		{
			bool rootOnly = name.StartsWith("/");
			return Host.objects.FirstOrDefault(g => g.name == name.TrimStart('/') && g.activeInHierarchy && (!rootOnly || g.transform.parent == null));
		}

		internal IEnumerable<Component> AllComponents()
		{
			return components.Concat(transform.children.SelectMany(t => t.gameObject.AllComponents())).ToList();
		}

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name, true, new[] { transform.GetType() }) { tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (var c in components.Skip(1)) map[c] = copy.Attach(c.GetType());
			copy.transform.parent = parent;
			foreach (var child in transform.children) child.gameObject.CloneTree(copy.transform, map);
			return copy;
		}

		internal void DestroyTree()
		{
			if (destroyed) return;
			foreach (var child in transform.children.ToList()) child.gameObject.DestroyTree();
			foreach (var c in components.ToList()) c.DestroyComponent();
			transform.parent = null;
			destroyed = true;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		public T[] GetComponentsInChildren<T>() { return gameObject.AllComponents().OfType<T>().ToArray(); }

		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }

		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal void DestroyComponent()
		{
			if (destroyed) return;
			var b = this as Behaviour;
			if (b != null && b.awoken) Host.Call(b, "OnDestroy");
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool awoken, started;
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				// Setting it to false calls no OnDisable here, unlike Unity.
				if (value && awoken && gameObject.activeInHierarchy) Host.Call(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			// Keeps the local position, so the world position moves with the new parent; Unity's
			// parent setter keeps the world position instead.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>
		/// The world position: the parents' positions added up (rotation and scale left out).
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}
}
