using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: loads the kiosk's scene and runs the player loop; typed commands act as the kiosk's user.
///   Player.exe [--server http://127.0.0.1:8800] [--data DIR] [--screen Main|Exhibition]
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string server = "http://127.0.0.1:8800", data = "kiosk-data", screen = "Main";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--server") server = args[i + 1];
			else if (args[i] == "--data") data = args[i + 1];
			else if (args[i] == "--screen") screen = args[i + 1];
		}
		KioskScene.Load(data, server, (ScreenName)Enum.Parse(typeof(ScreenName), screen));
		PlayerHost.RunFrame();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			if (line == "quit") break;
			try { Console.WriteLine(Execute(line)); }
			catch (Exception e) { Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e)); }
			PlayerHost.RunFrame();
		}
		return 0;
	}

	/// <summary>
	/// One typed command: click PATH, type PATH TEXT, pick PATH N, call Component.Method args, wait SECONDS, show [PATH], drag X1 Y1 X2 Y2.
	/// </summary>
	public static string Execute(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
		switch (words[0])
		{
			case "wait":
				PlayerHost.Run(float.Parse(rest));
				return "ok";
			case "show":
				return Show(rest);
			case "click":
				return Click(Find(rest));
			case "type":
			{
				int space = rest.IndexOf(' ');
				// a path may hold spaces ("ReplenishmentItem (1)"): the text starts after the first prefix that names an object
				while (space >= 0 && Locate(rest.Substring(0, space)) == null) space = rest.IndexOf(' ', space + 1);
				InputField field = Find(space < 0 ? rest : rest.Substring(0, space)).GetComponent<InputField>();
				field.text = space < 0 ? string.Empty : rest.Substring(space + 1);
				field.onEndEdit.Invoke(field.text);
				return "ok";
			}
			case "pick":
			{
				int space = rest.LastIndexOf(' ');
				Find(rest.Substring(0, space)).GetComponent<Dropdown>().value = int.Parse(rest.Substring(space + 1));
				return "ok";
			}
			case "call":
				return Call(rest);
			case "drag":
			{
				// a swipe in screen pixels: pressed at X1 Y1, moved over 10 frames, released at X2 Y2 (the frame after the command)
				float[] p = rest.Split(' ').Select(float.Parse).ToArray();
				PlayerHost.Drag(new Vector2(p[0], p[1]), new Vector2(p[2], p[3]), 10);
				for (int i = 0; i < 10; i++) PlayerHost.RunFrame();
				return "ok";
			}
		}
		return "unknown command: " + words[0];
	}

	static GameObject Find(string path)
	{
		GameObject go = Locate(path);
		if (go == null) throw new ArgumentException("no active object at " + path);
		return go;
	}

	// A path as GameObject.Find reads it; with a step NAME[N] in it, each step is the Nth active object of that name
	// under the one before (from 1; a plain step is the first): .../colorItemContent/colorItem[2] is the second swatch.
	static GameObject Locate(string path)
	{
		if (!path.Contains("[")) return GameObject.Find(path);
		IEnumerable<Transform> level = PlayerHost.AllObjects.Select(g => g.transform);
		Transform found = null;
		foreach (string step in path.Split('/'))
		{
			Match m = Regex.Match(step, @"^(.*)\[(\d+)\]$");
			string name = m.Success ? m.Groups[1].Value : step;
			int n = m.Success ? int.Parse(m.Groups[2].Value) : 1;
			found = level.Where(t => t.name == name && t.gameObject.activeInHierarchy).ElementAtOrDefault(n - 1);
			if (found == null) return null;
			level = found.Cast<Transform>();
		}
		return found.gameObject;
	}

	static string Click(GameObject go)
	{
		// the plural form: on a placeholder the singular one would add a Button to a Toggle
		Button button = go.GetComponents<Button>().FirstOrDefault();
		Toggle toggle = go.GetComponents<Toggle>().FirstOrDefault();
		if (button != null) button.onClick.Invoke();
		else if (toggle != null) toggle.isOn = !toggle.isOn;
		else if (go.GetComponents<InputField>().Length > 0)
		{
			// a tap on a field: it takes the focus, and the scripts see the press where the field is
			EventSystem.current.SetSelectedGameObject(go);
			PlayerHost.Tap(go.transform.position);
		}
		// the pointer handlers on the object (an EventTrigger beside a Button too) see the press as in Unity
		var data = new PointerEventData(EventSystem.current) { position = go.transform.position };
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is IPointerDownHandler) ((IPointerDownHandler)c).OnPointerDown(data);
			if (c is IPointerUpHandler) ((IPointerUpHandler)c).OnPointerUp(data);
			if (c is IPointerClickHandler) ((IPointerClickHandler)c).OnPointerClick(data);
		}
		return "ok";
	}

	static string Show(string path)
	{
		var roots = path.Length == 0 ? PlayerHost.AllObjects.Where(g => g.transform.parent == null && g.activeInHierarchy) : new[] { Find(path) };
		var lines = roots.SelectMany(root => root.GetComponentsInChildren<Text>()
			.Where(t => !string.IsNullOrEmpty(t.text))
			.Select(t => PathOf(t.transform) + ": " + t.text));
		return string.Join(Environment.NewLine, lines.DefaultIfEmpty("(no text)"));
	}

	static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	static string Call(string rest)
	{
		string[] parts = rest.Split(' ');
		string[] target = parts[0].Split('.');
		string[] values = parts.Skip(1).ToArray();
		Component component = PlayerHost.AllObjects.SelectMany(g => g.GetComponents<Component>())
			.FirstOrDefault(c => c.GetType().Name == target[0]);
		if (component == null) throw new ArgumentException("no " + target[0] + " in the scene");
		MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
			.First(m => m.Name == target[1] && m.GetParameters().Length == values.Length);
		object[] arguments = method.GetParameters().Select((p, i) => p.ParameterType.IsEnum
			? Enum.Parse(p.ParameterType, values[i]) : Convert.ChangeType(values[i], p.ParameterType)).ToArray();
		object result = method.Invoke(component, arguments);
		if (result is IEnumerator) ((MonoBehaviour)component).StartCoroutine((IEnumerator)result);
		else if (result != null) return result.ToString();
		return "ok";
	}
}
