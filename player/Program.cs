// The start: does the Unity player's part. It registers the scenes, loads Menu and runs frames, driven by
// commands on standard input (wait S, key K, click NAME, mouse X Y down|move|up, look, quit).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	/// <summary>
	/// Scene names. Start gives each one a builder that reads Scenes/NAME.json next to the
	/// executable.
	/// </summary>
	static readonly string[] Scenes = { "Menu", "Loading", "Main" };

	public static void Main(string[] args)
	{
		// Start comes before Run, so Menu is loaded and one frame has run before the first command
		// is read.
		Start();
		Run(Console.In, Console.Out);
	}

	/// <summary>
	/// Registers each scene's builder (its root objects from Scenes/NAME.json) and loads Menu.
	/// </summary>
	public static void Start()
	{
		foreach (var scene in Scenes)
		{
			// The path is declared inside the loop, so each builder lambda keeps its own file. The
			// file is read only when its builder is called.
			var file = Path.Combine(AppContext.BaseDirectory, "Scenes", scene + ".json");
			Headless.RegisterScene(scene, () => Headless.Instantiate(file));
		}
		SceneManager.LoadScene("Menu");
		Headless.Frame();
	}

	public static void Run(TextReader input, TextWriter output)
	{
		string line;
		// QuitRequested is checked before each read. The loop also ends on a quit command or at
		// the end of input.
		while (!Headless.QuitRequested && (line = input.ReadLine()) != null)
		{
			// Runs of spaces collapse, and a blank line is skipped.
			var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			switch (words[0])
			{
			case "quit":
				return;
			case "wait":
				// Seconds are parsed with the invariant culture, so "wait 0.5" means half a second
				// in every locale.
				Headless.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "key":
				// Key names match case-insensitively, so "key space" gives KeyCode.Space.
				Headless.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				Headless.Frame();
				break;
			case "click":
				// The remaining words are joined with single spaces, so "click Play  Button" looks
				// for "Play Button".
				Click(string.Join(" ", words.Skip(1)), output);
				break;
			case "mouse":
				Mouse(words);
				Headless.Frame();
				break;
			case "look":
				foreach (var root in Headless.Roots)
				{
					Look(root.transform, 0, output);
				}
				break;
			default:
				output.WriteLine("unknown command: " + line);
				break;
			}
		}
	}

	static void Click(string name, TextWriter output)
	{
		var target = GameObject.Find(name);
		if (target == null)
		{
			output.WriteLine("nothing to click: " + name);
			return;
		}
		target.SendMessage("OnClick");
		var button = target.GetComponent<UnityEngine.UI.Button>();
		if (button != null)
		{
			button.onClick.Invoke();
		}
		Headless.Frame();
	}

	static void Mouse(string[] words)
	{
		float x = float.Parse(words[1], CultureInfo.InvariantCulture);
		float y = float.Parse(words[2], CultureInfo.InvariantCulture);
		// Any action other than down or up, "move" included, is treated as a move.
		switch (words[3])
		{
		case "down": Headless.MouseDown(x, y); break;
		case "up": Headless.MouseUp(x, y); break;
		default: Headless.MouseMove(x, y); break;
		}
	}

	static void Look(Transform t, int depth, TextWriter output)
	{
		// An inactive object is skipped along with its whole subtree.
		if (!t.gameObject.activeSelf)
		{
			return;
		}
		var text = t.GetComponent<tk2dTextMesh>()?.text ?? t.GetComponent<UILabel>()?.text ?? t.GetComponent<UnityEngine.UI.Text>()?.text;
		// Each level of depth indents by two spaces. For example, a depth-2 label prints as "
		// Title: Hello", and empty text adds nothing.
		output.WriteLine(new string(' ', depth * 2) + t.name + (string.IsNullOrEmpty(text) ? "" : ": " + text));
		for (int i = 0; i < t.childCount; i++)
		{
			Look(t.GetChild(i), depth + 1, output);
		}
	}
}
