// Stand-in for the Unity engine (UnityEngine, 4.6-era API): the objects and components, with only the
// members the scripts in src/ call. No renderer, physics engine or sound device; Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool Dead { get { return destroyed; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Takes effect at the end of the frame. Only GameObjects are destroyed.</summary>
		public static void Destroy(Object o) {
			GameObject g = o as GameObject;
			if (!(g is null))
				Host.destroying.Add(g);
		}
		public static void DontDestroyOnLoad(Object o) {
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			g.Root.kept = true;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Host.Copy((GameObject)original, position, rotation);
		}
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type) {
			Object[] found = Host.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true, prefab, kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}
		internal GameObject Root { get { return transform.parent is null ? this : transform.parent.gameObject.Root; } }
		internal bool InScene { get { return !prefab && !destroyed; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		internal void Attach(Component c) {
			c.owner = this;
			// Unity's serializer never leaves a public string or array null.
			foreach (var f in Host.Serialized(c.GetType()).Where(f => f.GetValue(c) == null)) {
				if (f.FieldType == typeof(string))
					f.SetValue(c, "");
				else if (f.FieldType.IsArray)
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
			components.Add(c);
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Attach(c);
			if (InScene && activeInHierarchy && c is MonoBehaviour)
				Host.Wake((MonoBehaviour)(object)c);
			return c;
		}
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (InScene && was != activeInHierarchy)
				Host.Activate(this, value);
		}
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Host.Send(b, methodName, value);
		}
		public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken, started;
		internal override bool Dead { get { return owner.destroyed; } }
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider2D collider2D { get { return owner.collider2D; } }
		public AudioSource audio { get { return owner.audio; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() { Host.timers.RemoveAll(t => ReferenceEquals(t.owner, this)); }
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Console.WriteLine("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Host.Step(this, routine);
			return new Coroutine();
		}
	}

	public class Coroutine {
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>Positions are kept in world space, so a new parent keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (!(parentTransform is null))
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (!(value is null))
					value.children.Add(this);
			}
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public abstract class Collider2D : Behaviour {
		public abstract Bounds bounds { get; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public override Bounds bounds { get { return new Bounds(transform.position, new Vector3(size.x, size.y, 0)); } }
	}

	public class Renderer : Component {
		public int sortingOrder;
		public string sortingLayerName;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		bool playing;
		public bool isPlaying { get { return playing; } }
		/// <summary>No sound device: what would play goes to Host.Sounds.</summary>
		public void Play() { playing = true; Host.Sounds.Add(clip); }
		public void Stop() { playing = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.Sounds.Add(clip); }
	}

	public static class AudioListener {
		public static bool pause;
		public static float volume = 1;
	}

	/// <summary>Integer parameters only, with no clips: animation events are plain calls.</summary>
	public class Animator : Behaviour {
		public float speed = 1;
		Dictionary<string, int> ints = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { int value; ints.TryGetValue(name, out value); return value; }
	}

	/// <summary>Orthographic, Host.PixelsPerUnit screen pixels to a world unit, the screen's centre at the camera.</summary>
	public class Camera : Behaviour {
		public float aspect = Host.Width / Host.Height;
		public static Camera main { get { return FindObjectOfType<Camera>(); } }
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Host.Width / 2) / Host.PixelsPerUnit, c.y + (p.y - Host.Height / 2) / Host.PixelsPerUnit, c.z + p.z);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static bool isEditor { get { return false; } }
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void Quit() { Host.QuitAsked = true; }
		public static void OpenURL(string url) { Host.Urls.Add(url); }
	}
}

namespace UnityEngine.UI {
	public class GraphicRaycaster : Behaviour {
		public enum BlockingObjects { None, TwoD, ThreeD, All }
		public BlockingObjects blockingObjects;
	}
}
