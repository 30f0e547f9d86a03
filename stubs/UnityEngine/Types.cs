// Stand-in for Unity's engine (not Unity itself): values, assets and the components that keep what
// the game gives them, so that it can be read back; nothing is rendered or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format("({0}, {1}, {2})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds
	{
		public Vector3 min;
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect textureRect { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Bounds bounds { get; private set; }

		/// <summary>
		/// The part rect of the texture; pivot is in rect units from 0 to 1, as in Unity.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			var min = new Vector3(-pivot.x * rect.width / pixelsPerUnit, -pivot.y * rect.height / pixelsPerUnit, 0);
			return new Sprite { texture = texture, textureRect = rect, pixelsPerUnit = pixelsPerUnit, bounds = new Bounds { min = min } };
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// The clips given to PlayOneShot, in order.
		/// </summary>
		public readonly List<AudioClip> playedOnce = new List<AudioClip>();

		/// <summary>
		/// isPlaying stays true until Stop; in Unity it turns false when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		/// <summary>
		/// volumeScale is dropped and nothing sounds; the clip is only recorded.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { playedOnce.Add(clip); }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		public readonly List<string> triggers = new List<string>();

		/// <summary>
		/// Triggers pile up and are never consumed, while Unity resets a trigger once a transition
		/// uses it.
		/// </summary>
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class Camera : Behaviour
	{
	}

	public class Collider : Component
	{
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
