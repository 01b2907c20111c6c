using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers the scenes, names the PlayerPrefs file, loads MainMenu and plays one
/// command a line from standard input until quit or end of input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.UseFile(args.Length > 0 ? args[0] : "playerprefs.txt");
		if (args.Length > 1) AndroidNotificationManager.launchNotificationId = int.Parse(args[1]);
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// As Unity does, an exception in a script is logged and the game goes on.
			try { Execute(line); }
			catch (Exception e) { Debug.LogError((e.InnerException ?? e).ToString()); }
		}
	}

	/// <summary>Plays one command, as the README's table gives it.</summary>
	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "click": Click(arg, words.Length > 2 ? words[2] : null, words.Length > 3 ? string.Join(" ", words.Skip(3)) : null); break;
			case "open": Any(arg)?.SetActive(true); break;
			case "close": Any(arg)?.SetActive(false); break;
			case "enter": Touch(arg, "OnTriggerEnter", o => o.GetComponent<Collider>()); break;
			case "exit": Touch(arg, "OnTriggerExit", o => o.GetComponent<Collider>()); break;
			case "hit": Touch(arg, "OnCollisionEnter", o => new Collision(o)); break;
			case "wait": Engine.Run(float.Parse(arg)); break;
			case "key": Input.PressKey(Enum.Parse<KeyCode>(arg)); break;
			case "drag": Input.Drag(float.Parse(arg)); break;
			case "tilt": Input.Tilt(float.Parse(arg)); break;
			case "pause": Engine.SendPause(true); break;
			case "resume": Engine.SendPause(false); break;
			case "screen": Screen(); break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static GameObject Any(string name)
	{
		GameObject go = Engine.FindAny(name);
		if (go == null) Console.WriteLine("no object " + name);
		return go;
	}

	static GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object " + name);
		return go;
	}

	/// <summary>A button: calls the method on the object's components, the argument converted to its parameter type.</summary>
	static void Click(string name, string method, string arg)
	{
		GameObject go = Active(name);
		if (go == null) return;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			MethodInfo m = mb.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) continue;
			object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType) };
			m.Invoke(mb, args);
			return;
		}
		Console.WriteLine("no method " + method + " on " + name);
	}

	/// <summary>The player's car touches the object.</summary>
	static void Touch(string name, string message, Func<GameObject, object> with)
	{
		GameObject target = Active(name);
		PlayerController car = UnityEngine.Object.FindObjectOfType<PlayerController>();
		if (target == null || car == null) return;
		car.gameObject.SendMessage(message, with(target));
	}

	/// <summary>Prints each active object that shows a Text or an Image.</summary>
	static void Screen()
	{
		foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
		{
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			if (text != null) Console.WriteLine(go.name + ": " + text.text.Replace("\n", " | "));
			else if (image != null && image.enabled) Console.WriteLine(go.name + ": [" + image.sprite + "]");
		}
	}
}
