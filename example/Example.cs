// Plays the engine's part: builds each scene's objects with their fields wired as the scene would, runs
// the frames, passes on the player's lines and prints what is on screen after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;

public static class Example
{
	/// <summary>
	/// One frame is a thirtieth of a second, so "wait 1.5" runs Math.Round(1.5 / frame) = 45
	/// frames.
	/// </summary>
	const float frame = 1 / 30f;

	public static void Main()
	{
		Console.WriteLine(Start());
		// The loop ends when input runs out or once Application.Quit has set Engine.quit, so
		// nothing after "onyes" is read.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null; )
		{
			// A bad line, such as an unknown key name for Enum.Parse or a name Find cannot match,
			// prints its error and the loop reads the next line.
			try { Console.WriteLine(Line(line)); }
			catch (Exception e) { Console.WriteLine("can't do '" + line + "': " + e.Message); }
		}
	}

	// The build's scenes, by index; the game starts at 0.
	public static string Start()
	{
		// The order sets each scene's index: AdsManager.Start loads index 1, which must be "menu"
		// here.
		Engine.Start(new List<(string, Action)> { ("preload", Preload), ("menu", Menu), ("levels", Levels), ("level", Level) });
		return Show();
	}

	static void Preload()
	{
		// Its Awake calls DontDestroyOnLoad, so Engine.Load keeps this object when later scenes
		// replace the rest.
		new GameObject("AdsManager").AddComponent<AdsManager>();
	}

	static void Menu()
	{
		Mainmenu menu = new GameObject("Mainmenu").AddComponent<Mainmenu>();
		menu.quitpanel = Hidden("quitpanel");
		menu.gameoneadd = new GameObject("gameoneadd");
	}

	static void Levels()
	{
		Levelsslection levels = new GameObject("Levelsslection").AddComponent<Levelsslection>();
		levels.loadingpanle = new GameObject("loadingpanle");
		// Range(2, 19) yields 2 to 20, so the array holds lock2 to lock20 and level 2's lock sits
		// at index 0.
		GameObject[] locks = Enumerable.Range(2, 19).Select(level => new GameObject("lock" + level)).ToArray();
		// The field is not public, so reflection sets it as the scene would; if it is renamed,
		// GetField gives null and SetValue throws.
		typeof(Levelsslection).GetField("LockedeBtn", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(levels, locks);
	}

	static void Level()
	{
		Gamemanagermain game = new GameObject("Gamemanagermain").AddComponent<Gamemanagermain>();
		game.timermain = 60;
		game.timermaintext = new GameObject("timer").AddComponent<Text>();
		game.airportnew = new GameObject("airportnew").AddComponent<AudioSource>();
		game.airportnew.clip = game.airportsound = new AudioClip { name = "airportsound" };
		game.startpanel = new GameObject("startpanel");
		game.Startpanelinstrctn = Hidden("Startpanelinstrctn");
		game.levelfailpanel = Hidden("levelfailpanel");
		game.pausepanel = Hidden("pausepanel");
		game.quitpanel = Hidden("quitpanel");

		CameraSwitch cameras = new GameObject("CameraSwitch").AddComponent<CameraSwitch>();
		cameras.text = cameras.gameObject.AddComponent<Text>();
		// Only the first camera starts active, so the switch begins on camraone.
		cameras.objects = new[] { new GameObject("camraone"), Hidden("camratwo") };

		// Camera.main looks the camera up by this tag; from a height of 10 its downward rays reach
		// the ground's top face at y 0.5.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 10, 0);
		GameObject ground = new GameObject("ground");
		// The box is centred on the origin, so it spans -50 to 50 in x and z, and the screen point
		// (500, 0) misses it.
		ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		ground.AddComponent<collision>();
		new GameObject("plane") { tag = "Playertest" };
		new GameObject("box");
		new GameObject("target").AddComponent<PlaceTargetWithMouse>();
		new GameObject("reset").AddComponent<LevelReset>();

		// menuUI is a prefab: not in the scene until MenuSceneLoader puts a copy there.
		GameObject menuUI = new GameObject("menuUI"), pauseMenu = new GameObject("PauseMenu");
		menuUI.AddComponent<SceneAndURLLoader>();
		pauseMenu.AddComponent<PauseMenu>();
		pauseMenu.transform.SetParent(menuUI.transform);
		// Taken out of the scene list, the prefab and its child are neither woken nor shown; only
		// the copy from MenuSceneLoader enters the scene.
		Engine.objects.Remove(menuUI);
		Engine.objects.Remove(pauseMenu);
		new GameObject("MenuSceneLoader").AddComponent<MenuSceneLoader>().menuUI = menuUI;
	}

	static GameObject Hidden(string name)
	{
		GameObject o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	static GameObject Find(string name)
	{
		// First throws when no object has the name, which Main reports as a failed line.
		return Engine.objects.First(o => o.name == name);
	}

	// Runs one line the player typed and returns the screen after it.
	public static string Line(string line)
	{
		string[] word = line.Trim().Split(' ');
		switch (word[0])
		{
			case "key":
				// The key counts as down for this one frame only, since Engine.Frame clears it
				// afterwards.
				Input.keyDown = Enum.Parse<KeyCode>(word[1]);
				Engine.Frame(frame);
				break;
			case "mouse":
				Input.mouseButtonDown = 0;
				// The camera maps screen x and y onto world x and z, so "mouse 5 -3" aims at the
				// world's (5, z -3).
				Input.mousePosition = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
				Engine.Frame(frame);
				break;
			case "click":
				Find(word[1]).SendMessage("OnPointerClick", new PointerEventData());
				Engine.Frame(frame);
				break;
			case "collide":
				GameObject one = Find(word[1]), other = Find(word[2]);
				// Both objects get the message, as the engine tells each party to a collision.
				one.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
				other.SendMessage("OnCollisionEnter", new Collision { gameObject = one });
				Engine.Frame(frame);
				break;
			case "wait":
				// "wait 59.9" rounds to 1797 frames; the loop stops early once the game quits.
				for (int i = (int)Math.Round(float.Parse(word[1]) / frame); i > 0 && !Engine.quit; i--) Engine.Frame(frame);
				break;
			default:
				// A button press, with the argument the button passes.
				foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy).ToList())
					o.SendMessage(word[0], word.Length > 1 ? word[1] : null);
				// This settles without a frame: pending Starts and scene loads run, but no Update
				// does.
				Engine.Settle();
				break;
		}
		return Show();
	}

	// The scene, time scale, volume, banner, ads shown since the last screen, and the active objects.
	public static string Show()
	{
		string ads = string.Join(" ", Advertisement.shown);
		// Clearing the list means each screen lists only the ads shown since the last one.
		Advertisement.shown.Clear();
		IEnumerable<string> shown = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name
			+ (o.GetComponent<Text>() != null ? " \"" + o.GetComponent<Text>().text + "\"" : "")
			+ (o.GetComponent<AudioSource>() != null && o.GetComponent<AudioSource>().isPlaying ? " (playing)" : "")
			+ (o.transform.position.Equals(new Vector3()) ? "" : " at " + o.transform.position));
		return "scene " + Engine.current + " " + Engine.scenes[Engine.current].name + " | time scale " + Time.timeScale
			+ " | volume " + AudioListener.volume + " | banner " + (Advertisement.banner ?? "hidden") + " | ads shown " + (ads == "" ? "none" : ads)
			+ (UnityEngine.Screen.sleepTimeout == SleepTimeout.NeverSleep ? " | never dims" : "") + (Engine.quit ? " | quit" : "")
			+ "\n  " + string.Join(", ", shown);
	}
}
