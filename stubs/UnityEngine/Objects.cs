// Stand-in for the Unity engine's objects (Unity is the host and can't run here): a plain
// scene graph that prints what the screen shows, one line a change, through Debug.Log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public override string ToString() { return name; }

		/// <summary>
		/// Destroys at once, children included; Unity waits until after the current Update loop
		/// before actually destroying.
		/// </summary>
		public static void Destroy(Object o) {
			GameObject g = o as GameObject;
			if (g != null) {
				GameObject.all.Remove(g);
				foreach (Component c in g.components) c.destroyed = true;
				foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
			}
			o.destroyed = true;
			Debug.Log(o.name + " destroyed");
		}

		public static void DontDestroyOnLoad(Object o) { }
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Unity runs Awake as a component is added to an active object. No message is sent here,
		/// which is why Scene.load sends Awake and Start itself.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Debug.Log(name + " active " + value);
		}

		public static GameObject Find(string name) {
			return all.Find(g => g.name == name && g.activeSelf);
		}

		// Calls the method, private ones too, on each MonoBehaviour that has it.
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				if (!(c is MonoBehaviour)) continue;
				foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
					ParameterInfo[] ps = m.GetParameters();
					if (m.Name != methodName || ps.Length != (value == null ? 0 : 1)) continue;
					m.Invoke(c, value == null ? null : new[] { Convert.ChangeType(value, ps[0].ParameterType) });
					break;
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public void SetParent(Transform p) {
			parent = p;
			p.children.Add(this);
		}
	}

	public class RectTransform : Transform {
		public Vector2 pivot;
	}

	public class Behaviour : Component {
		private bool on = true;
		public bool enabled {
			get { return on; }
			set { on = value; Debug.Log(name + " enabled " + value); }
		}
	}

	public class MonoBehaviour : Behaviour {
		// Runs the routine through at once: the stand-in has no clock.
		public void StartCoroutine(IEnumerator routine) {
			while (routine.MoveNext()) { }
		}
	}

	public class Camera : Behaviour {
		public static Camera main;
		public float orthographicSize;
		/// <summary>
		/// The first camera built becomes main; Unity's Camera.main is instead the first enabled
		/// camera tagged MainCamera.
		/// </summary>
		public Camera() { if (!main) main = this; }
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}

	public class WaitForSeconds {
		public WaitForSeconds(float seconds) { }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		// The key the host holds down for the current frame.
		public static KeyCode keyDown;
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
	}
}
