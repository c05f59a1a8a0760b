using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Engine and GameManager state is static: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the player's scenes as a user does, from a fresh install.</summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		PlayerPrefs.ints.Clear();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Engine.quit = false;
		Console.SetOut(output);
		Launch();
	}

	/// <summary>A new start of the program: Splash, and the menu's first opening of this launch.</summary>
	protected static void Launch()
	{
		MainMenu.soundIsFirstTime = true;
		Program.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
			Program.Do(command);
	}

	protected static void StartLevel(int level)
	{
		PlayerPrefs.SetInt("level" + level, 0);
		Do("load LevelSelection", "wait 0.1", "tap Level" + level, "wait 3.1");
	}

	/// <summary>How many times the game printed this.</summary>
	protected int Count(string printed) { return output.ToString().Split(printed).Length - 1; }

	protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static Gameplay Level { get { return UnityEngine.Object.FindObjectOfType<Gameplay>(); } }
}
