using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the host, as the typed commands do, and keeps what it printed.</summary>
static class Play
{
	public static string Capture(Action act)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try {
			act();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static string Run(params string[] commands) => Capture(() => Array.ForEach(commands, Host.Do));

	/// <summary>A new run with no saved preferences, past the loading screen, at the main menu.</summary>
	public static void Menus(int currentLevel = 0)
	{
		Capture(() => Host.Start(null));
		if (currentLevel > 0)
			PlayerPrefs.SetInt("PlayerCurrentLevel", currentLevel);
		Run("wait 1.1");
	}

	/// <summary>A new run with the given level loaded, as a level button does.</summary>
	public static string Level(int level, string scene = "VillageZone") => Capture(() => {
		Host.Start(null);
		PlayerPrefs.SetInt("PlayerLoadLevel", level);
		SceneManager.LoadScene(scene);
		Host.Do("wait 1");
	});

	public static GameObject Find(string name) => GameObject.Find(name);
	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	public static Vector3 Ball => Find("Roller").transform.position;
	public static float Y(string name) => Find(name).transform.position.y;
	public static int Lives => GameManager.RemainingLives();
	public static string[] ObstaclesShown => Find("LevelObstacles").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
	public static int Effects => Loop.objects.Count(g => g.name == "KillEffect" && g.transform.parent == null);
	public static bool Paused => Get<GameManager>("GameManager").isGamePaused();
}
