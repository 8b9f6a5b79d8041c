/*
 * Keeps the most recently awakened instance in a static field, so the player's way point
 * controller can be reached without a reference.
 */
using UnityEngine;

public class NewDriving : MonoBehaviour {
	public WayPointController playerWayPointController;
	private static NewDriving instance;

	private void Awake(){
		instance = this;
	}

	public static NewDriving sharedInstance(){
		return instance;
	}
}
