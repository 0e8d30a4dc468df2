// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): only the members that the game's scripts call, for running them outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) {
			// Casts to GameObject, so cloning any other Object throws here, whereas Unity clones a
			// component's whole GameObject and returns the matching component of the copy.
			return ((GameObject)original).Clone();
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = ((GameObject)original).Clone();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
		public static T[] FindObjectsOfType<T>() where T : Component {
			return Engine.scene.FindAll(go => go.activeSelf).SelectMany(go => go.GetComponents<T>()).ToArray();
		}
		public static void Destroy(Object obj) {
			if (obj == null) return;
			// Takes effect at once, so the object compares equal to null immediately, while Unity
			// destroys at the end of the frame; a destroyed component also stays in its
			// GameObject's list and gets no OnDestroy, unlike Unity.
			obj.destroyed = true;
			if (obj is GameObject go) {
				Engine.scene.Remove(go);
				foreach (Component c in go.components.ToArray()) {
					Engine.Call(c, "OnDestroy");
					c.destroyed = true;
				}
			}
		}
		public static void Destroy(Object obj, float seconds) {
			Engine.timedDestroys.Add((obj, Time.time + seconds));
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool asset;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			Engine.scene.Add(this);
		}

		/// <summary>
		/// Only flips the flag, unlike Unity, which calls OnEnable or OnDisable here; Awake of a
		/// first activation waits for the next Engine.Frame.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			Engine.Wake(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name) {
			return Engine.scene.Find(g => g.name == name && g.activeSelf);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		/// <summary>Calls the method of that name, public or not, on every component that has one.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, Engine.Any);
				if (m == null || c.destroyed) continue;
				received = true;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = new object[ps.Length];
				if (ps.Length == 1) {
					Type t = ps[0].ParameterType;
					args[0] = value == null ? (t.IsValueType ? Activator.CreateInstance(t) : null)
						: t.IsInstanceOfType(value) ? value : Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
				}
				m.Invoke(c, args);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
			}
		}

		internal GameObject Clone() {
			GameObject clone = new GameObject(name + "(Clone)");
			clone.activeSelf = activeSelf;
			clone.transform.position = transform.position;
			clone.transform.rotation = transform.rotation;
			clone.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				// MemberwiseClone keeps every reference field as it was, so links to the
				// original's other components still point at the original, whereas Unity redirects
				// references inside the copied object to the copy.
				Component copy = c.Copy();
				copy.gameObject = clone;
				copy.awoken = copy.started = false;
				clone.components.Add(copy);
			}
			foreach (Component c in clone.components.ToArray()) Engine.Wake(c);
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
	}

	public class MonoBehaviour : Component {
		/// <summary>Runs the named IEnumerator method up to its first yield; the frame loop resumes it.</summary>
		public void StartCoroutine(string methodName) {
			IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, null);
			Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });
		}
	}

	/// <summary>
	/// The host's part of the stand-in: the frame loop, the scene's objects and level loading.
	/// </summary>
	public static class Engine {
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(Object obj, float at)> timedDestroys = new List<(Object, float)>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static int frameCount;
		internal static string pendingLevel;

		/// <summary>Builds the named scene; set by the host program, called when a level loads.</summary>
		public static Action<string> LoadScene;
		public static bool QuitRequested;

		internal class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resumeAt;
			public int resumeFrame;
		}

		/// <summary>A GameObject kept out of the scene, as a prefab asset is: its clones join the scene.</summary>
		public static GameObject Prefab(string name) {
			GameObject go = new GameObject(name);
			scene.Remove(go);
			go.asset = true;
			return go;
		}

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static void Call(Component c, string method) {
			if (!methods.TryGetValue((c.GetType(), method), out MethodInfo m)) {
				methods[(c.GetType(), method)] = m = c.GetType().GetMethod(method, Any, null, Type.EmptyTypes, null);
			}
			if (m != null) m.Invoke(c, null);
		}

		internal static void Wake(Component c) {
			if (c.awoken || c.gameObject.asset || !c.gameObject.activeSelf) return;
			c.awoken = true;
			Call(c, "Awake");
		}

		internal static void Resume(Coroutine co) {
			if (!co.routine.MoveNext()) {
				coroutines.Remove(co);
				return;
			}
			co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
			co.resumeFrame = frameCount + 1;
			if (!coroutines.Contains(co)) coroutines.Add(co);
		}

		/// <summary>
		/// One frame in Unity's order: Awake on new components, Start, Update on active objects,
		/// coroutines whose wait is over, timed Destroys, then a level load that was asked for.
		/// </summary>
		public static void Frame() {
			frameCount++;
			Time.deltaTime = 1 / 30f;
			Time.time += Time.deltaTime;
			List<Component> live = new List<Component>();
			foreach (GameObject go in scene.ToArray()) {
				if (go.activeSelf) live.AddRange(go.components);
			}
			foreach (Component c in live) Wake(c);
			foreach (Component c in live) {
				if (c.started || c.destroyed) continue;
				c.started = true;
				Call(c, "Start");
			}
			foreach (Component c in live) {
				if (!c.destroyed && c.gameObject.activeSelf) Call(c, "Update");
			}
			foreach (Coroutine co in coroutines.ToArray()) {
				// Only the owner's destruction stops a coroutine here; Unity also stops them when
				// the owner's GameObject is deactivated.
				if (co.owner == null) coroutines.Remove(co);
				else if (co.resumeFrame <= frameCount && co.resumeAt <= Time.time) Resume(co);
			}
			foreach (var d in timedDestroys.ToArray()) {
				if (d.at > Time.time) continue;
				timedDestroys.Remove(d);
				Object.Destroy(d.obj);
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				Clear();
				LoadScene?.Invoke(level);
			}
		}

		/// <summary>Destroys every object of the scene, as loading a level does.</summary>
		public static void Clear() {
			foreach (GameObject go in scene.ToArray()) Object.Destroy(go);
			coroutines.Clear();
			timedDestroys.Clear();
			pendingLevel = null;
		}
	}
}
