// The engine's part: builds the scenes' objects, runs frames, passes on triggers and animation events.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Seconds per simulated frame; ObjectPath shows one point per second, so each point lasts two
	/// frames.
	/// </summary>
	public const float step = 0.5f;
	/// <summary>
	/// The first name becomes the player car and the rest enemies in this order, which sets the
	/// index in the "Enemy" + i points keys (Yuri is Enemy0).
	/// </summary>
	static string[] drivers = { "Player", "Yuri", "Pam", "Igor" };

	/// <summary>
	/// The component's Awake has already run when this returns, so fields assigned afterwards are
	/// not seen by Awake.
	/// </summary>
	static T add<T> (string name) where T : Component, new() => new GameObject (name).AddComponent<T> ();

	/// <summary>
	/// The rect is the clickable screen area that the stub's raycast tests; Resume, for example,
	/// covers x 100 to 300 and y 100 to 150.
	/// </summary>
	static Transform button (string name, float y) {
		Collider c = add<Collider> (name);
		c.rect = new Rect (100, y, 200, 50);
		return c.transform;
	}

	public static RaceController Race (int raceID) {
		// Loading clears every object and pending Invoke, so it must come before anything below is
		// built.
		Application.LoadLevel ("Track" + raceID);
		RaceController race = add<RaceController> ("RaceController");
		race.raceID = raceID;
		race.labelCountDown = add<TextMesh> ("LabelCountDown");
		race.labelCountDown.gameObject.SetActive (false);
		race.smoothFollow = race.gameObject.AddComponent<SmoothFollow> ();
		race.smoothFollow.enabled = false;
		race.placingController = race.gameObject.AddComponent<PlacingController> ();
		add<PluginManager> ("PluginManager");
		Transform camera = add<Camera> ("MainCamera").transform;
		CameraPathController paths = add<CameraPathController> ("CameraPath");
		paths.raceController = race;
		paths.listOfPath = new ObjectPath[2];
		// Two paths move the same camera; only the first starts enabled, and path i runs along x =
		// i from z 0 to 10.
		for (int i = 0; i < 2; i++) {
			ObjectPath path = paths.listOfPath [i] = paths.gameObject.AddComponent<ObjectPath> ();
			path.target = camera;
			path.cameraPathController = paths;
			path.points = new[] { new Vector3 (i, 5, 0), new Vector3 (i, 5, 10) };
			path.enabled = i == 0;
		}
		// The finish line needs its own collider so Lap can pass it to a car.
		add<FinishLine> ("FinishLine").gameObject.AddComponent<Collider> ();
		Transform[] wayPoints = { add<Collider> ("WayPoint0").transform, add<Collider> ("WayPoint1").transform };
		// Each car is named after its driver so Lap can find it.
		ClockController[] clocks = drivers.Select (name => add<ClockController> (name)).ToArray ();
		foreach (ClockController clock in clocks) {
			GameObject car = clock.gameObject;
			car.AddComponent<Collider> ();
			// Only the "Player" tag lets ClockController end the race; enemies get
			// AIDriverController, a WayPointController subclass, so Lap finds either.
			car.tag = clock == clocks [0] ? "Player" : "Enemy";
			(clock == clocks [0] ? car.AddComponent<WayPointController> () : car.AddComponent<AIDriverController> ()).wayPoints = wayPoints;
		}
		race.placingController.player = clocks [0];
		race.placingController.enemies = clocks.Skip (1).ToArray ();
		add<NewDriving> ("NewDriving").playerWayPointController = clocks [0].GetComponent<WayPointController> ();
		// Once deactivated, the menu can't be found by name, so the close button keeps the
		// reference.
		MenuPauseController menu = add<MenuPauseController> ("MenuPause");
		menu.hudCamera = add<Camera> ("HUDCamera");
		menu.buttonResume = button ("Resume", 100);
		menu.buttonRestart = button ("Restart", 200);
		menu.buttonMainMenu = button ("MainMenu", 300);
		menu.gameObject.SetActive (false);
		CloseButton close = add<CloseButton> ("CloseButton");
		close.gameObject.AddComponent<GUITexture> ().rect = new Rect (0, 0, 50, 50);
		close.menuPause = menu.gameObject;
		return race;
	}

	/// <summary>
	/// The car passes every way point in order, which completes one lap, then the car and the
	/// finish line each receive the other's collider and one frame runs.
	/// </summary>
	public static void Lap (string name) {
		GameObject car = GameObject.Find (name), finish = GameObject.Find ("FinishLine");
		foreach (Transform wayPoint in car.GetComponent<WayPointController> ().wayPoints) car.SendMessage ("OnTriggerEnter", wayPoint.GetComponent<Collider> ());
		car.SendMessage ("OnTriggerEnter", finish.GetComponent<Collider> ());
		finish.SendMessage ("OnTriggerEnter", car.GetComponent<Collider> ());
		Application.Frame (step);
	}

	public static ChampionshipTableController Table () {
		Application.LoadLevel ("ChampionshipTable");
		ChampionshipTableController table = add<ChampionshipTableController> ("Table");
		// One name and one points label per driver, in the order the table fills them.
		table.listOfNames = drivers.Select (name => add<TextMesh> ("Name")).ToArray ();
		table.listOfPoints = drivers.Select (name => add<TextMesh> ("Points")).ToArray ();
		// One frame runs Start and Update so the labels are filled before they are read.
		Application.Frame (step);
		return table;
	}

	/// <summary>
	/// Each argument is one race, with raceID starting at 1, and gives the space-separated order in
	/// which cars finish each lap.
	/// </summary>
	public static void Main (string[] args) {
		for (int raceID = 1; raceID <= args.Length; raceID++) {
			RaceController race = Race (raceID);
			while (GameObject.Find ("CameraPath") != null) Application.Frame (step);
			// Eight countdown steps; a number is printed only when the text changes.
			for (int i = 0; i < 8; i++) {
				string shown = race.labelCountDown.text;
				race.changeLabel ();
				if (race.labelCountDown.text != shown) Console.WriteLine (race.labelCountDown.text);
			}
			// Three rounds, matching ClockController's default lap total.
			for (int lap = 0; lap < 3; lap++) {
				foreach (string name in args [raceID - 1].Split (' ')) Lap (name);
			}
			while (Application.loadedLevelName != "SummaryScene") Application.Frame (step);
		}
		ChampionshipTableController table = Table ();
		for (int i = 0; i < 4; i++) Console.WriteLine (table.listOfNames [i].text + "  " + table.listOfPoints [i].text);
	}
}
