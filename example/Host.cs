// The start: a host example that does the engine's part for the game. It builds the GamePlay scene in code, plays
// it from commands typed one a line, and prints after each what it changed in the scene.
//   dotnet run --project example -- N      (N: the level, saved as PlayerPrefs "LevelNo")
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Plays the GamePlay scene without the engine. Start registers Build as the scene's builder with
/// EngineLoop, stores the level in PlayerPrefs, loads the scene and runs one frame. Do turns each
/// typed command into a physics message, a button call or a wait, then runs that many frames. Every
/// engine print is collected in lines, and Snap flattens the scene into strings. Report returns the
/// collected lines plus the snapshot entries that differ from the previous snapshot. Start must run
/// before Do, because it sets up Print and the scene.
/// </summary>
public static class Host
{
	/// <summary>
	/// Command words for the six physics messages: the first three are trigger messages, which Do
	/// sends with a Collider, and the last three are collision messages, sent with a Collision.
	/// </summary>
	static readonly Dictionary<string, string> physics = new() {
		["enter"] = "OnTriggerEnter", ["stay"] = "OnTriggerStay", ["exit"] = "OnTriggerExit",
		["hit"] = "OnCollisionEnter", ["touch"] = "OnCollisionStay", ["leave"] = "OnCollisionExit" };
	/// <summary>
	/// What EngineLoop prints between two reports; Report empties it.
	/// </summary>
	static readonly List<string> lines = new();
	/// <summary>
	/// The snapshot taken at the last report or at the scene build, which the next report diffs
	/// against.
	/// </summary>
	static Dictionary<string, string> before = new();

	public static void Main(string[] args)
	{
		// With no argument the level is 1; a non-numeric argument makes int.Parse throw before
		// anything runs.
		Console.Write(Start(args.Length > 0 ? int.Parse(args[0]) : 1));
		for (string line; (line = Console.ReadLine()) != null;)
			Console.Write("> " + line + "\n" + Do(line));
	}

	/// <summary>Saves the level as the level selection screen does, loads GamePlay and runs its first frame.</summary>
	public static string Start(int level)
	{
		EngineLoop.Print = lines.Add;
		// Load calls this builder before it wakes any object, so the snapshot holds the bare build
		// and the first report shows what Awake, Start and the first Update changed. A reload
		// asked for by a script runs the builder again, so the report after it diffs against the
		// fresh build, not the old scene.
		EngineLoop.scenes["GamePlay"] = () => { Build(); before = Snap(); };
		PlayerPrefs.SetInt("LevelNo", level);
		EngineLoop.Load("GamePlay");
		EngineLoop.Frame();
		return Report();
	}

	/// <summary>Runs one command: the host's event, then the frame it runs in; returns what it printed.</summary>
	public static string Do(string command)
	{
		var w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return "";
		// Words 1 and 2 name objects for the physics commands; for click, word 2 is a method name,
		// so b goes unused there.
		GameObject a = w.Length > 1 ? Find(w[1]) : null, b = w.Length > 2 ? Find(w[2]) : null;
		// A wait runs 60 frames per second, rounded: "wait 0.1" gives 6 frames and "wait 1" gives
		// 60. The invariant culture keeps the dot as the decimal point. Any other command, and a
		// wait without a number, runs one frame.
		int frames = w[0] == "wait" && w.Length > 1 ? (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 60) : 1;
		physics.TryGetValue(w[0], out var message);
		// A fourth word repeats a physics message for that many frames: "stay Bike Destination
		// 205" sends OnTriggerStay in each of 205 frames.
		if (message != null && w.Length > 3)
			frames = int.Parse(w[3]);
		if (w[0] != "wait" && message == null && w[0] != "click")
			return "unknown command: " + w[0] + "\n";
		// Reads as (not wait and no A) or (physics and no B); the message names word 1 when A is
		// missing, otherwise word 2.
		if (w[0] != "wait" && a == null || message != null && b == null)
			return "no object named " + w.ElementAtOrDefault(a == null ? 1 : 2) + "\n";
		// The button runs once, before the command's single frame; word 3, if present, is its
		// argument.
		if (w[0] == "click" && !Click(a, w.Skip(2).FirstOrDefault(), w.Skip(3).FirstOrDefault()))
			return "no script of " + w[1] + " has a method " + string.Join(" ", w.Skip(2)) + "\n";
		for (int i = 0; i < frames; i++) {
			// This adds one line per frame; Report folds the repeats into one line with a count.
			if (message != null && Time.timeScale == 0)
				lines.Add("physics does not step at timeScale 0: " + command + " not delivered");
			else if (message != null && a.activeInHierarchy && (b.activeInHierarchy || message.EndsWith("Exit")))
				a.SendMessage(message, message.StartsWith("OnTrigger") ? b.GetComponent<Collider>() ?? b.AddComponent<Collider>() : new Collision(b));
			EngineLoop.Frame();
		}
		return Report();
	}

	/// <summary>A button: the first public method of that name on A's scripts that takes the argument.</summary>
	static bool Click(GameObject a, string name, string arg)
	{
		// Scripts are tried in the order they were added, and only methods declared on the
		// script's own type count; the first method that accepts the argument wins.
		foreach (var s in a.GetComponents<MonoBehaviour>())
			foreach (var m in s.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(m => m.Name == name)) {
				var p = m.GetParameters().Select(p => p.ParameterType).ToArray();
				// The parameter count must equal the argument count, 0 or 1. No parameter gives ""
				// so that null can mean no match. An int is parsed, a GameObject is found by name
				// or path, and a string is passed as is. Any other type, a failed parse or an
				// unknown object gives null, so the next method or script is tried.
				object value = p.Length != (arg == null ? 0 : 1) ? null
					: p.Length == 0 ? "" : p[0] == typeof(int) ? (int.TryParse(arg, out var n) ? n : null)
					: p[0] == typeof(GameObject) ? Find(arg) : p[0] == typeof(string) ? arg : null;
				if (value != null) {
					// Invoke logs what the method throws, so a throwing button still counts as
					// clicked.
					EngineLoop.Invoke(s, m, p.Length == 0 ? null : new[] { value });
					return true;
				}
			}
		return false;
	}

	/// <summary>An object by name or path, an active one first.</summary>
	public static GameObject Find(string name) =>
		EngineLoop.objects.Where(g => g.name == name || Path(g) == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();

	/// <summary>
	/// Names joined from the root down, as in "Bike/Body/Handlebar/Hint"; Find and the snapshot
	/// keys both use this form.
	/// </summary>
	static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;

	/// <summary>The engine's lines (a repeated one once, with its count), then each change to the scene since the last report.</summary>
	static string Report()
	{
		var after = Snap();
		// GroupBy keeps the order of first appearance, so three equal lines print once as "line
		// (x3)". A key missing from before counts as changed, so new objects and components appear
		// with their values. Only keys without a space are object paths, so a vanished object is
		// reported destroyed once, not once per component key.
		var text = string.Concat(lines.GroupBy(l => l).Select(g => g.Key + (g.Count() > 1 ? " (x" + g.Count() + ")" : "") + "\n"))
			+ string.Concat(after.Where(p => before.GetValueOrDefault(p.Key) != p.Value).Select(p => p.Key + " " + p.Value + "\n"))
			+ string.Concat(before.Keys.Where(k => !k.Contains(' ') && !after.ContainsKey(k)).Select(k => k + " destroyed\n"));
		before = after;
		lines.Clear();
		return text;
	}

	/// <summary>
	/// The object's state comes from its own activeSelf, so a child of an inactive parent still
	/// reads "on". Each component is keyed by its type name.
	/// </summary>
	static Dictionary<string, string> Snap()
	{
		var d = new Dictionary<string, string> { ["timeScale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture) };
		foreach (var g in EngineLoop.objects) {
			var p = Path(g);
			d[p] = g.activeSelf ? "on" : "off";
			d[p + " position"] = g.transform.position.ToString();
			d[p + " forward"] = g.transform.forward.ToString();
			foreach (var c in g.GetComponents<Component>()) {
				var k = p + " " + c.GetType().Name;
				// A plain Collider is skipped, so the one Do adds for triggers never shows as a
				// change; subclasses such as CapsuleCollider still report.
				if (c is Behaviour b && c.GetType() != typeof(Collider))
					d[k] = b.enabled ? "enabled" : "disabled";
				if (c is Image i)
					d[k + " fill"] = i.fillAmount.ToString("0.#####", CultureInfo.InvariantCulture);
				if (c is Text t)
					d[k + " text"] = "\"" + t.text + "\"";
				if (c is Rigidbody r)
					d[k + " isKinematic"] = r.isKinematic.ToString();
				if (c is Animator an)
					foreach (var pair in an.bools)
						d[k + " " + pair.Key] = pair.Value.ToString();
			}
		}
		return d;
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		// The count already includes g, so objects sit on a ten-wide grid in build order: the
		// first at (1, 0, 0), the twelfth at (2, 0, 1). These distinct positions let the tests
		// tell which spot the camera moved to.
		int n = EngineLoop.objects.Count;
		g.transform.position = new Vector3(n % 10, 0, n / 10);
		g.SetActive(active);
		return g;
	}

	static T Add<T>(GameObject g, bool enabled = true) where T : Behaviour, new()
	{
		var c = g.AddComponent<T>();
		// Set after AddComponent, whose Awake call does nothing while the scene loads; Load later
		// wakes the script even when it is disabled.
		c.enabled = enabled;
		return c;
	}

	/// <summary>The GamePlay scene: every object, component and field that the scripts use, for all five levels.</summary>
	static void Build()
	{
		var levels = Make("Levels");
		var goals = new List<GameObject>();
		// Builds five levels, all inactive. Each has a disabled TimeCounter, five inactive spots
		// and an active Destination marked on the map. Only Level4's Spot1 carries the destination
		// tag.
		for (int n = 1; n <= 5; n++) {
			var level = Make("Level" + n, levels, active: false);
			Add<TimeCounter>(level, false);
			for (int k = 0; k < 5; k++)
				Make("Spot" + k, level, n == 4 && k == 1 ? "destination" : "Untagged", false);
			goals.Add(Make("Destination", level, "destination"));
			goals[^1].AddComponent<MapMarker>().isActive = true;
		}
		// GetChild(3) is Level4, and its GetChild(1) is Spot1. Spot1 gets an unmarked MapMarker
		// and is inserted as the fifth goal, so goals reads Destination 1 to 4, Level4's Spot1,
		// then Level5's Destination.
		var level4 = levels.transform.GetChild(3);
		level4.GetChild(1).gameObject.AddComponent<MapMarker>();
		Make("arrows", level4.gameObject, active: false);
		goals.Insert(4, level4.GetChild(1).gameObject);

		var canvas = Make("Canvas");
		canvas.AddComponent<UIHelper>();
		GameObject Ui(string name, bool active = true) => Make(name, canvas, active: active);
		var levelComplete = Ui("levelComplete", false);
		var levelFail = Ui("levelFail", false);
		levelFail.AddComponent<Image>();
		var pauseDialog = Ui("pauseDialog", false);
		var loading = Ui("loading", false);
		var instructions = Ui("Instructions", false);
		var pages = Make("Pages", instructions);
		for (int k = 0; k < 6; k++)
			Make("Page" + k, pages, active: false);
		var timer = Ui("timer", false);
		var timeBar = Make("TimeBar", timer).AddComponent<Image>();
		var healthBar = Ui("healthBar", false);
		var health = Ui("Health");
		health.AddComponent<Text>();
		health.AddComponent<score>();
		var miniMap = Ui("miniMap");
		Make("Map", miniMap).AddComponent<Image>();
		var joysticks = new[] { Ui("JoystickLeft", false), Ui("JoystickRight", false) };
		var vehicleControls = Ui("vehicleControls");
		var getInVehicle = Ui("getInVehicle");
		var fillBar = Ui("FillBar").AddComponent<Image>();
		// An Image starts full, but the vehicle's fill bar starts empty.
		fillBar.fillAmount = 0;
		var aidImage = Ui("AidImage", false).AddComponent<Image>();

		var camera = Make("MainCamera", tag: "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<PlayerCamera>();
		camera.AddComponent<VehicleCamera>();
		Make("Audio", camera).AddComponent<AudioSource>();
		var introSpots = Enumerable.Range(1, 5).Select(n => Make("Intro" + n)).ToArray();
		var cameraPos = Make("CameraPos");
		var walkTarget = Make("WalkTarget");
		var box = Make("box", active: false);
		var handle = Make("Handle", tag: "HandleTrigger");
		Make("Cube");
		Make("Car", tag: "Vehicle");
		Make("Stone", tag: "Stone");
		Make("Patient", tag: "trigger");
		Make("Patient2", tag: "trigger2");
		// Victim0 to Victim5, and at index 6 the tagged Person that the rescuer fetches.
		var persons = Enumerable.Range(0, 7).Select(k => k == 6 ? Make("Person", tag: "person") : Make("Victim" + k)).ToArray();
		foreach (var p in persons) {
			p.AddComponent<Animator>();
			p.AddComponent<CapsuleCollider>();
		}
		var ambulance = Make("Ambulance");
		Add<splineMove>(ambulance, false);
		for (int k = 0; k < 8; k++)
			Make("Part" + k, ambulance, active: k < 7);
		// A second root Destination; Find("Destination") returns the active level's own
		// Destination ahead of this one, because that one was built earlier.
		var rescueGoal = Make("Destination", tag: "destination");

		var bike = Make("Bike");
		var handlebar = Make("Handlebar", Make("Body", bike));
		Make("Grip0", handlebar);
		Make("Grip1", handlebar);
		Make("Hint", handlebar, active: false);
		var bikeLevel = bike.AddComponent<levelController>();
		bikeLevel.fillImage = fillBar;
		bikeLevel.trigger = handle;
		bikeLevel.sirenSound = Make("Siren", bike);
		bikeLevel.box = box;
		bikeLevel.levelControler = levels;
		bikeLevel.levelFail = levelFail;
		bikeLevel.lights = new[] { Make("Light0", bike), Make("Light1", bike) };

		var player = Make("Player", tag: "Player");
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<CapsuleCollider>();
		Add<NavMeshAgent>(player, false);
		player.AddComponent<NavMeshObstacle>();
		Add<DriveVehicle>(player, false);
		player.AddComponent<ThirdPersonUserControl>();
		player.AddComponent<ThirdPersonCharacter>();
		var stretcher = Make("Stretcher", player, active: false);
		var ik = player.AddComponent<IkController>();
		ik.rightHandObj = Make("RightHandle", stretcher).transform;
		ik.leftHandObj = Make("LeftHandle", stretcher).transform;
		ik.lookObj = walkTarget.transform;
		var intro = player.AddComponent<cameraScript>();
		intro.camera = camera;
		intro.camera1 = introSpots;
		intro.Instructions = instructions;
		intro.levelController = levels;
		intro.timer = timer;
		intro.miniMap = miniMap;
		intro.healthBar = healthBar;
		intro.joystic = joysticks;
		var time = player.AddComponent<Timer>();
		time.timeBar = timeBar;
		time.levelFail = levelFail.GetComponent<Image>();
		time.bike = bike;
		var aid = player.AddComponent<ConllisionDetection>();
		aid.levelControl = levels;
		aid.canvas = canvas;
		aid.Instructions = instructions;
		aid.vehicleControls = vehicleControls;
		aid.trigger = handle;
		aid.box = box;
		aid.miniMap = miniMap;
		aid.mainCamera = camera;
		aid.cameraPos = cameraPos;
		aid.image = aidImage;
		aid.FirstAidPersons = persons;
		var walk = Add<navMesh>(player, false);
		walk.objct = walkTarget;
		walk.Camera = camera;
		walk.canvas = canvas;
		walk.cameraPos = cameraPos;
		walk.levelControl = levels;
		walk.image = aidImage;

		var rescuer = Make("Rescuer", active: false);
		rescuer.AddComponent<Animator>();
		rescuer.AddComponent<NavMeshAgent>();
		for (int k = 0; k < 4; k++)
			Make("Carry" + k, rescuer, active: k > 0);
		var rescue = rescuer.AddComponent<NavMesh2>();
		rescue.person = persons[6];
		rescue.objct = rescueGoal;
		rescue.canvas = canvas;
		rescue.ambulance = ambulance;
		rescue.levelControl = levels;
		aid.recusePerson = rescuer;

		Make("Arrow").AddComponent<Arrow>().destinations = goals.ToArray();
		var game = Make("GameController").AddComponent<GameController>();
		game.LevelController = levels;
		game.camera = camera;
		game.person = player;
		game.levelFail = levelFail;
		game.levelComplete = levelComplete;
		game.pauseDialog = pauseDialog;
		game.loading = loading;
		game.Instructions = instructions;
		// Named so that AudioSource.PlayOneShot prints "sound: button".
		game.audiobutton = new AudioClip { name = "button" };
		var control = Make("GameControl").AddComponent<GameControl>();
		control.getInVehicle = getInVehicle;
		control.player = player;
		control.mainCamera = camera;
	}
}
