// A stand-in of the game engine, not the engine: objects, components and messages, as src/ uses them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			// A GameObject goes at the end of the frame, as in Unity. A component, however, is
			// detached at once here, whereas Unity also waits for the end of the frame.
			if (obj is GameObject go) Engine.destroyLater.Add(go);
			else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.keep = true;
		}

		/// <summary>Copies the object; a GameObject is copied with its components into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (!(original is GameObject source)) return (Object)original.MemberwiseClone();
			var copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in source.components)
			{
				if (c is Transform) continue;
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				// awoken is copied from the source, so the copy of a script that has already run
				// Awake gets no Awake of its own, unlike Unity, which calls Awake on every
				// instantiated script.
				clone.started = false;
				copy.components.Add(clone);
			}
			return copy;
		}

		// Like the engine's, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool keep;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		/// <summary>For the host: an object in the scene, or an asset (a prefab) outside it.</summary>
		public GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (inScene) Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Engine components are there on every object, made on first request; scripts only once added.</summary>
		public T GetComponent<T>() where T : class
		{
			foreach (var c in components)
				if (c is T t) return t;
			// A missing engine component is made and added here, unlike Unity, where GetComponent
			// returns null when the object lacks it. A request for Renderer gets a SpriteRenderer.
			Type type = typeof(T) == typeof(Renderer) ? typeof(SpriteRenderer) : typeof(T);
			if (type.Assembly != typeof(Object).Assembly || type.IsAbstract || !typeof(Component).IsAssignableFrom(type) || type == typeof(MonoBehaviour))
				return null;
			return AddComponent(type) as T;
		}

		public IEnumerable<Component> Components { get { return components.ToArray(); } }

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			if (!Engine.Send(this, methodName, value))
				Engine.log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine at once up to its first yield, then each frame as its yields allow.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Engine.Step(co);
			if (!co.done) Engine.coroutines.Add(co);
			return co;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal float until;
		internal int afterFrame;
		internal bool done;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public void Rotate(float x, float y, float z)
		{
			rotation.eulerAngles = rotation.eulerAngles + new Vector3(x, y, z);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main
		{
			get
			{
				foreach (var go in Engine.objects)
					if (go.tag == "MainCamera" && !go.destroyed) return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		public AudioClip lastOneShot;
		/// <summary>
		/// Play only sets the flag, and it stays set past the clip's length, unlike Unity, where
		/// isPlaying turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
		/// <summary>
		/// The position changes at once, unlike Unity, which moves the body during the next physics
		/// step.
		/// </summary>
		public void MovePosition(Vector2 position) { this.position = position; }
	}

	public class Collider2D : Behaviour { }

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object
	{
		public float length;
	}
}

namespace UnityEngine.UI
{
	// Twenty files import this namespace and use nothing of it.
	internal static class empty { }
}
