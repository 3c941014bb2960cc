using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

// The Unity player's part: loads the first scene, runs the frame loop and takes one command a line
// (`#` starts a comment). Prints `scene NAME` at each level load and `quit` when the game quits.
public class Runner
{
	readonly TextWriter output;

	public Runner(string firstScene, enumerados.SelectControlType build, TextWriter output)
	{
		this.output = output;
		Engine.Reset();
		UnityEngine.Random.seed = 20121210;
		Scenes.Register(build);
		Engine.LevelLoaded += level => output.WriteLine("scene " + level);
		Application.LoadLevel(firstScene);
		Engine.Step();
	}

	public bool Quit { get { return Engine.QuitRequested; } }

	// runs the commands until the input ends or the game quits
	public void Run(TextReader input)
	{
		string line;
		while (!Quit && (line = input.ReadLine()) != null) Execute(line);
	}

	public void Execute(string line)
	{
		int comment = line.IndexOf('#');
		string[] words = (comment >= 0 ? line.Substring(0, comment) : line).Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "wait":
				for (int frames = (int)Math.Round(Number(rest) / 0.02f); frames > 0 && !Quit; frames--) Engine.Step();
				break;
			case "press":
				Engine.Press(rest);
				Engine.Step();
				break;
			case "axis":
				string[] axis = rest.Split(' ');
				Engine.SetAxis(axis[0], Number(axis[1]));
				break;
			case "tilt":
				Engine.Tilt(Number(rest));
				break;
			case "click":
				GameObject widget = Widget(rest);
				if (widget != null)
				{
					widget.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
					widget.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
					widget.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				}
				else Engine.Click(rest);
				Engine.Step();
				break;
			case "hold":
			case "release":
				GameObject pressed = Widget(rest);
				if (pressed == null) output.WriteLine("no widget " + rest);
				else pressed.SendMessage("OnPress", words[0] == "hold", SendMessageOptions.DontRequireReceiver);
				Engine.Step();
				break;
			case "send":
				string[] send = rest.Split(new[] { ' ' }, 3);
				GameObject target = Find(send[0]);
				if (target == null) output.WriteLine("no object " + send[0]);
				else if (send.Length > 2) target.SendMessage(send[1], Argument(send[2]));
				else target.SendMessage(send[1]);
				break;
			case "show":
				Show();
				break;
			case "inspect":
				GameObject inspected = Find(rest);
				if (inspected == null) output.WriteLine("no object " + rest);
				else Inspect(inspected);
				break;
			default:
				output.WriteLine("unknown command " + words[0]);
				break;
		}
		if (Quit) output.WriteLine("quit");
	}


	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static object Argument(string text)
	{
		int i;
		float f;
		if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		return text;
	}

	// the active object of that name, else an inactive one
	static GameObject Find(string name)
	{
		return GameObject.Find(name) ?? Engine.Objects.Find(go => go.name == name);
	}

	// the NGUI widget of that caption: the nearest object above an active label that has a button or checkbox
	static GameObject Widget(string caption)
	{
		foreach (GameObject go in Engine.Objects)
		{
			UILabel label = go.GetComponent<UILabel>();
			if (!go.active || label == null || label.text != caption) continue;
			for (Transform t = go.transform; t != null; t = t.parent)
				if (t.GetComponent<UIButtonMessage>() != null || t.GetComponent<UICheckbox>() != null) return t.gameObject;
		}
		return null;
	}

	static string OneLine(string text) { return Regex.Replace(text, @"\s*\n\s*", " ").Trim(); }

	// the screen: what OnGUI drew, then the text of the active NGUI labels, checkboxes as [x] caption
	void Show()
	{
		output.WriteLine("screen");
		foreach (string drawn in Engine.Drawn) output.WriteLine("  " + OneLine(drawn));
		foreach (GameObject go in Engine.Objects)
		{
			UILabel label = go.GetComponent<UILabel>();
			if (!go.active || label == null || string.IsNullOrEmpty(label.text)) continue;
			UICheckbox box = null;
			for (Transform t = go.transform; t != null && box == null; t = t.parent) box = t.GetComponent<UICheckbox>();
			output.WriteLine("  ui: " + (box != null ? (box.isChecked ? "[x] " : "[ ] ") : "") + OneLine(label.text));
		}
	}

	static readonly string[] hidden = { "material", "mesh", "up", "forward", "right", "localRotation" };

	// the Inspector: the object, then each component with its public fields and, for the engine's own, its properties
	void Inspect(GameObject go)
	{
		output.WriteLine(go.name + (go.active ? " active" : " inactive") + " tag=" + go.tag + " layer=" + go.layer);
		foreach (Component c in go.GetComponents<Component>())
		{
			string line = "  " + c.GetType().Name;
			Type type = c.GetType();
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				line += " " + f.Name + "=" + Format(f.GetValue(c));
			if (type.Assembly == typeof(Component).Assembly)
				foreach (PropertyInfo p in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
					if (p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0
						&& Array.IndexOf(hidden, p.Name) < 0)
						line += " " + p.Name + "=" + Format(p.GetValue(c, null));
			if (c is Animation)
				foreach (AnimationState state in (Animation)c)
					if (state.enabled) line += " playing=" + state.name;
			output.WriteLine(line);
		}
	}

	static string Format(object value)
	{
		if (value is UnityEngine.Object && (UnityEngine.Object)value == null) return "null";
		if (value == null) return "null";
		if (value is float) return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		if (value is Vector3)
		{
			var v = (Vector3)value;
			return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
		}
		if (value is Vector2) return "(" + Format(((Vector2)value).x) + ", " + Format(((Vector2)value).y) + ")";
		if (value is string) return "\"" + ((string)value).Replace("\n", "\\n") + "\"";
		var material = value as Material;
		if (material != null) return material.name + "[texture " + Format(material.mainTexture) + " offset " + Format(material.mainTextureOffset) + "]";
		var texture = value as Texture;
		if (texture != null) return texture.name != null ? texture.name : texture.width + "x" + texture.height;
		var mesh = value as Mesh;
		if (mesh != null) return mesh.name + " vertices " + Format(mesh.vertices);
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value).name;
		var list = value as IList;
		if (list != null)
		{
			var items = new string[list.Count];
			for (int i = 0; i < items.Length; i++) items[i] = Format(list[i]);
			return "[" + string.Join(", ", items) + "]";
		}
		if (value.GetType().IsPrimitive || value.GetType().IsEnum || value is Quaternion) return Convert.ToString(value, CultureInfo.InvariantCulture);
		return value.GetType().Name;
	}
}
