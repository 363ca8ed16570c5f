// Stand-in for the Unity player's runtime, written for this project: it holds the objects of the scene, builds
// a scene through the builder that the player (player/) hands it, and runs frames at 60 a second: Awake, Start,
// the mouse message of the frame, Update, coroutines, tweens, then the destroys and the scene load that were
// asked for during the frame. A loaded scene wakes and starts at once, so no typed command comes before that. A script's exception is printed as an error line and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		sealed class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double due;
		}

		public const float FrameTime = 1f / 60;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static long frames;
		internal static int? pending;
		internal static bool building;

		/// <summary>Builds scene n: the player's part.</summary>
		public static Action<int> Build;
		public static bool quit;
		/// <summary>The input of the next frame: mouse in pixels, button pressed this frame, key held this frame and whether it went down this frame.</summary>
		public static Vector3 mouse;
		public static bool mouseDown;
		public static KeyCode? key;
		public static bool keyDown;

		static double time => frames / 60.0;

		/// <summary>Drops whatever ran before and loads the scene.</summary>
		public static void Start(int scene) {
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			DG.Tweening.Tween.all.Clear();
			pending = null;
			quit = false;
			Load(scene);
		}

		/// <summary>A template object, kept out of the scene, for Instantiate.</summary>
		public static GameObject Prefab(string name) {
			var template = new GameObject(name);
			objects.Remove(template);
			return template;
		}

		/// <summary>The object of that name, active or not.</summary>
		public static GameObject Named(string name) => objects.FirstOrDefault(o => o.name == name);

		/// <summary>Runs one frame; a mouse message, if given, goes to the scripts of target.</summary>
		public static void Frame(string mouseMessage = null, GameObject target = null) {
			Begin();
			if (target != null && target.activeInHierarchy && target.GetComponent<BoxCollider>() is BoxCollider collider && collider.enabled)
				foreach (var script in target.components.OfType<MonoBehaviour>().ToArray())
					Message(script, mouseMessage);
			foreach (var script in Scripts())
				if (script.started && script.enabled && !script.destroyed && script.gameObject.activeInHierarchy)
					Message(script, "Update");
			foreach (var routine in routines.ToArray())
				if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (time >= routine.due - 1e-6)
					Resume(routine);
			DG.Tweening.Tween.Step(FrameTime);
			foreach (var obj in doomed.ToArray())
				Remove(obj);
			doomed.Clear();
			if (pending is int scene) {
				pending = null;
				Load(scene);
			}
			frames++;
			key = null;
			keyDown = false;
			mouseDown = false;
		}

		/// <summary>Wakes new scripts, then starts those not started yet, before anything else can reach them.</summary>
		static void Begin() {
			Wake();
			foreach (var script in Scripts())
				if (!script.started && script.enabled) {
					script.started = true;
					Message(script, "Start");
				}
		}

		internal static void Wake() {
			foreach (var script in Scripts())
				if (!script.awake) {
					script.awake = true;
					Message(script, "Awake");
				}
		}

		/// <summary>Calls the method on the script whatever its access; false when it has none of that name.</summary>
		internal static bool Message(MonoBehaviour script, string name, object value = null) {
			var signature = (script.GetType(), name);
			if (!methods.TryGetValue(signature, out var method))
				methods[signature] = method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try {
				if (method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator steps) {
					var routine = new Routine { owner = script, steps = steps };
					routines.Add(routine);
					Resume(routine);
				}
			} catch (TargetInvocationException e) {
				Debug.Log("error " + e.InnerException.Message);
			}
			return true;
		}

		static void Resume(Routine routine) {
			try {
				if (routine.steps.MoveNext())
					routine.due = time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
				else
					routines.Remove(routine);
			} catch (Exception e) {
				routines.Remove(routine);
				Debug.Log("error " + e.Message);
			}
		}

		static MonoBehaviour[] Scripts() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		static void Remove(Object obj) {
			if (obj is GameObject gameObject) {
				gameObject.transform.parent?.children.Remove(gameObject.transform);
				Kill(gameObject);
			} else if (obj is Component component) {
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		static void Kill(GameObject gameObject) {
			foreach (var child in gameObject.transform.children)
				Kill(child.gameObject);
			gameObject.destroyed = true;
			foreach (var component in gameObject.components)
				component.destroyed = true;
			objects.Remove(gameObject);
		}

		/// <summary>All but the DontDestroyOnLoad objects, with their children, go; then the builder makes the scene.</summary>
		static void Load(int scene) {
			foreach (var gameObject in objects.ToArray()) {
				var root = gameObject.transform;
				while (root.parent != null)
					root = root.parent;
				if (!root.gameObject.persistent)
					Kill(gameObject);
			}
			Debug.Log("scene " + scene);
			building = true;
			Build(scene);
			building = false;
			Begin();
		}
	}
}
