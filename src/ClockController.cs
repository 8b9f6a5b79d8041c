/*
 * Records a car's latest lap number and the time of that mark; when the car tagged "Player" marks
 * its lap total (3 by default), the shared race is set to finished.
 */
using UnityEngine;

public class ClockController : MonoBehaviour {
	public int laps = 3;
	public int lastLap;
	public float lastTime;

	public void markTime(int lap){
		lastLap = lap;
		lastTime = Time.time;
		if (gameObject.tag == "Player" && lap == laps) {
			RaceController.sharedInstance ().setSatatus (RaceController.RaceStatus.finished);
		}
	}
}
