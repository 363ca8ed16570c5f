// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): the object model,
// the components and the static services that the scripts call, written for this project from their callers.
// Nothing is drawn or heard: a sound, a particle burst, a link or a quit is a line of output. A transform's
// world position is its parent's plus its own (parent scale and rotation are not applied). The frame loop that
// drives all this is in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			if (obj != null)
				Engine.doomed.Add(obj);
		}

		/// <summary>The object, with its children, stays when a scene loads.</summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).persistent = true;

		/// <summary>Clones a template object and its components into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var template = (GameObject)original;
			var clone = new GameObject(template.name + "(Clone)") { tag = template.tag };
			clone.SetActive(template.activeSelf);
			foreach (var component in template.components.Where(c => !(c is Transform)))
				clone.Attach(component.CloneTo(clone));
			clone.transform.localScale = template.transform.localScale;
			clone.transform.position = position;
			clone.transform.eulerAngles = rotation.euler;
			return clone;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;

		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name) {
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}

		internal T Attach<T>(T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>An active object of that name, else null.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>Adds the components that T requires first; at run time the new script wakes at once.</summary>
		public T AddComponent<T>() where T : Component, new() {
			foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType))
					Attach((Component)Activator.CreateInstance(required.type));
			var component = Attach(new T());
			if (!Engine.building)
				Engine.Wake();
			return component;
		}

		/// <summary>Calls the method on every script of this object, whatever its access.</summary>
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToArray())
				received |= Engine.Message(script, methodName, value);
			if (!received)
				Debug.Log("error SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public override string name {
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CloneTo(GameObject owner) {
			var clone = (Component)MemberwiseClone();
			clone.gameObject = owner;
			return clone;
		}
	}

	/// <summary>Every write to position, scale, rotation or parent sets hasChanged.</summary>
	public class Transform : Component {
		Vector3 local, scale = new Vector3(1, 1, 1), euler;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public bool hasChanged { get; set; } = true;

		public Vector3 position {
			get => parentTransform == null ? local : parentTransform.position + local;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		internal Vector3 localPosition {
			get => local;
			set {
				local = value;
				hasChanged = true;
			}
		}

		public Vector3 localScale {
			get => scale;
			set {
				scale = value;
				hasChanged = true;
			}
		}

		internal Vector3 eulerAngles {
			get => euler;
			set {
				euler = value;
				hasChanged = true;
			}
		}

		/// <summary>Keeps the world position, as the engine does.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = world;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		/// <summary>Calls the method of that name on this script; one that returns IEnumerator runs as a coroutine.</summary>
		public void StartCoroutine(string methodName) => Engine.Message(this, methodName);
	}

	/// <summary>Orthographic, 1280 by 720 pixels, 3.2 world units from its centre to the top edge.</summary>
	public class Camera : Behaviour {
		const float Width = 1280, Height = 720, PixelsPerUnit = Height / 6.4f;

		public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			var eye = transform.position;
			return new Vector3(eye.x + (position.x - Width / 2) / PixelsPerUnit, eye.y + (position.y - Height / 2) / PixelsPerUnit, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			var eye = transform.position;
			return new Vector3((position.x - eye.x) * PixelsPerUnit + Width / 2, (position.y - eye.y) * PixelsPerUnit + Height / 2, position.z - eye.z);
		}

		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = ScreenToWorldPoint(new Vector3(position.x, position.y, 0)) };
	}

	public class Renderer : Component {
		public int sortingOrder;
		public Material material;
	}

	public class Material : Object {
	}

	public class Sprite : Object {
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Debug.Log("particles " + name);
		}

		public void Stop() => isPlaying = false;
	}

	/// <summary>Has no clip: once played, it plays until it is paused or stopped.</summary>
	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Debug.Log("sound " + name);
		}

		public void Pause() => isPlaying = false;

		public void Stop() => isPlaying = false;
	}

	/// <summary>Mouse messages reach only objects whose BoxCollider is enabled.</summary>
	public class BoxCollider : Behaviour {
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal readonly Type type;

		public RequireComponent(Type requiredComponent) => type = requiredComponent;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {
		public static Vector3 mousePosition => Engine.mouse;

		public static bool GetKey(KeyCode key) => Engine.key == key;

		/// <summary>True on the frame the key goes down, not while it stays held.</summary>
		public static bool GetKeyDown(KeyCode key) => Engine.key == key && Engine.keyDown;

		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
	}

	public static class Cursor {
		public static bool visible { get; set; } = true;
	}

	public static class Random {
		static readonly System.Random numbers = new System.Random();

		public static int Range(int min, int max) => numbers.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application {
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);

		public static void OpenURL(string url) => Debug.Log("url " + url);

		public static void Quit() {
			Debug.Log("quit");
			Engine.quit = true;
		}
	}

	/// <summary>Java's calls arrive through Invoke, which calls the C# method of that name on the proxy.</summary>
	public class AndroidJavaProxy {
		public AndroidJavaProxy(string javaInterface) {
		}

		public virtual object Invoke(string methodName, object[] args) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, args);
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		float fill = 1;

		public Sprite sprite;

		/// <summary>Stays in 0..1.</summary>
		public float fillAmount {
			get => fill;
			set => fill = Math.Clamp(value, 0, 1);
		}
	}
}
