// The host example plays the engine's part: it builds each scene of the build list in code, wired as
// the scripts expect, runs the frames and feeds the player's input from standard input, a command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Every object the scene builders make, by name, so later World, Ui and Wire calls for the
	/// same name reuse one object; it is cleared at each scene load, so names never carry from one
	/// scene to the next.
	/// </summary>
	static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	/// <summary>
	/// Root of the current scene's screen elements: new Ui elements are parented here and Show
	/// walks it, so it is null until Start has built the first scene.
	/// </summary>
	static GameObject canvas;
	/// <summary>
	/// Keeps a second Start from appending the whole build list again.
	/// </summary>
	static bool registered;

	public static void Main(string[] args)
	{
		// The prefs file is the argument after --prefs; with no such argument, or --prefs given
		// last, FirstOrDefault gives null and the file under local application data is used.
		PlayerPrefs.path = args.SkipWhile(a => a != "--prefs").Skip(1).FirstOrDefault()
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VRBikeRacing", "prefs.txt");
		Application.isEditor = args.Contains("--editor");
		// These flags set globals the scripts read, so they are set before Start builds the splash
		// scene.
		if (args.Contains("--offline")) Application.internetReachability = NetworkReachability.NotReachable;
		if (args.Contains("--joystick")) Input.joysticks = new[] { "gamepad" };
		Start();
		Console.WriteLine(Show());
		// Runs until input ends or a script calls Application.Quit; each command is echoed above
		// the screen it produced.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null; )
		{
			Do(line);
			Console.WriteLine("> " + line + "\n" + Show());
		}
	}

	// Registers the build list once and loads its first scene, the splash.
	public static void Start()
	{
		if (!registered)
		{
			registered = true;
			Scene("Splash", () => World("splash").AddComponent<splashTexture>());
			Scene("MainMenu", Menu);
			Scene("ModeMenu", Menu);
			Scene("GamePlay", () => Race(125, new Vector3(0, 8.342f, 0), 3.5f));
			Scene("snowLevel", () => Race(125, new Vector3(640, 368.33f, 0), 3.5f));
			Scene("Forest", () => Race(165, new Vector3(640, 368.76f, 0), 7f));
			Scene("AdScene", () => { World("immersiveAd").AddComponent<showImmersvAD>(); AdButtons(); });
			foreach (string ad in new[] { "InterstitialScene", "GVR Ad Scene", "RewardDemoScene", "Standard_sample", "CubeDemoScene" })
				Scene(ad, AdButtons);
		}
		// Clearing quit and all held input lets Start be called again to restart from the splash;
		// Engine.Load(0) builds the splash at once, before any frame runs.
		Engine.quit = false;
		Input.Clear();
		Engine.Load(0);
	}

	public static void Do(string line)
	{
		// Splitting on the first space only lets the argument itself hold spaces.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			// Number parses with the invariant culture, so "wait 1.5" runs 150 frames of 0.01
			// seconds.
			case "wait": Engine.Run(Number(arg)); break;
			// The first frame sees the key newly down and held; the second sees it released, so
			// one press reaches both GetKeyDown and GetButton readers.
			case "press": Input.Hold(arg); Engine.Frame(); Input.Release(arg); Engine.Frame(); break;
			case "hold": Input.Hold(arg); break;
			case "release": Input.Release(arg); break;
			// The value follows the last space and the name is everything before it: "axis Mouse X
			// 0.5" sets "Mouse X" to 0.5.
			case "axis": Input.SetAxis(arg.Substring(0, arg.LastIndexOf(' ')), Number(arg.Substring(arg.LastIndexOf(' ') + 1))); break;
			case "tilt": Input.acceleration = new Vector3(Number(arg), 0, 0); break;
			// A scene load that the clicked method requests happens at the end of the first frame,
			// so the second frame runs the new scene's Start and Update.
			case "click": Click(arg); Engine.Frame(); Engine.Frame(); break;
			default: if (line.Trim() != "") Console.WriteLine("unknown command: " + line); break;
		}
	}

	// What the screen shows: the scene, then each active element of its canvas, with its text or fill,
	// then each active text in the world.
	public static string Show()
	{
		var shown = new List<string>();
		// The canvas comes first, in hierarchy order, before any world text.
		Collect(canvas.transform, shown);
		foreach (GameObject o in Engine.Objects)
			if (o.activeInHierarchy && o.GetComponent<TextMesh>() != null)
				shown.Add(o.name + "=" + o.GetComponent<TextMesh>().text);
		return "[" + Application.loadedLevelName + "] " + string.Join(" ", shown);
	}

	static void Collect(Transform parent, List<string> shown)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			GameObject o = parent.GetChild(i).gameObject;
			Animation anim = o.GetComponent<Animation>();
			// An element with an Animation counts as shown only once a clip has been played on it,
			// and skipping it also skips its children.
			if (!o.activeInHierarchy || anim != null && anim.playing == null) continue;
			Text text = o.GetComponent<Text>();
			Image image = o.GetComponent<Image>();
			// The fill prints with at most two decimals, so 0.5 reads "loadingBar=0.5" and 1 reads
			// "=1".
			shown.Add(o.name + (text != null ? "=" + text.text : "") + (image != null ? "=" + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : "")
				+ (anim != null ? "(" + anim.playing + ")" : ""));
			Collect(o.transform, shown);
		}
	}

	// As a UI button does: calls the public method of that name on the first active script that has it.
	static void Click(string method)
	{
		// Walks a copy, since the invoked method may add objects to the scene list.
		foreach (GameObject o in Engine.Objects.ToList())
			foreach (MonoBehaviour script in o.activeInHierarchy ? o.GetComponents<MonoBehaviour>() : new MonoBehaviour[0])
			{
				// Type.EmptyTypes matches only the overload without parameters.
				MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
				// A disabled script that has the method is passed over and the search goes on to
				// the next script.
				if (m != null && script.enabled)
				{
					// An exception in the clicked method is logged and still ends the search, so
					// "nothing to click" is not printed.
					try { m.Invoke(script, null); }
					catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
					return;
				}
			}
		Console.WriteLine("nothing to click: " + method);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Scene(string name, Action build)
	{
		Engine.AddScene(name, () =>
		{
			// The engine has just cleared the previous scene's objects, so the name table and
			// canvas are started afresh to match.
			named.Clear();
			canvas = new GameObject("Canvas");
			build();
		});
	}

	static void Menu()
	{
		World("game_audio", typeof(AudioSource));
		Ui("settingPanel", typeof(Animation));
		Ui("loading_Panel", typeof(Animation));
		Under("MenuPanel", "title", "PlayBtnObj");
		Under("modeScreenPanel", "demoBtn", "Demochkd", "tiltBtn", "tiltchkd", "gmpadBtn", "gmpadChkd", "nextBtn");
		// Level1 plus each public field of MainMenuScript named Level… or …_Lock, so the Wire
		// below finds those elements already under this panel.
		Under("levelScreenpanel", new[] { "Level1" }.Concat(typeof(MainMenuScript).GetFields()
			.Select(f => f.Name).Where(n => n.StartsWith("Level") || n.EndsWith("_Lock"))).ToArray());
		Under("settingPanel", "soundOnObj", "soundOffObj", "MusicOnObj", "MusicOffObj");
		Under("loading_Panel", "loadingBar", "bike");
		// Wired after the panels exist, so fields named like the elements above reuse them; the
		// listed names start hidden.
		Wire(World("MainMenu", typeof(AudioSource)).AddComponent<MainMenuScript>(), "quitPanel", "settingPanel", "title",
			"PlayBtnObj", "levelScreenpanel", "modeScreenPanel", "Demochkd", "tiltchkd", "gmpadChkd");

		// The menu bike rides toward the camera ("other") and back to its start on touching Reset.
		GameObject rider = World("menuBike", typeof(Animation), typeof(AudioSource), typeof(BoxCollider));
		rider.transform.position = new Vector3(0, 0, 40);
		World("other");
		// Both boxes are 1 deep, so bike and Reset touch only when their z differ by less than 1.
		World("Reset", typeof(BoxCollider)).transform.position = new Vector3(0, 0, -40);
		moveForwward bike = rider.AddComponent<moveForwward>();
		bike.player = rider.transform;
		Wire(bike);
		World("prop").AddComponent<RotationHelper>();
	}

	// A race scene: track pieces step long, the finish's parent at finishAt, the riders at lane x.
	static void Race(float step, Vector3 finishAt, float x)
	{
		SimpleGUI gui = World("HUD", typeof(AudioSource)).AddComponent<SimpleGUI>();
		// Set before Wire, which leaves fields that are already filled alone.
		gui.gvrArr = new[] { Ui("gvrAd1"), Ui("gvrAd2") };
		GameObject game = World("gameParentObj");
		World("game_music", typeof(AudioSource));
		World("game_audio", typeof(AudioSource));
		Child(World("Reset"), game, new Vector3(x, 0, step / 2));
		foreach (string piece in new[] { "firstTrack", "secondTrack" })
		{
			// firstTrack starts at 0 and secondTrack half a step on; each gets its own 20 by 20
			// Reset trigger half a step into it, so with step 125 the triggers sit 62.5 into each
			// piece.
			GameObject road = Child(World(piece), game, new Vector3(x, 0, piece == "firstTrack" ? 0 : step / 2));
			Trigger(Child(new GameObject("Reset"), road, new Vector3(0, 0, step / 2)), new Vector3(20, 20, 1));
		}
		// The finish line stands 1000 on from its parent, which is placed at finishAt.
		Trigger(Child(World("TimeFinishLine"), Child(World("finish"), game, finishAt), new Vector3(0, 0, 1000)), new Vector3(40, 40, 1));
		Engine.Prefab(World("scorePop", typeof(TextMesh)));
		// Must exist before the riders are wired, because their Wire hides watchVideoPanel by
		// looking it up in named.
		Ui("watchVideoPanel").AddComponent<revivePanelScript>();
		foreach (string name in new[] { "player_1", "player_2" })
		{
			GameObject rider = Child(World(name, typeof(AudioSource)), game, new Vector3(x, 0, 0));
			rider.AddComponent<BoxCollider>().size = new Vector3(1, 1, 2);
			if (name == "player_1") rider.AddComponent<hoMove>();
			turn ride = rider.AddComponent<turn>();
			ride.player = rider.transform;
			Wire(ride);
			endlessTrack road = rider.AddComponent<endlessTrack>();
			road.player = rider.transform;
			Wire(road, "glassEffect", "watchVideoPanel");
		}
		// Traffic along the whole track, to the furthest finish: a car each 100, in the two side lanes by turns.
		for (int z = 100; z <= 5000; z += 100)
		{
			// z % 200 puts the cars at 200, 400 … at x + 1.3 and at 100, 300 … at x − 1.3, 50 cars
			// in all. Boxes 1 wide touch only when their x differ by less than 1, so a rider has
			// to leave lane x by more than 0.3 to hit one.
			GameObject car = Child(new GameObject("car") { tag = "car" }, game, new Vector3(z % 200 == 0 ? x + 1.3f : x - 1.3f, 0, z));
			car.AddComponent<BoxCollider>().size = new Vector3(1, 1, 2);
			car.AddComponent<AudioSource>();
			car.AddComponent<oppoTraffic>();
			// World reuses names, so every car's scorePopup gets the same objects for its fields.
			Wire(car.AddComponent<scorePopup>());
		}
		camFollow chase = World("chaseCam").AddComponent<camFollow>();
		chase.target = chase.player = named["player_2"].transform;
		World("myCam").AddComponent<SmoothFollowCSharp>().target = named["player_1"].transform;
		Under("timerObj", "timerText1");
		Under("timerObj2", "timerText2");
		// myCam is among the hidden objects, so its SmoothFollowCSharp gets no Start or Update
		// until something activates it.
		Wire(gui, "speed_level1", "speed_level2", "speed_level3", "speed_level4", "speed_level5", "speed_level6", "demoPanel",
			"pausePanel", "BtoothOn", "BtoothOn2", "BtoothOff", "BtoothOff2", "myCam");

		// The revive offer: a reward ad prefab whose child runs the cube ad and reports its events.
		GameObject ad = World("rewardAdPrefab", typeof(CubeSettings));
		Child(World("cube", typeof(CubeManager), typeof(AdvrEventSystem)), ad, Vector3.zero);
		// The cube child leaves the scene list along with its parent.
		Engine.Prefab(ad);
		RewardDemoScript reward = World("rewardedScript").AddComponent<RewardDemoScript>();
		// Both fields are set before Wire so they are not replaced by objects named after the
		// fields.
		reward.gameParent = game;
		reward.rewardedAdObj = named["watchVideoPanel"];
		Wire(reward);
		// Wired last, so its fields reuse objects every earlier call has named.
		Wire(named["watchVideoPanel"].GetComponent<revivePanelScript>());
		Wire(World("experianceAds").AddComponent<experianceAds>());
	}

	static void AdButtons()
	{
		World("clickManagr").AddComponent<clickManagr>();
	}

	static GameObject World(string name, params Type[] components)
	{
		// A name made earlier returns the same object, which gains only the component types it
		// lacks, so two calls with different types merge on one object.
		if (!named.TryGetValue(name, out GameObject o))
			named[name] = o = new GameObject(name);
		foreach (Type t in components)
			if (o.GetComponent(t) == null) o.AddComponent(t);
		return o;
	}

	// A screen element: a placeholder on the canvas.
	static GameObject Ui(string name, params Type[] components)
	{
		// Checked before World, which would add the name.
		bool isNew = !named.ContainsKey(name);
		GameObject o = World(name, components);
		// Only a new element goes on the canvas, so one that Under has already moved under a panel
		// stays there.
		if (isNew) o.transform.SetParent(canvas.transform, Vector3.zero);
		return o;
	}

	static void Under(string panel, params string[] elements)
	{
		foreach (string name in elements)
			Ui(name).transform.SetParent(Ui(panel).transform, Vector3.zero);
	}

	static GameObject Child(GameObject o, GameObject parent, Vector3 localPosition)
	{
		o.transform.SetParent(parent.transform, localPosition);
		return o;
	}

	static void Trigger(GameObject o, Vector3 size)
	{
		BoxCollider box = o.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = size;
	}

	// Fills a script's unset public fields with objects named after the field, as a scene's references
	// would, and blank placeholders for its sounds and clips; then hides the named objects.
	static T Wire<T>(T script, params string[] hidden) where T : Component
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// A field already set, by the caller or by the script's own initializer, is kept.
			if (f.GetValue(script) != null) continue;
			Type t = f.FieldType;
			// A GameObject field gets the bare object; any other type gets an object with that
			// component added.
			Type[] needs = t == typeof(GameObject) ? new Type[0] : new[] { t };
			// Screen types go on the canvas; other components are placed in the world.
			if (t == typeof(GameObject) || t == typeof(Text) || t == typeof(Image) || t == typeof(RectTransform))
				f.SetValue(script, Pick(Ui(f.Name, needs), t));
			else if (typeof(Component).IsAssignableFrom(t))
				f.SetValue(script, Pick(World(f.Name, needs), t));
			else if (t == typeof(AudioClip) || t == typeof(AnimationClip))
			{
				// Each clip field gets its own new blank asset named after the field, not one
				// shared by name.
				var clip = (UnityEngine.Object)Activator.CreateInstance(t);
				clip.name = f.Name;
				f.SetValue(script, clip);
			}
		}
		// Hiding comes after the fields are filled, and a hidden name must already be in named or
		// the lookup throws.
		foreach (string name in hidden) named[name].SetActive(false);
		return script;
	}

	static object Pick(GameObject o, Type t)
	{
		return t == typeof(GameObject) ? o : (object)o.GetComponent(t);
	}
}
