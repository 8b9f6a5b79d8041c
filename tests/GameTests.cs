/*
 * Xunit tests drive whole scenes through Program and the stub's frame loop, then read results from
 * PlayerPrefs, labels and active flags. Each test builds a fresh scene, but Time, Input,
 * AudioListener, the platform and PlayerPrefs are static and carry over between tests, so started
 * resets what the race reads. Frames are half a second, which fixes the frame counts used below.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	static RaceController started (int raceID) {
		Time.timeScale = 1;
		AudioListener.pause = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		RaceController race = Program.Race (raceID);
		// One frame runs Start on every behaviour before the test acts.
		frames (1);
		return race;
	}

	static void frames (int count) {
		for (int i = 0; i < count; i++) Application.Frame (Program.step);
	}

	static void click (float x, float y) {
		Input.mousePosition = new Vector2 { x = x, y = y };
		// Button 0 reads as released for this frame only, because Frame resets it.
		Input.buttonUp = 0;
		frames (1);
	}

	/// <summary>
	/// Points keys use these names; Yuri, Pam and Igor are Enemy0 to Enemy2 by their order in
	/// Program.
	/// </summary>
	static string[] drivers = { "Player", "Enemy0", "Enemy1", "Enemy2" };

	/// <summary>
	/// The menu is inactive, so Find can't reach it; the close button's reference is used instead.
	/// </summary>
	static GameObject menu () => GameObject.Find ("CloseButton").GetComponent<CloseButton> ().menuPause;

	[Fact]
	public void raceStartsThenCameraPathsPlayInTurnThenCountdownRuns () {
		RaceController race = started (1);
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentTrack"));
		CameraPathController paths = GameObject.Find ("CameraPath").GetComponent<CameraPathController> ();
		// Path 0 shows its points at run times 0 to 1.5 and ends at 2.0 in the fifth frame; path 1
		// comes after it on the same object, so it updates in that same frame and puts the camera
		// at x 1.
		frames (4);
		Assert.True (paths.listOfPath [1].enabled && !paths.listOfPath [0].enabled && !race.labelCountDown.gameObject.activeSelf);
		Assert.Equal (1, paths.listOfPath [1].target.position.x);
		// Path 1 ends on its fourth frame, after which the whole camera path object is expected to
		// be off.
		frames (4);
		Assert.False (paths.gameObject.activeSelf);
		Assert.True (race.labelCountDown.gameObject.activeSelf && race.smoothFollow.enabled);
		string shown = "";
		// Each number stays for two calls, and the status turns to running only at GO.
		for (int i = 0; i < 7; i++) {
			race.changeLabel ();
			shown += race.labelCountDown.text + race.raceStatus + " ";
		}
		Assert.Equal ("3starting 3starting 2starting 2starting 1starting 1starting GO!!!running ", shown);
		race.changeLabel ();
		Assert.False (race.labelCountDown.gameObject.activeSelf);
	}

	[Fact]
	public void lapsAreMarkedAndTheLastPlacesTheDriversThenLoadsTheSummary () {
		// Track 11 is outside the championship table.
		RaceController race = started (11);
		// Start resets the position, and finishing before the countdown does nothing.
		race.setSatatus (RaceController.RaceStatus.finished);
		Assert.Equal (100, PlayerPrefs.GetInt ("PlayerPosition"));
		race.startCountDown ();
		// Way points passed out of turn add no lap.
		for (int i = 0; i < 2; i++) GameObject.Find ("Pam").SendMessage ("OnTriggerEnter", GameObject.Find ("WayPoint1").GetComponent<Collider> ());
		// Pam's early WayPoint1 messages are ignored because way point 0 comes next. Yuri, Igor
		// and the player finish three laps in that order and Pam finishes two, so ranking by laps
		// and then time puts the player third. Points of 4 minus the index give Player 2, Yuri 4,
		// Pam 1 and Igor 3.
		foreach (string name in "Yuri Player Igor Pam Yuri Player Igor Pam Yuri Igor Player".Split (' ')) Program.Lap (name);
		Assert.Equal (3, PlayerPrefs.GetInt ("PlayerPosition"));
		Assert.Equal ("2 4 1 3", string.Join (" ", drivers.Select (key => PlayerPrefs.GetInt (key + "PointsTrack11"))));
		// A time scale of zero stops Time.time, so the delayed load can't come due; it arrives
		// only on the fifth scaled frame after this.
		Time.timeScale = 0;
		frames (9);
		Time.timeScale = 1;
		frames (4);
		Assert.Equal ("Track11", Application.loadedLevelName);
		frames (1);
		Assert.Equal ("SummaryScene", Application.loadedLevelName);
	}

	[Fact]
	public void pauseButtonOpensTheMenuWhoseButtonsResumeLeaveAndRestart () {
		started (4);
		GameObject pause = menu ();
		// (60, 10) lies outside the 50-wide close button, so the menu stays shut.
		click (60, 10);
		Assert.False (pause.activeSelf);
		click (10, 10);
		Assert.True (pause.activeSelf && AudioListener.pause && Time.timeScale == 0);
		// The pause is set again on every frame while the menu is open.
		AudioListener.pause = false;
		frames (1);
		Assert.True (AudioListener.pause);
		// This point falls inside Resume; 310 later falls inside MainMenu and 210 inside Restart.
		click (150, 110);
		Assert.False (pause.activeSelf || AudioListener.pause);
		Assert.Equal (1, Time.timeScale);
		click (10, 10);
		click (150, 310);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		started (4);
		click (10, 10);
		// Restart reloads the track without Program.Race, so no close button exists afterwards.
		click (150, 210);
		Assert.Equal ("Track4", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("CloseButton"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void onAndroidOnlyATouchThatBeginsOpensThePauseMenu () {
		started (5);
		Application.platform = RuntimePlatform.Android;
		// A Moved touch must not open the menu; only the Began touch that follows does.
		foreach (TouchPhase phase in new[] { TouchPhase.Moved, TouchPhase.Began }) {
			Assert.False (menu ().activeSelf);
			Input.touches = new[] { new Touch { phase = phase, position = new Vector2 { x = 10, y = 10 } } };
			frames (1);
		}
		Assert.True (menu ().activeSelf);
	}

	[Fact]
	public void tableAddsTracksOneToTenAndSortsHighestFirstKeepingTies () {
		// The only race test that finishes writes under track 11, which the table ignores, so only
		// these points count: Pam 4 + 3 = 7 and Igor 12.
		PlayerPrefs.SetInt ("Enemy1PointsTrack1", 4);
		PlayerPrefs.SetInt ("Enemy1PointsTrack10", 3);
		PlayerPrefs.SetInt ("Enemy2PointsTrack5", 12);
		ChampionshipTableController table = Program.Table ();
		string shown = "";
		for (int i = 0; i < 4; i++) shown += table.listOfNames [i].text + " " + table.listOfPoints [i].text + ", ";
		// Totals are padded to two digits, and the tied Player and Yuri keep the driver order.
		Assert.Equal ("1st: Igor 12, 2nd: Pam 07, 3rd: Player 00, 4th: Yuri 00, ", shown);
	}
}
