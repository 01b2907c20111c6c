using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state for the whole process, as they do across scene loads in the game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example host does and plays its commands.</summary>
public static class Game
{
	static bool registered;

	/// <summary>A launch on a new device: empty PlayerPrefs (or the given ones), then MainMenu.</summary>
	public static void Launch(Action prefs = null)
	{
		if (!registered) { Scenes.Register(); registered = true; }
		PlayerPrefs.DeleteAll();
		prefs?.Invoke();
		Time.timeScale = 1;
		Engine.quit = false;
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// A later launch, after LoadXML stored the ads configuration: a new IntegrationManager reads the
	/// ad ids, and a new AllAds (its static state cleared, as in a new process) starts AdMob, Heyzap
	/// and Unity Ads with them.
	/// </summary>
	public static void LaunchWithAds(Action prefs = null)
	{
		if (IntegrationManager.Instance != null) UnityEngine.Object.Destroy(IntegrationManager.Instance.gameObject);
		if (AllAds.instance != null) UnityEngine.Object.Destroy(AllAds.instance.gameObject);
		typeof(AllAds).GetField("ObjCreated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
		Launch(() =>
		{
			PlayerPrefs.SetString("AdmobBannerID", "banner-id");
			PlayerPrefs.SetString("AdmobInterstitials", "interstitial-id");
			PlayerPrefs.SetString("Heyzap", "heyzap-id");
			PlayerPrefs.SetString("Unity", "unity-id");
			prefs?.Invoke();
		});
		Play("wait 0.1");
	}

	/// <summary>Plays the example host's commands, one a line.</summary>
	public static void Play(params string[] commands)
	{
		foreach (string command in commands) Program.Execute(command);
	}

	/// <summary>Plays the commands and returns what the run printed.</summary>
	public static string Heard(params string[] commands) { return Heard(() => Play(commands)); }

	/// <summary>Runs the action and returns what the run printed.</summary>
	public static string Heard(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { run(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static GameObject Obj(string name) { return Engine.FindAny(name); }
	public static bool Shown(string name) { return Obj(name) != null && Obj(name).activeInHierarchy; }
	public static string Label(string name) { return Obj(name).GetComponent<Text>().text; }
	public static string Picture(string name) { return Obj(name).GetComponent<Image>().sprite.name; }
	public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	/// <summary>From the menu into a level: mission mode, level, and the first frames.</summary>
	public static void StartLevel(int mode, int level)
	{
		Play("click UIController MissionModeSelected " + mode, "click LevelSelection LevelSelected " + level, "wait 0.1");
	}
}
