// Stand-in for the Unity engine (UnityEngine.dll): the built-in components, assets and the UI
// raycaster that the scripts use. Nothing is drawn or heard: a sound played or stopped is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public int sortingOrder;
		public bool enabled { get { return on; } set { on = value; } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}

	public sealed class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}

	/// <summary>
	/// An axis-aligned box: position, size times scale. Rotation is not taken into account.
	/// </summary>
	public class Collider2D : Behaviour
	{
		internal virtual Vector2 Size { get { return new Vector2 (1, 1); } }

		internal Vector2 Half
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector2 (Math.Abs (Size.x * s.x) / 2, Math.Abs (Size.y * s.y) / 2);
			}
		}

		public bool OverlapPoint (Vector2 point)
		{
			Vector3 c = transform.position;
			return on && Math.Abs (point.x - c.x) <= Half.x && Math.Abs (point.y - c.y) <= Half.y;
		}

		internal bool Touches (Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs (a.x - b.x) < Half.x + other.Half.x && Math.Abs (a.y - b.y) < Half.y + other.Half.y;
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);
		internal override Vector2 Size { get { return size; } }
	}

	public sealed class Animator : Behaviour
	{
		public float speed = 1;
		readonly Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) { integers[name] = value; }

		public int GetInteger (string name)
		{
			int value;
			integers.TryGetValue (name, out value);
			return value;
		}
	}

	public sealed class AudioClip : Object
	{
		public float length = 1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float delay, elapsed;
		public bool isPlaying { get; private set; }

		public void Play () { PlayDelayed (0); }

		public void PlayDelayed (float delay)
		{
			this.delay = delay;
			if (!Host.sounds.Contains (this))
				Host.sounds.Add (this);
			if (delay <= 0)
				Begin ();
		}

		void Begin ()
		{
			delay = 0;
			elapsed = 0;
			isPlaying = !ReferenceEquals (clip, null);
			Host.Print ("[sound] play " + (isPlaying ? clip.name : "nothing") + " on " + name);
		}

		public void Stop ()
		{
			delay = 0;
			isPlaying = false;
			Host.sounds.Remove (this);
			Host.Print ("[sound] stop " + name);
		}

		// Sound runs in real time, so a step is unscaled.
		internal void Advance (float step)
		{
			if (delay > 0)
			{
				delay -= step;
				if (delay <= 0)
					Begin ();
			}
			else if (!isPlaying || !loop && (elapsed += step) >= clip.length)
			{
				isPlaying = false;
				Host.sounds.Remove (this);
			}
		}
	}

	/// <summary>
	/// An orthographic camera over a screen of Host.screenWidth by Host.screenHeight pixels.
	/// </summary>
	public sealed class Camera : Behaviour
	{
		public float aspect = Host.screenWidth / Host.screenHeight;
		public float orthographicSize = 5;

		public static Camera main { get { return (Camera)Host.Components (typeof (Camera)).Find (c => c.on); } }

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x / Host.screenWidth - 0.5f) * 2 * orthographicSize * aspect,
				c.y + (p.y / Host.screenHeight - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3 (((w.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Host.screenWidth,
				((w.y - c.y) / (2 * orthographicSize) + 0.5f) * Host.screenHeight, w.z - c.z);
		}
	}
}

namespace UnityEngine.UI
{
	public sealed class GraphicRaycaster : Behaviour
	{
		public enum BlockingObjects { None, TwoD, ThreeD, All }
		public BlockingObjects blockingObjects;
	}
}
