using UnityEngine;

public class WayPointController : MonoBehaviour {
	public Transform[] wayPoints;
	public int currentLap;
	private int nextWayPoint;

	// Way points count only in order; passing the last one adds a lap.
	private void OnTriggerEnter(Collider other){
		if (other.transform == wayPoints [nextWayPoint]) {
			nextWayPoint = (nextWayPoint + 1) % wayPoints.Length;
			if (nextWayPoint == 0) {
				currentLap++;
			}
		}
	}
}
