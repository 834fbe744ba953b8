// The host: it does the Unity engine's part for the game's scripts on the stand-in engine
// (stubs/UnityEngine). It boots the scene list of Scenes.cs, runs frames and turns the commands typed
// on standard input, one a line, into the player's clicks, keys and contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Resets the player loop to the scene list, then turns each input line into an engine action until
/// input ends or Quit sets ended. Most commands set Input state or send a message to active objects
/// and then call Step, so the scripts react within the same frame. The show command prints the
/// active object trees with their UI, body and audio state.
/// </summary>
public static class Game
{
	public static void Main()
	{
		Boot();
		string line;
		while (!Application.ended && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Boot()
	{
		// Makes float.Parse of the axis and wait arguments, and the numbers that show prints, use
		// a dot as the decimal sign on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		SceneManager.Reset(Scenes.BuildOrder);
		Step();
	}

	// One frame; when it loads a scene, one more, so the new scene has started.
	static void Step()
	{
		if (SceneManager.Frame())
			SceneManager.Frame();
	}

	public static void Run(string line)
	{
		var words = line.Trim().Split(' ');
		var what = words.Length > 1 ? words[1] : "";
		var player = GameObject.FindWithTag("Player");
		switch (words[0])
		{
			case "click":
				var name = what.Split('.');
				// The argument is split at dots: name[0] is looked up as a type in the assembly
				// that holds Manager, and name.Last() is the message, so with no dot the one word
				// is both.
				var type = typeof(Manager).Assembly.GetType(name[0]);
				var script = type == null ? null : (Component) Object.FindObjectOfType(type);
				if (!script)
					Console.WriteLine("Error: no active " + name[0]);
				else
					script.gameObject.SendMessage(name.Last());
				Step();
				break;
			case "key":
				// The key is held for one frame only: during Step GetKeyDown sees it as new, and
				// the EndFrame after removing it clears the previous-frame set, so the next key
				// command with the same name is a new press again.
				Input.keys.Add(what);
				Step();
				Input.keys.Remove(what);
				Input.EndFrame();
				break;
			case "axis":
				Input.axes[what] = float.Parse(words[2]);
				break;
			case "mouse":
				Input.mouse[0] = what == "1";
				break;
			case "wait":
				// One loop runs one 0.02 s frame, so wait 1 runs 50 frames; Frame is called
				// directly, so after a scene load the loop simply goes on in the new scene.
				for (int i = (int) Math.Round(float.Parse(what) / 0.02); i > 0 && !Application.ended; i--)
					SceneManager.Frame();
				break;
			case "hit":
				var other = GameObject.FindWithTag(what);
				if (!other || !player)
					Console.WriteLine("Error: no active " + (other ? "Player" : what));
				else
				{
					player.SendMessage("OnCollisionEnter", new Collision(other));
					other.SendMessage("OnCollisionEnter", new Collision(player));
				}
				Step();
				break;
			case "touch":
				var trigger = GameObject.Find(what) ?? GameObject.FindWithTag(what);
				if (!trigger || !player)
					Console.WriteLine("Error: no active " + (trigger ? "Player" : what));
				else
				{
					player.SendMessage("OnTriggerEnter", ColliderOf(trigger));
					trigger.SendMessage("OnTriggerEnter", ColliderOf(player));
				}
				Step();
				break;
			case "show":
				Console.WriteLine("scene " + SceneManager.scenes[Application.loadedLevel].name);
				foreach (var root in SceneManager.objects.Where(g => g.transform.parent == null))
					Show(root, "");
				break;
			case "quit":
				Application.Quit();
				break;
			case "":
				break;
			default:
				Console.WriteLine("Error: unknown command " + words[0]);
				break;
		}
	}

	static Collider ColliderOf(GameObject g) => g.GetComponent<Collider>() ?? g.AddComponent<Collider>();

	static void Show(GameObject g, string indent)
	{
		if (!g.activeSelf)
			return;
		var line = indent + g.name + " " + g.transform.position;
		foreach (var component in g.GetComponents(typeof(Component)))
			line += component switch
			{
				Text text when text.enabled => " text \"" + text.text + "\"",
				Slider slider => " slider " + slider.value + "/" + slider.maxValue,
				Image image => " image " + image.color + " " + image.sprite?.name,
				Rigidbody body => " velocity " + body.velocity,
				AudioSource audio => " pitch " + audio.pitch,
				_ => ""
			};
		Console.WriteLine(line);
		foreach (Transform child in g.transform)
			Show(child.gameObject, indent + "  ");
	}
}
