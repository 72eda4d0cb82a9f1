// The host's part: builds the level and takes commands from standard input, one a line, running
// the frames, input, contacts, animation events and the editor's inspector as Unity would.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEditor;
using UnityEngine;

public static class Program {

	public static void Main () {
		// With the invariant culture, float.Parse reads "0.5" and vectors print with a dot,
		// whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The builder must be set before LoadLevel, which calls it, and a reload requested during
		// a frame calls it again.
		Engine.levelBuilder = Level.Build;
		Engine.LoadLevel();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Blank lines and lines starting with "#" are skipped without an echo.
			if (line.Trim().Length == 0 || line.StartsWith("#")) {
				continue;
			}
			Console.WriteLine("> " + line);
			try {
				Run(line);
			}
			catch (Exception e) {
				// A bad line, such as an unknown object name or an unparsable number, prints the
				// innermost exception's message, and the next line still runs.
				Console.WriteLine(e.GetBaseException().Message);
			}
		}
	}

	public static void Run (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
			case "axis": Input.axes[words[1]] = float.Parse(words[2]); break;
			// A key is matched case-insensitively, so "key escape" gives KeyCode.Escape; it lasts
			// one frame because Frame clears keysDown, while an axis keeps its value until set
			// again.
			case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(words[1], true)); break;
			case "frames": for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame(); break;
			case "touch": Engine.Touch(Find(words[1]), Find(words[2])); break;
			case "leave": Engine.Leave(Find(words[1]), Find(words[2])); break;
			case "event": Find(words[1]).SendMessage(words[2]); break;
			case "move":
				Transform moved = Find(words[1]).transform;
				// Only x and y change, so z keeps the value it had.
				moved.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), moved.position.z);
				break;
			case "inspect":
				Selection.transforms = words.Skip(1).Select(name => Find(name).transform).ToArray();
				new ZSetterEditor().OnInspectorGUI();
				break;
			case "show": Show(Find(words[1])); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static GameObject Find (string name) {
		return GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);
	}

	static void Show (GameObject shown) {
		Console.WriteLine(shown.name + " at " + shown.transform.position);
		foreach (Component c in shown.components.Where(c => !(c is Transform))) {
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields().Select(f => f.Name + "=" + Text(f.GetValue(c)))));
		}
	}

	/// <summary>
	/// Components print as their object's name; a collection other than a string prints as its
	/// items in brackets, each run through Text again.
	/// </summary>
	static string Text (object value) {
		if (value is Component part) {
			value = part.gameObject;
		}
		if (value is GameObject named) {
			return named.name;
		}
		if (value is IEnumerable list && !(value is string)) {
			return "[" + string.Join(" ", list.Cast<object>().Select(Text)) + "]";
		}
		return value == null ? "null" : value.ToString();
	}
}
