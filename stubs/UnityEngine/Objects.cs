// Stand-in for Unity's engine API (UnityEngine), not Unity itself: the game objects, their
// components and transforms, with only the members that the scripts and the host's part call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
	}

	public class GameObject : Object {

		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		// The object itself first, then its children depth first; disabled components count too.
		public T GetComponentInChildren<T> () {
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++) {
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where(o => o.tag == tag).ToArray();
		}

		// Calls the method of that name on every script of this object, whatever its access.
		public void SendMessage (string methodName, object value = null) {
			object[] args = value == null ? new object[0] : new object[] { value };
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) {
				Engine.Call(script, methodName, args);
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool started;

		public static void print (object message) {
			Console.WriteLine(message);
		}
	}

	public class Transform : Component {

		public bool hasChanged;
		internal List<Transform> children = new List<Transform>();
		private Vector3 local;
		private Transform parentTransform;

		public Vector3 localPosition {
			get { return local; }
			set { local = value; hasChanged = true; }
		}

		public Vector3 position {
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as Unity's property does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}
	}
}
