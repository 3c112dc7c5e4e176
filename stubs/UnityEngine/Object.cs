// Stand-in for the Unity engine (UnityEngine.dll), written from this project's scripts: the object
// model. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) { return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static Object Instantiate (Object original)
		{
			return Host.Woken (Host.Copy ((GameObject)original));
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Host.Copy ((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return Host.Woken (copy);
		}

		public static void Destroy (Object obj) { Host.destroyQueue.Add (obj); }

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject g = target as GameObject;
			(ReferenceEquals (g, null) ? ((Component)target).gameObject : g).kept = true;
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			List<Component> found = Host.Components (type);
			Object[] result = (Object[])Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result[i] = found[i];
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool selfActive = true, kept;
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && (ReferenceEquals (transform.parentTransform, null) || transform.parentTransform.gameObject.activeInHierarchy); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			selfActive = value;
			if (!was && activeInHierarchy)
				Host.Wake (this, true);
		}

		public static GameObject Find (string name)
		{
			return Host.objects.Find (g => g.name == name && g.activeInHierarchy);
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }
		public Component GetComponent (Type type) { return components.Find (c => type.IsInstanceOfType (c)); }

		public T AddComponent<T> () where T : Component
		{
			T c = (T)Activator.CreateInstance (typeof (T), true);
			Attach (c);
			if (Host.inFrame)
				Host.Wake (this, false);
			return c;
		}

		internal void Attach (Component c)
		{
			c.go = this;
			components.Add (c);
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			Host.SendAll (this, methodName, null, false);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool on = true;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T> () where T : Component { return go.GetComponent<T> (); }
		public Component GetComponent (Type type) { return go.GetComponent (type); }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
	}

	public class Behaviour : Component
	{
		public bool enabled
		{
			get { return on; }
			set
			{
				bool was = on;
				on = value;
				MonoBehaviour m = this as MonoBehaviour;
				if (value && !was && !ReferenceEquals (m, null) && m.awoken && go.activeInHierarchy)
					Host.Send (m, "OnEnable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Host.invokes.Add (new Host.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke () { Host.invokes.RemoveAll (t => ReferenceEquals (t.owner, this)); }

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add (c);
			c.Step ();
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal bool done;

		internal bool Ready
		{
			get
			{
				WWW www = wait as WWW;
				Coroutine inner = wait as Coroutine;
				return (www == null || www.isDone) && (inner == null || inner.done);
			}
		}

		internal void Step ()
		{
			if (routine.MoveNext ())
				wait = routine.Current;
			else
				done = true;
		}
	}

	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }
		public Quaternion rotation { get; set; }
		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);

		// A child's position follows its parent's; rotation and scale are the object's own.
		public Vector3 position
		{
			get { return ReferenceEquals (parentTransform, null) ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = ReferenceEquals (parentTransform, null) ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				if (!ReferenceEquals (parentTransform, null))
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (!ReferenceEquals (value, null))
					value.children.Add (this);
				position = p;
			}
		}

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 s = ReferenceEquals (parentTransform, null) ? new Vector3 (1, 1, 1) : parentTransform.lossyScale;
				return new Vector3 (s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}
	}
}
