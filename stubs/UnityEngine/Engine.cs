// Stand-in for Unity's engine API (UnityEngine), not Unity itself: time, input, logging, level
// loading, and Engine, the engine's own work that the host drives: the frame, contacts between
// objects, and building the level afresh through the host's level builder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class SelectionBaseAttribute : Attribute {
	}

	public enum KeyCode { Escape }

	public static class Time {
		public static float deltaTime = 0.02f;
	}

	// The host sets the axes, and the keys pressed for the next frame.
	public static class Input {

		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static float GetAxis (string axisName) {
			axes.TryGetValue(axisName, out float value);
			return value;
		}

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains(key);
		}
	}

	public static class Debug {
		public static void LogError (object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		// The level goes at the end of the frame, as a scene load does.
		public static void LoadLevel (int index) {
			Engine.loadPending = true;
		}
	}

	public static class Engine {

		public static List<GameObject> objects = new List<GameObject>();
		public static Action levelBuilder;
		internal static bool loadPending;
		private static List<Contact> contacts = new List<Contact>();

		private class Contact {
			public GameObject a, b;
			public bool on;
		}

		public static void LoadLevel () {
			objects.Clear();
			contacts.Clear();
			loadPending = false;
			levelBuilder();
		}

		public static void Frame () {
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => s.enabled && !s.started).ToList()) {
				script.started = true;
				Call(script, "Start", new object[0]);
			}
			Run(scripts, "Update");
			Run(scripts, "FixedUpdate");
			foreach (Rigidbody2D body in objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			}
			contacts.ForEach(Step);
			Run(scripts, "LateUpdate");
			Input.keysDown.Clear();
			if (loadPending) {
				LoadLevel();
			}
		}

		// A contact where either collider is a trigger sends the trigger messages to both objects
		// while both colliders are enabled; one where neither is stops both bodies.
		public static void Touch (GameObject a, GameObject b) {
			if (!a.GetComponent<Collider2D>().isTrigger && !b.GetComponent<Collider2D>().isTrigger) {
				foreach (Rigidbody2D body in new[] { a, b }.Select(o => o.GetComponent<Rigidbody2D>()).Where(r => r != null)) {
					body.velocity = new Vector2();
				}
				return;
			}
			Contact contact = new Contact { a = a, b = b };
			contacts.Add(contact);
			Step(contact);
		}

		public static void Leave (GameObject a, GameObject b) {
			foreach (Contact contact in contacts.Where(c => (c.a == a && c.b == b) || (c.a == b && c.b == a)).ToList()) {
				contacts.Remove(contact);
				if (contact.on && Enabled(contact)) {
					Send(contact, "OnTriggerExit2D");
				}
			}
		}

		private static void Step (Contact contact) {
			bool enabled = Enabled(contact);
			if (enabled) {
				Send(contact, contact.on ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			}
			contact.on = enabled;
		}

		private static bool Enabled (Contact contact) {
			return contact.a.GetComponent<Collider2D>().enabled && contact.b.GetComponent<Collider2D>().enabled;
		}

		private static void Send (Contact contact, string message) {
			contact.a.SendMessage(message, contact.b.GetComponent<Collider2D>());
			contact.b.SendMessage(message, contact.a.GetComponent<Collider2D>());
		}

		private static void Run (List<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour script in scripts.Where(s => s.enabled && s.started)) {
				Call(script, message, new object[0]);
			}
		}

		// Finds the script's own method by name, private or not, as Unity does for its messages; what
		// it throws is logged and the frame goes on, as in Unity.
		internal static void Call (MonoBehaviour script, string message, object[] args) {
			MethodInfo method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
			try {
				method?.Invoke(script, args);
			}
			catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
