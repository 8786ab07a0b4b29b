// The start: a console host doing Unity's part. It builds the scenes the scripts look for, with their
// inspector values, hands the engine stand-in its scene loader, and turns commands on standard input into
// frames, clicks, button messages, taps, keys, axes, touches and contacts.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game's scripts from the console. Build creates each scene's objects when one is loaded.
/// Command turns one text line into one input, contact or query, and prints an "error" line instead
/// of acting when a name or a scene check fails.
/// </summary>
public static class Program {

	/// <summary>
	/// Each line is trimmed first, and blank lines and lines starting with "#" are skipped. Reading
	/// stops at "quit" or at the end of input.
	/// </summary>
	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			if (line == "quit") break;
			Command(line);
		}
	}

	/// <summary>
	/// Resets the engine, gives it the scene loader and loads the garage.
	/// </summary>
	public static void Start() {
		Engine.Reset();
		// The loader is assigned before the first LoadScene call because Build is the only code
		// here that creates a scene's objects.
		Engine.sceneLoader = Build;
		Engine.LoadScene("Main_Menu");
	}

	/// <summary>
	/// The first word picks the command and rest keeps everything after it, so names with spaces
	/// such as "Main Camera" stay whole. Words come from splitting on single spaces, so a doubled
	/// space makes an empty word and shifts positional arguments.
	/// </summary>
	public static void Command(string line) {
		string[] words = line.Split(' ');
		string rest = line.Substring(words[0].Length).Trim();
		GameObject target;
		switch (words[0]) {
		case "load":
			int level;
			// A "LevelN" scene is refused while N exceeds the stored LevelReached, which counts as
			// 0 when missing. For example, with LevelReached 2, "load Level3" prints the locked
			// error and the current scene stays. Names that are not LevelN, such as "Haul" or
			// "Main_Menu", always load.
			if (rest.StartsWith("Level") && int.TryParse(rest.Substring(5), out level) && level > PlayerPrefs.GetInt("LevelReached", 0)) {
				Console.WriteLine("error " + rest + " is locked");
			} else {
				Engine.LoadScene(rest);
			}
			break;
		case "wait":
			Engine.Run(Number(words[1]));
			break;
		case "click":
			if ((target = Named(rest)) != null) target.SendMessage("OnClick");
			break;
		case "send":
			// The name is everything before the last space and the message is the last word, so
			// "send Garage ShowBus" sends ShowBus to Garage.
			if ((target = Named(rest.Substring(0, rest.LastIndexOf(' ')))) != null) target.SendMessage(words.Last());
			break;
		case "tap":
			GUI.tap = new Vector2(Number(words[1]), Number(words[2]));
			break;
		case "key":
			// A pressed key goes into both down and held. Release takes it out of held and adds it
			// to up, so a key stays held across waits until its release command.
			Input.down.Add(Input.Key(words[1]));
			Input.held.Add(Input.Key(words[1]));
			break;
		case "release":
			Input.held.Remove(Input.Key(words[1]));
			Input.up.Add(Input.Key(words[1]));
			break;
		case "axis":
			Input.axes[words[1]] = Number(words[2]);
			break;
		case "touch":
			Input.touchList.Add(new Touch { position = new Vector2(Number(words[1]), Number(words[2])), phase = TouchPhase.Began });
			break;
		case "enter":
		case "exit":
		case "hit":
			// Both names must be single words, and words[1] is passed first. Both lookups always
			// run, so each missing name prints its own error and nothing is sent.
			GameObject other = Named(words[2]);
			if ((target = Named(words[1])) == null || other == null) break;
			if (words[0] == "enter") Engine.TriggerEnter(target, other);
			else if (words[0] == "exit") Engine.TriggerExit(target, other);
			else Engine.Collide(target, other);
			break;
		case "move":
			int n = words.Length;
			// The last three words are x, y and z, and the words between the command and them form
			// the name. For "move Vehicles 40 0 0", n = 5, so n − 4 = 1 word is joined from index
			// 1.
			if ((target = Named(string.Join(" ", words, 1, n - 4))) != null) {
				target.transform.position = new Vector3(Number(words[n - 3]), Number(words[n - 2]), Number(words[n - 1]));
			}
			break;
		case "ground":
			if ((target = Named("Vehicles")) == null) break;
			foreach (Wheel2D wheel in target.GetComponentsInChildren<Wheel2D>()) {
				// Every wheel under Vehicles is compressed to that fraction of its stroke. With
				// the stroke of 0.2 set in Vehicle, "ground 0.95" gives 0.19.
				wheel.suspensionCompressionDistance = wheel.suspension.Stroke * Number(words[1]);
			}
			break;
		case "show":
			Show();
			break;
		case "inspect":
			// Unlike the other commands, this one scans every object, active or not, and prints
			// each object with exactly that name together with its children.
			foreach (GameObject o in Engine.objects.Where(o => o.name == rest).ToArray()) Inspect(o);
			break;
		case "prefs":
			foreach (var pref in PlayerPrefs.values) Console.WriteLine(pref.Key + "=" + pref.Value);
			break;
		default:
			Console.WriteLine("error unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any system locale. Non-numeric text
	/// makes float.Parse throw.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Named(string name) {
		GameObject found = GameObject.Find(name);
		if (found == null) Console.WriteLine("error no active object " + name);
		return found;
	}

	/// <summary>
	/// Labels come only from active objects, while audio sources are listed from every object. A
	/// GUI record prints its color only when it is not white, rounds its rect to whole numbers, and
	/// turns newlines in its text into spaces so each record stays on one output line.
	/// </summary>
	static void Show() {
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy)) {
			foreach (UILabel label in o.Components.OfType<UILabel>()) Console.WriteLine("label " + o.name + ": " + label.text);
		}
		foreach (GUIRecord r in GUI.drawn) {
			string color = r.color.Equals(Color.white) ? "" : " " + r.color;
			Console.WriteLine("gui " + r.kind + " " + r.rect.x.ToString("0") + " " + r.rect.y.ToString("0") + " " + r.rect.width.ToString("0") + " " + r.rect.height.ToString("0") + color + ": " + r.text.Replace("\n", " "));
		}
		Console.WriteLine("level " + Application.loadedLevelName);
		Console.WriteLine("timeScale " + Time.timeScale);
		Console.WriteLine("volume " + AudioListener.volume);
		Console.WriteLine("quality " + QualitySettings.currentLevel);
		foreach (AudioSource a in Engine.objects.SelectMany(o => o.Components.OfType<AudioSource>())) {
			Console.WriteLine("audio " + a.name + ": clip " + (a.clip == null ? "none" : a.clip.name) + " playing " + a.isPlaying + " mute " + a.mute + " pitch " + a.pitch);
		}
	}

	static void Inspect(GameObject o) {
		// After the position and an "(inactive)" mark, each component's public instance fields
		// print one per line. Every object whose parent is this transform is then inspected the
		// same way, so the subtree is listed depth first.
		Console.WriteLine(o.name + ".position = " + o.transform.position + (o.activeInHierarchy ? "" : " (inactive)"));
		foreach (Component c in o.Components) {
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				Print(o.name + "." + c.GetType().Name + "." + f.Name, f.GetValue(c));
			}
		}
		foreach (GameObject child in Engine.objects.Where(x => x.transform.parent == o.transform).ToArray()) Inspect(child);
	}

	/// <summary>
	/// Objects print by name, collections by their items, and a value without its own text by its fields.
	/// </summary>
	static void Print(string path, object value) {
		// A value is expanded into its public fields only when its ToString returns just the type
		// name, as the default object.ToString does. Unity objects, collections and null print
		// through Text, so references to components show as names rather than being expanded.
		if (value != null && !(value is UnityEngine.Object) && !(value is IEnumerable) && value.ToString() == value.GetType().ToString()) {
			foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) Print(path + "." + f.Name, f.GetValue(value));
			return;
		}
		Console.WriteLine(path + " = " + Text(value));
	}

	static string Text(object value) {
		UnityEngine.Object o = value as UnityEngine.Object;
		if (o != null) return o.name;
		// An Object gets here only when the != check above reported it null while the reference is
		// set. It then prints "null" instead of its name.
		if (value == null || value is UnityEngine.Object) return "null";
		// Strings are enumerable too, so they are excluded here and print as text rather than as
		// characters. Items go back through Text, so a list of wheels prints like "[FrontWheel,
		// RearWheel]".
		if (value is IEnumerable && !(value is string)) return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Text)) + "]";
		return value.ToString();
	}

	static void Build(string scene) {
		if (scene == "Main_Menu") Garage();
		else Level(scene);
	}

	/// <summary>
	/// Order matters: Garage passes each index to Vehicle, which reads that row of bases, so
	/// OldTruck takes row 0 and TestBike row 7.
	/// </summary>
	static readonly string[] vehicles = { "OldTruck", "VeBus", "Bronco", "Sport Coupe", "PickUp", "BigFoot", "MotorCycle", "TestBike" };

	// Each vehicle's base values, as its prefab holds them: torque, maxSpeed, tiltPower, mass; its wheels' size,
	// tenacity, suspension Limit and Damper.
	static readonly float[,] bases = {
		{ 47, 44, 63, 30, 1.24f, 1.4f, 0.282f, 0 },
		{ 70, 74, 64, 38, 0.44f, 0.4f, 0.282f, 23.9f },
		{ 89, 50, 63, 30, 1.24f, 2.4f, 0.2f, 0 },
		{ 80, 80, 64, 40, 0.63f, 0.4f, 0.197f, 25 },
		{ 56, 60, 64, 23, 1, 0.4f, 0.342f, 0 },
		{ 70, 51, 54, 20, 0.8f, 0.4f, 0.239f, 0 },
		{ 85, 50, 60, 20, 1, 0.4f, 0.205f, 1 },
		{ 30, 30, 50, 20, 1, 0.4f, 0.05f, 1 },
	};

	/// <summary>
	/// Main_Menu: the garage with its shop, upgrades, vehicles, level buttons, labels and menu buttons.
	/// </summary>
	static void Garage() {
		Application.loadedLevel = 0;
		Make("Main Camera").AddComponent<SmoothLookAt>();
		Make("Menu");
		Make("_Important").AddComponent<VehicleChoose>();
		ObjectDisabler garage = Make("Garage").AddComponent<ObjectDisabler>();
		garage.OldTruckCluster = Buy<UIOldTruckUnlocked>("OldTruck", 50);
		garage.BusCluster = Buy<UIVebusUnlocked>("VeBus", 100);
		garage.PickupCluster = Buy<UIPickupUnlocked>("Pickup", 75);
		garage.CoupeCluster = Buy<UICarPurchased>("Coupe", 150);
		garage.BigFootCluster = Buy<UIBigfootUnlocked>("BigFoot", 200);
		garage.MotoCluster = Buy<UIMotoUnlocked>("Moto", 120);
		garage.BikeCluster = Buy<UIBikeUnlocked>("Bike", 30);
		GameObject upgrades = Make("Upgrades");
		Upgrade<UIEngineTorque>(upgrades, "Engine");
		Upgrade<UITopSpeed>(upgrades, "TopSpeed");
		Upgrade<UITiltPower>(upgrades, "Tilt");
		Upgrade<UIWeightReduction>(upgrades, "Weight");
		Upgrade<UIWheelGrip>(upgrades, "Grip");
		Upgrade<UIWheelSize>(upgrades, "WheelSize");
		Upgrade<UIRideHeight>(upgrades, "RideHeight");
		Upgrade<UIDampening>(upgrades, "Dampening");
		for (int i = 0; i < vehicles.Length; i++) Vehicle(Make(vehicles[i]), i);
		// Level costs are (n − 1) × 25, giving Level1 0, Level2 25, Level3 50 and Level4 75. Each
		// button also gets inactive medal children named like "Level1Bronze".
		for (int n = 1; n <= 4; n++) {
			UIChooseLevel level = Labelled<UIChooseLevel>("Level" + n);
			level.UItext = level.GetComponent<UILabel>();
			level.LevelName = "Level" + n;
			level.ThisLevelNumber = n;
			level.Cost = (n - 1) * 25;
			level.locked = true;
			level.Bronze = Medal(level.gameObject, "Bronze");
			level.Silver = Medal(level.gameObject, "Silver");
			level.Gold = Medal(level.gameObject, "Gold");
		}
		BestDistance best = Labelled<BestDistance>("BestHaul");
		best.UItext = best.GetComponent<UILabel>();
		best.HaulMode = true;
		best = Labelled<BestDistance>("BestWheelie");
		best.UItext = best.GetComponent<UILabel>();
		best.WheelieMode = true;
		best = Labelled<BestDistance>("BestBaja");
		best.UItext = best.GetComponent<UILabel>();
		best.BajaMode = true;
		UiLabelTest coins = Labelled<UiLabelTest>("Coins");
		coins.lbcoins = coins.GetComponent<UILabel>();
		UILabelScore score = Labelled<UILabelScore>("Score");
		score.lbScore = score.GetComponent<UILabel>();
		DisableSignIn signIn = Labelled<DisableSignIn>("SignIn");
		signIn.UItext = signIn.GetComponent<UILabel>();
		Make("Website").AddComponent<UIOpenUrl>().webAddress = "http://localhost/";
		Make("Back").AddComponent<UIBackToMenu>();
		Music(true);
		Make("GarageAchievement").AddComponent<AchievmentUnolcker>().AchievmentId = "ACHIEVEMENT_ID_GARAGE";
		Make("WelcomeAchievement").AddComponent<SimpleAchiement>().AchievmentId = "ACHIEVEMENT_ID_WELCOME";
		Make("StartAchievement").AddComponent<OnStartAchievment>().AchievmentId = "ACHIEVEMENT_ID_START";
	}

	/// <summary>
	/// A level: LevelN is level N; "Haul", "Wheelie" and "Baja" are the modes.
	/// </summary>
	static void Level(string scene) {
		int number;
		// TryParse leaves number at 0 when the remainder is not an integer, so "Level2" gives 2
		// while "Haul", "Wheelie" and "Baja" all give 0.
		int.TryParse(scene.Replace("Level", ""), out number);
		Application.loadedLevel = number;
		Make("_GameManager").AddComponent<Game_Manager>();
		Make("Barrier1");
		// The vehicle starts 2 units right of the origin and is always built from bases row 0, the
		// OldTruck values.
		GameObject car = Make("Vehicles", null, 2, 0);
		car.tag = "OldTruck";
		car.AddComponent<Collider>();
		AudioSource engine = car.AddComponent<AudioSource>();
		engine.clip = Clip("Engine");
		engine.Play();
		Vehicle(car, 0);
		car.AddComponent<V2DInputController>();
		car.AddComponent<V2DGameSettingPanel>();
		car.AddComponent<ChangePitch>();
		UIDistance distance = car.AddComponent<UIDistance>();
		distance.lbDistance = Labelled<UILabel>("Distance");
		distance.ThisLevelNumber = number;
		distance.HaulMode = scene == "Haul";
		distance.WheelieMode = scene == "Wheelie";
		distance.BajaMode = scene == "Baja";
		// Gravel and Bump are child sources of the vehicle, and their clips also serve as the
		// manager's road and bump sounds. The rebound clip is held only by the manager.
		BumpSoundManager bumps = car.AddComponent<BumpSoundManager>();
		(bumps.gravel = Make("Gravel", car).AddComponent<AudioSource>()).clip = Clip("Road");
		(bumps.bump = Make("Bump", car).AddComponent<AudioSource>()).clip = Clip("Bump");
		bumps.RoadSound = bumps.gravel.clip;
		bumps.BumpSound = bumps.bump.clip;
		bumps.ReboundSound = Clip("Rebound");
		Instantiation mud = car.AddComponent<Instantiation>();
		mud.mudflap = Make("MudFlap", car, 1, 0).transform;
		GameObject clump = Make("Clump");
		mud.brickPrefab = clump.AddComponent<Rigidbody>();
		// Once out of Engine.objects, the clump serves only as a prefab, so only its clones can
		// appear among the scene's objects.
		Engine.objects.Remove(clump);
		// Offsets are measured from the vehicle at x = 2, so the bed sits at 5.5, 0.5 and the
		// cargo above it at 5.5, 1. DropBox is given the bed and a Limit of 5.
		GameObject bed = Make("TruckBed", car, 3.5f, 0.5f);
		bed.tag = "TruckBed";
		bed.AddComponent<Collider>();
		GameObject cargo = Make("Cargo", car, 3.5f, 1);
		cargo.AddComponent<Collider>();
		DropBox box = cargo.AddComponent<DropBox>();
		box.Limit = 5;
		box.target = bed;
		cargo.AddComponent<BoxDeath>();
		Make("Ground").AddComponent<Collider>();
		GameObject death = Make("DeathZone");
		death.AddComponent<Collider>();
		death.AddComponent<Death>();
		Make("AchievementZone").AddComponent<HitAchievment>().AchievmentId = "ACHIEVEMENT_ID_HIT";
		GameObject bomb = Make("Bomb");
		bomb.AddComponent<Bomb>().Vehicles = car;
		bomb.SetActive(false);
		GameObject mine = Make("Mine");
		mine.AddComponent<Collider>();
		TriggerExplode explode = mine.AddComponent<TriggerExplode>();
		explode.Detinator = bomb;
		explode.Cube = Make("MineCube", mine);
		explode.Cube.AddComponent<Collider>();
		GameObject touch = Make("TouchButton");
		touch.AddComponent<GUITexture>().pixelInset = new Rect(1100, 20, 160, 160);
		touch.AddComponent<TouchButtonLogic>();
		Music(false);
	}

	/// <summary>
	/// The position is the parent's position at creation time plus the offset, or just the offset
	/// when there is no parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.position = (parent == null ? new Vector3() : parent.transform.position) + new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// The label is added before T, so it exists when T is added and callers can fetch it with
	/// GetComponent. When T is UILabel, only that one label is added.
	/// </summary>
	static T Labelled<T>(string name, GameObject parent = null) where T : Component, new() {
		GameObject o = Make(name, parent);
		if (typeof(T) != typeof(UILabel)) o.AddComponent<UILabel>();
		return o.AddComponent<T>();
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static GameObject Medal(GameObject button, string name) {
		GameObject medal = Make(button.name + name, button);
		medal.SetActive(false);
		return medal;
	}

	/// <summary>
	/// A vehicle's group in the garage, holding its buy button with the button's label.
	/// </summary>
	static GameObject Buy<T>(string vehicle, int cost) where T : Component, new() {
		GameObject cluster = Make(vehicle + "Cluster");
		// dynamic lets one helper set UItext and Cost on button types that declare no shared
		// member. These fields bind at run time, so a type missing either one throws there. The
		// cast back to T keeps GetComponent an ordinary call.
		dynamic button = Labelled<T>("Buy" + vehicle, cluster);
		button.UItext = ((T)button).GetComponent<UILabel>();
		button.Cost = cost;
		return cluster;
	}

	static void Upgrade<T>(GameObject panel, string name) where T : Component, new() {
		dynamic button = Labelled<T>(name + "Upgrade", panel);
		button.UItext = ((T)button).GetComponent<UILabel>();
		button.isMainScene = true;
	}

	/// <summary>
	/// Drag, angular drag, wheel mass and the spring values are the same for every vehicle; only
	/// the fields read from the bases row differ. FrontWheel is created before RearWheel.
	/// </summary>
	static void Vehicle(GameObject car, int i) {
		Vehicle2D vehicle = car.AddComponent<Vehicle2D>();
		vehicle.torque = bases[i, 0];
		vehicle.maxSpeed = bases[i, 1];
		vehicle.tiltPower = bases[i, 2];
		vehicle.mass = bases[i, 3];
		vehicle.drag = 0.1f;
		vehicle.angularDrag = 0.05f;
		vehicle.maxWheelsRotationSpeed = 50;
		foreach (string name in new[] { "FrontWheel", "RearWheel" }) {
			Wheel2D wheel = Make(name, car).AddComponent<Wheel2D>();
			wheel.size = bases[i, 4];
			wheel.tenacity = bases[i, 5];
			wheel.mass = 5;
			wheel.suspension.Limit = bases[i, 6];
			wheel.suspension.Damper = bases[i, 7];
			wheel.suspension.Stroke = 0.2f;
			wheel.suspension.Spring = 50;
			wheel.suspension.maximumForce = 100;
		}
	}

	/// <summary>
	/// The music source with the pause menu and its tips label; the garage also has the music button.
	/// </summary>
	static void Music(bool garage) {
		// Mute is added only in the garage. The tip label gets a Dissapear that points at it, and
		// the pause component shares that label and is given Main_Menu as its menu scene.
		GameObject music = Make("Music");
		music.AddComponent<AudioSource>().clip = Clip("Music");
		if (garage) music.AddComponent<Mute>();
		UILabel tip = Labelled<UILabel>("Tip");
		tip.gameObject.AddComponent<Dissapear>().UItext = tip;
		MainMenuPause pause = music.AddComponent<MainMenuPause>();
		pause.UIText = tip;
		pause.mainMenuSceneName = "Main_Menu";
	}
}
