using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlacingController : MonoBehaviour {
	public ClockController player;
	public ClockController[] enemies;

	/// <summary>
	/// Most laps first, then the earliest mark; 4, 3, 2, 1 points for 1st to 4th on this track.
	/// </summary>
	public void checkPlacing(bool finished, int raceID){
		if (finished) {
			List<ClockController> ranking = enemies.Prepend (player).OrderByDescending (c => c.lastLap).ThenBy (c => c.lastTime).ToList ();
			PlayerPrefs.SetInt ("PlayerPosition", ranking.IndexOf (player) + 1);
			PlayerPrefs.SetInt ("PlayerPointsTrack" + raceID, 4 - ranking.IndexOf (player));
			for (int i = 0; i < enemies.Length; i++) {
				PlayerPrefs.SetInt ("Enemy" + i + "PointsTrack" + raceID, 4 - ranking.IndexOf (enemies [i]));
			}
		}
	}
}
