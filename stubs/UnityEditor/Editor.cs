// Stand-in for Unity's editor API (UnityEditor), not Unity itself: the members the editor script
// calls. The host sets the selection; the default inspector prints each selected transform.
using System;
using UnityEngine;

namespace UnityEditor {

	public class Editor : UnityEngine.Object {

		public virtual void OnInspectorGUI () {
			DrawDefaultInspector();
		}

		public bool DrawDefaultInspector () {
			foreach (Transform t in Selection.transforms) {
				Console.WriteLine(t.gameObject.name + " position " + t.localPosition);
			}
			return true;
		}
	}

	public class CustomEditorAttribute : Attribute {
		public CustomEditorAttribute (Type inspectedType) {
		}
	}

	public static class EditorGUIUtility {
		public static void LookLikeControls () {
		}
	}

	public static class Selection {
		public static Transform[] transforms = new Transform[0];
	}
}
