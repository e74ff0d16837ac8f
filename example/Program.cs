// The start: does the host's part. It builds the two scenes with the fields that the engine's
// inspector would set, and plays frames from commands typed on standard input, printing after each
// what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public const float Step = 1 / 50f;
	static Camera view;

	public static void Main()
	{
		Console.WriteLine(Start());
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
	}

	public static string Start()
	{
		Screen.width = 1024;
		Screen.height = 768;
		Application.levels["Menu"] = MenuScene;
		Application.levels["Drunken Pirates"] = GameScene;
		Application.LoadLevel("Menu");
		Engine.Frame(0);
		Engine.Frame(Step);
		return Print();
	}

	/// <summary>wait S, click X Y (top-left origin), hold LeftArrow|RightArrow S, type TEXT (\b a backspace).</summary>
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ');
		float a = 0, b = 0;
		KeyCode key;
		if (words[0] == "wait" && words.Length == 2 && Number(words[1], out a))
			Play(a);
		else if (words[0] == "click" && words.Length == 3 && Number(words[1], out a) && Number(words[2], out b))
		{
			Input.mousePosition = new Vector3(a, Screen.height - b, 0);
			Input.mouseDown = true;
			Engine.Frame(Step);
		}
		else if (words[0] == "hold" && words.Length == 3 && Enum.TryParse(words[1], out key) && Enum.IsDefined(key) && Number(words[2], out a))
		{
			Input.held.Add(key);
			Play(a);
			Input.held.Remove(key);
		}
		else if (words[0] == "type" && words.Length > 1)
		{
			Input.inputString = line.Trim().Substring(5).Replace("\\b", "\b");
			Engine.Frame(Step);
		}
		else
			return "wrong command: " + line;
		return Print();
	}

	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static void Play(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / Step); frame++)
			Engine.Frame(Step);
	}

	/// <summary>The last frame's GUI, where each object with a collider appears (the renderer's plain stand-in), the sky and the sounds since the last print.</summary>
	static string Print()
	{
		var shown = new List<string>();
		foreach (GameObject go in view == null ? new List<GameObject>() : Engine.Live())
		{
			Vector3 pixel = view.WorldToScreenPoint(go.transform.position);
			if (go.GetComponent<Collider>() != null && pixel.z > 0 && pixel.x >= 0 && pixel.x < Screen.width && pixel.y > 0 && pixel.y <= Screen.height)
				shown.Add(go.name + " " + Math.Round(pixel.x) + "," + Math.Round(Screen.height - pixel.y));
		}
		string text = "gui: " + string.Join("; ", GUI.drawn).Replace("\n", "\\n")
			+ "\nview: " + string.Join("; ", shown)
			+ "\nsky: " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name) + ", fog " + (RenderSettings.fog ? "on" : "off") + ", cursor " + (Screen.showCursor ? "shown" : "hidden")
			+ "\nsounds: " + string.Join("; ", Engine.sounds);
		Engine.sounds.Clear();
		return text;
	}

	public static void MenuScene()
	{
		view = null;
		GameObject menu = new GameObject("menu");
		menu.AddComponent<Menu>();
		menu.AddComponent<SoundManager>();
		menu.AddComponent<AudioSource>();
		new GameObject("ship").AddComponent<TangageMenu>();
	}

	public static void GameScene()
	{
		GameObject explosion = new GameObject("explosion");
		explosion.asset = true;
		GameObject boat = new GameObject("boat");
		boat.asset = true;
		GameObject hull = Box("hull", boat.transform, new Vector3(), new Vector3(6, 2, 8), true);
		BoatManager boatManager = hull.AddComponent<BoatManager>();
		boatManager.explosion = explosion;
		hull.AddComponent<AudioSource>();
		GameObject pirate = Box("pirate", boat.transform, new Vector3(0, 2, 0), new Vector3(4, 1, 2), true);
		PirateManager pirateManager = pirate.AddComponent<PirateManager>();
		pirateManager.bottleEnnemi = Bottle("ennemyBottle");
		pirateManager.explosion = explosion;
		pirateManager.BoatM = boatManager;
		pirate.AddComponent<AudioSource>();

		GameObject manager = new GameObject("manager");
		manager.AddComponent<GameManager>().boat = boat;
		manager.AddComponent<GUIManager>();
		manager.AddComponent<SoundManager>();
		manager.AddComponent<AudioSource>();

		// The camera and the launcher ride behind and above the player, so a bottle flies along the click's ray.
		GameObject player = Box("player", null, new Vector3(), new Vector3(4, 2, 6), false);
		BateauPlayer bateauPlayer = player.AddComponent<BateauPlayer>();
		view = Box("camera", player.transform, new Vector3(0, 3, -8), new Vector3(), false).AddComponent<Camera>();
		bateauPlayer.mainCamera = view;
		bateauPlayer.bottle = Bottle("bottle");
		bateauPlayer.posLanceur = Box("launcher", player.transform, new Vector3(0, 3, -8), new Vector3(), false);
		player.AddComponent<AudioSource>();
		player.AddComponent<Tangage>();
		Box("fond", null, new Vector3(0, 0, -15), new Vector3(200, 20, 2), true).tag = "fond";
	}

	/// <summary>A placed object; with a size, a box collider too.</summary>
	static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = position;
		if (size.x > 0)
		{
			Collider box = go.AddComponent<Collider>();
			box.size = size;
			box.isTrigger = trigger;
		}
		return go;
	}

	static GameObject Bottle(string tag)
	{
		GameObject bottle = Box(tag, null, new Vector3(), new Vector3(1, 1, 1), true);
		bottle.tag = tag;
		bottle.asset = true;
		bottle.AddComponent<Rigidbody>();
		bottle.AddComponent<BottleManager>();
		return bottle;
	}
}
