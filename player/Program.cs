/*
 * Reads saved PlayerPrefs from a key=value text file, opens the first registered scene, then plays
 * commands read one a line from standard input until input ends or a command reports that the game
 * has ended. Each command runs inside Engine.Run, so an exception is printed and the loop goes on,
 * and the prefs file is rewritten after every command. Do turns each command into engine frames,
 * taps, key releases or scene loads, and Show prints the open scene's object tree.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: opens Splash and plays the game from commands typed one a line.
/// </summary>
public static class Program
{
	const string prefsFile = "PlayerPrefs.txt";

	public static void Main()
	{
		if (File.Exists(prefsFile))
			foreach (var pair in File.ReadAllLines(prefsFile).Select(line => line.Split('=')))
				PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
		Start();
		string command;
		bool playing = true;
		while (playing && (command = Console.ReadLine()) != null) {
			// If Do throws, playing keeps its last value, so the loop continues.
			Engine.Run(() => playing = Do(command));
			File.WriteAllLines(prefsFile, PlayerPrefs.ints.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static void Start()
	{
		// Registering only when the list is empty lets Start run again, reopening index 0, without
		// adding the scenes twice.
		if (Engine.scenes.Count == 0)
			Scenes.Register();
		Engine.Open(0);
	}

	/// <summary>Plays one command; false once the game has ended.</summary>
	public static bool Do(string command)
	{
		// A count of 2 keeps everything after the first word as the argument, so "tap Level 3"
		// looks up "Level 3"; a blank line gives no words and reaches case null.
		var words = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words.FirstOrDefault()) {
		case "tap":
			Engine.Frame(() => {
				var button = GameObject.Find(argument)?.GetComponent<Button>();
				if (button == null)
					Console.WriteLine("No active button " + argument);
				else if (button.interactable)
					button.onClick();
			});
			break;
		case "wait":
			// Seconds become whole frames: "wait 2.9" gives round(2.9 × 60) = 174 frames, and the
			// loop stops early once Application.Quit has set Engine.quit.
			for (int i = (int)Math.Round(float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture) / Engine.frame); i > 0 && !Engine.quit; i--)
				Engine.Frame();
			break;
		case "key":
			// Engine.Frame clears released after LateUpdate, so the key counts as released for
			// this one frame only.
			Engine.released = Enum.Parse<KeyCode>(argument);
			Engine.Frame();
			break;
		case "finish":
			Engine.Frame(() => UnityEngine.Object.FindObjectOfType<Gameplay>().Win());
			break;
		case "load":
			Engine.Open(Engine.scenes.FindIndex(s => s.Key == argument));
			break;
		case "show":
			Show();
			break;
		case "gizmos":
			Engine.Send("OnDrawGizmos");
			break;
		case "quit":
			return false;
		case null:
			break;
		default:
			Console.WriteLine("Commands: tap NAME, wait S, key R, finish, load SCENE, show, gizmos, quit");
			break;
		}
		return !Engine.quit;
	}

	static void Show()
	{
		Console.WriteLine("Scene: " + Engine.scenes[Engine.open].Key);
		foreach (var root in Engine.objects.Where(o => o.transform.parent == null))
			Show(root.transform, "  ");
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.ints.Select(p => p.Key + "=" + p.Value)));
	}

	static void Show(Transform item, string indent)
	{
		var o = item.gameObject;
		string line = indent + o.name + (o.activeSelf ? "" : " (inactive)") + " at " + item.position;
		if (o.GetComponent<Text>() != null)
			line += " text \"" + o.GetComponent<Text>().text + "\"";
		if (o.GetComponent<Image>() != null)
			line += " fill " + o.GetComponent<Image>().fillAmount + (o.GetComponent<Image>().sprite == null ? "" : " sprite " + o.GetComponent<Image>().sprite.name);
		if (o.GetComponent<Button>() != null)
			line += o.GetComponent<Button>().interactable ? " interactable" : " not interactable";
		if (o.GetComponent<AudioSource>() != null)
			line += o.GetComponent<AudioSource>().isPlaying ? " playing" : " stopped";
		Console.WriteLine(line);
		for (int i = 0; i < item.childCount; i++)
			Show(item.GetChild(i), indent + "  ");
	}
}
