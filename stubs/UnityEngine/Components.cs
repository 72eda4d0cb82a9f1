// Stand-in for Unity's engine API (UnityEngine), not Unity itself: the built-in components that the
// scripts use. Nothing is drawn or heard; a body has mass 1 and no drag; an animator keeps its
// parameters, and its state and clip events come from the host.
using System.Collections.Generic;

namespace UnityEngine {

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {

		public Vector2 velocity;

		public void AddForce (Vector2 force) {
			AddForce(force, ForceMode2D.Force);
		}

		public void AddForce (Vector2 force, ForceMode2D mode) {
			velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
	}

	public class SpriteRenderer : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
	}

	public class AudioListener : Behaviour {
	}

	public class Animator : Behaviour {

		// The current state's name, as the level gives it.
		public string state = "";
		public Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool (string name, bool value) {
			parameters[name] = value;
		}

		// A trigger reads back as set.
		public bool GetBool (string name) {
			return parameters.TryGetValue(name, out object value) && (bool)value;
		}

		public void SetFloat (string name, float value) {
			parameters[name] = value;
		}

		public void SetTrigger (string name) {
			parameters[name] = true;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo(state);
		}
	}

	public struct AnimatorStateInfo {

		private string name;

		internal AnimatorStateInfo (string name) {
			this.name = name;
		}

		public bool IsName (string name) {
			return this.name == name;
		}
	}
}
