// The engine's part of a run: loads the scene named by the first argument, else the first scene, runs
// frames of 1/30 s in real time and reads the player's commands from standard input, one a line.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Each frame advances the engine by this step, and RunFrames sleeps about the same length so
	/// the game runs in real time.
	/// </summary>
	const float kFrameTime = 1.0f / 30.0f;
	const string kUsage = "commands: tap <path> <handler>, wait <seconds>, back, show <path>, quit";

	public static void Main(string[] args)
	{
		// The save folder is set before any scene loads so that the profile reads and writes
		// there.
		Application.persistentDataPath = Environment.GetEnvironmentVariable("GAME_SAVE_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
		// Scenes must be registered before LoadLevelAsync can name one.
		Scenes.Register();
		Application.LoadLevelAsync(args.Length > 0 ? args[0] : Scenes.kLoadingScene);
		// A tenth of a second rounds to three frames (0.1 × 30), which lets the load run before
		// any command is read.
		RunFrames(0.1f);
		string line;
		// The loop ends at end of input or once the game has quit.
		while (!Application.isQuit && (line = Console.ReadLine()) != null)
		{
			// The line is split at the first space only, leaving the command word and the rest as
			// a single argument.
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1] : string.Empty;
			switch (words[0])
			{
				case "tap":
					// The handler is the last word, so the path before it may contain spaces: "tap
					// UIManager/Bt Ok OnClick" gives the path "UIManager/Bt Ok" and the handler
					// "OnClick".
					int split = argument.LastIndexOf(' ');
					if (split > 0) Tap(Find(argument.Substring(0, split)), argument.Substring(split + 1));
					else Console.WriteLine(kUsage);
					break;
				case "wait":
					RunFrames(float.Parse(argument));
					break;
				case "back":
					// Escape is fed in as a key press, then one frame runs so the scene can react
					// to it.
					Host.PressKey(KeyCode.Escape);
					RunFrames(kFrameTime);
					break;
				case "show":
					Show(Find(argument), string.Empty);
					break;
				case "quit":
					return;
				default:
					// Blank lines are ignored without printing the usage text.
					if (words[0].Length > 0) Console.WriteLine(kUsage);
					break;
			}
		}
	}

	static void RunFrames(float seconds)
	{
		// The frame count is the seconds divided by the frame time, rounded, with at least one:
		// "wait 1" runs 30 frames and "wait 0.01" runs 1.
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / kFrameTime)) && !Application.isQuit; ++i)
		{
			Host.RunFrame(kFrameTime);
			// The sleep is 1000/30 truncated to 33 ms.
			Thread.Sleep((int)(kFrameTime * 1000));
		}
	}

	/// <summary>
	/// A part "Name#n" is the n-th child of that name.
	/// </summary>
	static Transform Find(string path)
	{
		string[] parts = path.Split('/');
		// The first part is looked up with GameObject.Find, and later parts walk down through
		// children.
		Transform current = GameObject.Find(parts[0]).transform;
		for (int i = 1; i < parts.Length; ++i)
		{
			string[] nameAndNumber = parts[i].Split('#');
			// Without "#n" the first matching child is taken, so "Star#2" means the second child
			// named Star.
			int number = nameAndNumber.Length > 1 ? int.Parse(nameAndNumber[1]) : 1;
			Transform next = null;
			for (int child = 0; child < current.childCount && next == null; ++child)
			{
				if (current.GetChild(child).name == nameAndNumber[0] && --number == 0) next = current.GetChild(child);
			}
			// If no child matches, FindChild is tried with the whole part, "#" included.
			current = next ?? current.FindChild(parts[i]);
		}
		return current;
	}

	/// <summary>
	/// As NGUI's click delegates: nothing on a hidden or disabled button, else the handler on the nearest object
	/// from the button up.
	/// </summary>
	static void Tap(Transform button, string handler)
	{
		if (!button.gameObject.activeInHierarchy || !button.GetComponent<UIButton>().isEnabled)
		{
			// An inactive button reports "(hidden)" even when it is also disabled.
			Console.WriteLine(button.gameObject.activeInHierarchy ? "(disabled)" : "(hidden)");
			return;
		}
		// The search walks from the button up through its parents and invokes only the first
		// parameterless instance method with this name, public or not.
		for (Transform current = button; current != null; current = current.parent)
		{
			foreach (Component component in current.gameObject.GetComponents<Component>())
			{
				MethodInfo method = component.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(component, null);
					return;
				}
			}
		}
		Console.WriteLine("(no handler " + handler + ")");
	}

	static void Show(Transform transform, string indent)
	{
		// This uses activeSelf, so children under a hidden parent print without the mark.
		string text = indent + transform.name + (transform.gameObject.activeSelf ? string.Empty : " (hidden)");
		UILabel label = transform.gameObject.GetComponents<UILabel>().Length > 0 ? transform.GetComponent<UILabel>() : null;
		if (label != null) text += " \"" + label.text + "\"";
		UI2DSprite sprite = transform.gameObject.GetComponents<UI2DSprite>().Length > 0 ? transform.GetComponent<UI2DSprite>() : null;
		if (sprite != null && sprite.sprite2D != null) text += " [" + sprite.sprite2D.name + "]";
		if (transform.gameObject.GetComponents<UIButton>().Length > 0 && !transform.GetComponent<UIButton>().isEnabled) text += " (disabled)";
		Console.WriteLine(text);
		// Each level of children is indented two more spaces.
		for (int i = 0; i < transform.childCount; ++i) Show(transform.GetChild(i), indent + "  ");
	}
}
