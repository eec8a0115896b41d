// The start: does the engine's part that the stand-in in stubs/ leaves to its host. It builds the game's
// scenes in code, runs frames, takes the player's input as typed commands and prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Runner
{
	// The labels, fields and buttons last printed, one a line.
	public string screen = "";

	public Runner(string prefsFile)
	{
		PlayerPrefs.file = prefsFile;
		PlayerPrefs.values = null;
		storePlayerController.player = null;
		Engine.Start(Build);
		Engine.Frame();
		Screen();
	}

	public static void Main()
	{
		var runner = new Runner("PlayerPrefs.txt");
		Console.WriteLine(runner.screen);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			var output = runner.Run(line);
			if (output != "")
				Console.WriteLine(output);
		}
	}

	// Runs one command and returns what it prints.
	public string Run(string line)
	{
		var words = line.Split(' ');
		var rest = string.Join(" ", words.Skip(1));
		try
		{
			switch (words[0])
			{
				case "click":
					GUI.clicked = rest;
					break;
				case "type":
					GUI.typed[int.Parse(words[1])] = string.Join(" ", words.Skip(2));
					break;
				case "press":
					Input.held.Add(rest);
					Input.down.Add(rest);
					break;
				case "release":
					Input.held.Remove(rest);
					Input.up.Add(rest);
					break;
				case "axis":
					Input.axes[words[1]] = Number(words[2]);
					break;
				case "wait":
					for (int i = Engine.Frames(Number(rest)); i > 1; i--)
						Engine.Frame();
					break;
				case "hit":
					var a = Find(words[1], null);
					var b = Find(words[2], a);
					a.SendMessage("OnCollisionEnter", new Collision { gameObject = b });
					b.SendMessage("OnCollisionEnter", new Collision { gameObject = a });
					break;
				case "hide":
					Find(rest, null).SendMessage("OnBecameInvisible", null);
					break;
				case "move":
					Find(words[1], null).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
					break;
				case "list":
					return string.Join("\n", Engine.Scene().Select(Describe));
				default:
					return "unknown command: " + words[0];
			}
		}
		catch (ArgumentException e)
		{
			return e.Message;
		}
		// A level that loads at the end of a frame is drawn in the next one.
		if (Engine.Frame())
			Engine.Frame();
		return Screen();
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// The first object of the running scene with that name or tag, other than the one given.
	static GameObject Find(string key, GameObject other)
	{
		return Engine.Scene().FirstOrDefault(g => (g.name == key || g.tag == key) && g != other) ?? throw new ArgumentException("no object: " + key);
	}

	string Screen()
	{
		var drawn = string.Join("\n", GUI.drawn);
		if (drawn == screen)
			return "";
		return screen = drawn;
	}

	static string Describe(GameObject g)
	{
		var text = g.name + " " + g.tag + " " + g.transform.position;
		foreach (var script in g.components.OfType<MonoBehaviour>())
			text += " " + script.GetType().Name;
		if (g.GetComponent(typeof(Renderer)) is Renderer r)
			text += " material " + r.material.name + " texture " + r.material.mainTexture?.name;
		if (g.GetComponent(typeof(Rigidbody)) is Rigidbody body)
			text += " force " + body.force;
		return text;
	}

	static void Build(int level)
	{
		if (level == 0)
		{
			Add<storePlayerController>(Make("PlayerStore", "PlayerStore"));
			var menu = Add<MenuController>(Make("Menu"));
			menu.skinGui = new GUISkin { name = "menu skin" };
			menu.style = new GUIStyle { name = "menu style" };
		}
		else if (level == 4)
		{
			var highscores = Add<highscoreController>(Make("Highscores"));
			highscores.skin = new GUISkin { name = "highscores skin" };
			highscores.style = new GUIStyle { name = "highscores style" };
		}
		else
		{
			// The floor's half length on each level, which levelController's floorBegin and floorEnd match.
			float end = new float[] { 0, 72, 150, 300 }[level];
			var floor = Make("Floor", "Floor");
			floor.transform.position = new Vector3(0, -10, 0);
			floor.transform.localScale = new Vector3(2 * end, 1, 1);
			var tank = Make("Tank", "Tank");
			tank.transform.position = new Vector3(-end, -9, 0);
			Add<tankController>(tank).playerSpeed = 10;
			var camera = Make("Camera", "Untagged", tank);
			var levelC = Add<levelController>(camera);
			Add<cameraController>(camera);
			levelC.skin = new GUISkin { name = "level skin" };
			levelC.style = new GUIStyle { name = "level style" };
			levelC.cloudObjects = new Rigidbody[60];
			levelC.mineObjects = new Rigidbody[5];
			levelC.wall = Prefab("wall", "Untagged");
			Add<wallController>(levelC.wall.gameObject);
			Add<brickController>(Make("brick", "Wall", levelC.wall.gameObject));
			levelC.cloud = Prefab("cloud", "Untagged");
			levelC.mine = Prefab("mine", "Mine");
			Add<mineController>(levelC.mine.gameObject);
			var bomb = Prefab("bomb", "Untagged");
			Add<Renderer>(bomb.gameObject).material = new Material { name = "bomb" };
			var bombC = Add<bombController>(bomb.gameObject);
			bombC.explosion = new Texture { name = "explosion" };
			bombC.bomb2 = new Material { name = "bomb2" };
			levelC.plane = Prefab("plane", "Untagged");
			Add<planeController>(levelC.plane.gameObject).bomb = bomb;
			var projectile = Prefab("projectile", "Untagged");
			Add<projectileController>(projectile.gameObject);
			Add<BarrelShoot>(Make("Barrel", "Untagged", tank)).projectile = projectile;
			Add<leftLimitController>(Make("LeftLimit"));
		}
	}

	static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		var g = new GameObject(name) { tag = tag, prefab = parent != null && parent.prefab };
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	// A prefab with a Rigidbody, kept out of the running scene.
	static Rigidbody Prefab(string name, string tag)
	{
		var g = new GameObject(name) { tag = tag, prefab = true };
		return Add<Rigidbody>(g);
	}

	static T Add<T>(GameObject g) where T : Component
	{
		return (T)g.AddComponent(typeof(T));
	}
}
