// The start: plays the engine's part. It builds the scenes the scripts load by name, runs
// frames on the engine stand-in, and turns typed commands into the touches, key presses and
// contacts that a phone and its physics would give.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
	static void Main()
	{
		Start("PlayerPrefs.txt");
		string line;
		while (!Loop.quit && (line = Console.ReadLine()) != null)
			Do(line);
		if (!Loop.quit)
			Application.Quit();
	}

	/// <summary>Reads the saved preferences (none for a null file) and opens the loading screen.</summary>
	public static void Start(string prefsFile)
	{
		Register();
		Loop.quit = false;
		PlayerPrefs.Load(prefsFile);
		Loop.Load("Loading");
	}

	public static void Frames(float seconds)
	{
		for (var i = 0; i < Math.Round(seconds / Loop.step) && !Loop.quit; i++)
			Loop.Step();
	}

	/// <summary>Runs one typed command; a command that gives input then runs 1 s of frames.</summary>
	public static void Do(string line)
	{
		var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		var arg = words.Length > 1 ? words[1].Trim() : "";
		float seconds = 0;
		if (words.Length == 0)
			return;
		if ((words[0] == "wait" || words[0] == "left" || words[0] == "right") && !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Console.WriteLine("a number of seconds is needed: " + line);
			return;
		}
		switch (words[0]) {
			case "wait":
				Frames(seconds);
				return;
			case "show":
				if (arg == "")
					Show();
				else
					Show(arg);
				return;
			case "tap":
				if (!Tap(arg))
					return;
				break;
			case "back":
				Input.keysDown.Add(KeyCode.Escape);
				Loop.Step();
				Input.keysUp.Add(KeyCode.Escape);
				Loop.Step();
				break;
			case "left":
			case "right":
				var ball = Control<ballControl2d>("Roller");
				if (ball == null)
					return;
				ball.StartMoving(words[0] == "left" ? -1 : 1);
				Frames(seconds);
				ball.StartMoving(0);
				break;
			case "jump":
				var jumper = Control<ballControl2d>("Roller");
				if (jumper == null)
					return;
				jumper.Jump(true);
				Frames(0.1f);
				jumper.Jump(false);
				break;
			case "pause":
				var manager = Control<GameManager>("GameManager");
				if (manager == null)
					return;
				manager.PauseGame();
				break;
			case "touch":
			case "leave":
				if (!Contact(arg, words[0] == "touch"))
					return;
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		Frames(1);
	}

	static GameObject Found(string name)
	{
		var g = name == "" ? null : GameObject.Find(name);
		if (g == null)
			Console.WriteLine("not found: " + name);
		return g;
	}

	/// <summary>The on-screen controls live under _GUI: while the game hides it, they do nothing.</summary>
	static T Control<T>(string name) where T : Component
	{
		if (GameObject.Find("_GUI") == null) {
			Console.WriteLine("the on-screen controls are hidden");
			return null;
		}
		return Found(name)?.GetComponent<T>();
	}

	/// <summary>A finger press where the object appears through the camera the scene's script casts rays with.</summary>
	static bool Tap(string name)
	{
		var target = Found(name);
		var camera = (GameObject.Find("HUDCamera") ?? GameObject.Find("Main Camera"))?.GetComponent<Camera>();
		if (target == null || camera == null)
			return false;
		var unit = camera.orthographicSize * 2 / Screen.height;
		var offset = target.transform.position - camera.transform.position;
		Input.mousePosition = new Vector3(offset.x / unit + Screen.width / 2f, offset.y / unit + Screen.height / 2f, 0);
		Input.mouseDown = true;
		Loop.Step();
		Loop.Step();
		Loop.Step();
		Input.mouseUp = true;
		Loop.Step();
		return true;
	}

	/// <summary>The ball touches or leaves the object: a trigger message where its collider is a trigger, else a collision.</summary>
	static bool Contact(string name, bool enter)
	{
		var target = Found(name);
		var roller = Found("Roller");
		if (target == null || roller == null)
			return false;
		if (target.GetComponent<Collider2D>()?.isTrigger == true)
			target.SendMessage(enter ? "OnTriggerEnter2D" : "OnTriggerExit2D", roller.GetComponent<Collider2D>());
		else
			target.SendMessage(enter ? "OnCollisionEnter2D" : "OnCollisionExit2D", new Collision2D { gameObject = roller });
		return true;
	}

	/// <summary>A panel is on screen at y = 0; a group of panels, such as the level lists, is looked into.</summary>
	static void Panels(Transform group)
	{
		foreach (Transform panel in group)
			if (panel.position.y == 0 && panel.Find("Buttons") != null)
				Console.WriteLine("menu " + panel.name);
			else if (panel.position.y == 0)
				Panels(panel);
	}

	static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

	/// <summary>Each object NAME names, inactive ones too, but not the prefabs: where it is, whether it is seen, its tint and its animation flags.</summary>
	static void Show(string name)
	{
		var found = Loop.objects.Where(g => ("/" + Path(g.transform)).EndsWith("/" + name) && !Path(g.transform).StartsWith("Prefabs/")).ToArray();
		if (found.Length == 0)
			Console.WriteLine("not found: " + name);
		foreach (var g in found) {
			var sprite = g.GetComponent<SpriteRenderer>();
			var line = $"{g.name} at {g.transform.position}, {(g.activeInHierarchy && sprite?.enabled != false ? "shown" : "hidden")}";
			if (sprite != null && Math.Min(sprite.color.r, Math.Min(sprite.color.g, Math.Min(sprite.color.b, sprite.color.a))) < 1)
				line += $", tint ({sprite.color.r}, {sprite.color.g}, {sprite.color.b}, {sprite.color.a})";
			var flags = g.GetComponent<Animator>()?.bools.Where(b => b.Value).Select(b => b.Key);
			if (flags?.Any() == true)
				line += ", " + string.Join(" ", flags);
			Console.WriteLine(line);
		}
	}

	/// <summary>What a player would see.</summary>
	static void Show()
	{
		Console.WriteLine($"scene {Loop.scene} at {Time.time:0.00} s");
		foreach (var group in new[] { "MenuGroup", "LocalMenuGroup" }.Select(GameObject.Find).Where(g => g != null))
			Panels(group.transform);
		foreach (var text in Loop.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null))
			Console.WriteLine($"text {text.name}: {text.text}");
		var lives = Loop.objects.Where(g => g.name.StartsWith("Life") && g.transform.parent?.name == "HUD_Lives").ToArray();
		if (lives.Length > 0 && GameObject.Find("_GUI") != null)
			Console.WriteLine($"lives {lives.Count(g => g.activeSelf)}");
		var roller = Loop.objects.FirstOrDefault(g => g.name == "Roller");
		if (roller != null)
			Console.WriteLine($"ball at {roller.transform.position}, velocity {(Vector3)roller.GetComponent<Rigidbody2D>().velocity}, {(roller.activeSelf ? "in play" : "hidden")}");
		Console.WriteLine("camera at " + GameObject.Find("Main Camera")?.transform.position);
		Console.WriteLine("prefs " + string.Join(", ", PlayerPrefs.values.Select(p => $"{p.Key}={p.Value}")));
	}
}
