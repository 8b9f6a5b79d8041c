/*
 * Records a lap time on each car's clock when a Player- or Enemy-tagged car enters the finish
 * trigger.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour {

	private void OnTriggerEnter(Collider other){
		ClockController cc = other.gameObject.GetComponent<ClockController> ();
		if (other.gameObject.tag.CompareTo ("Player") == 0) {
			// The player's lap count comes from the shared driving instance rather than from the
			// colliding object.
			cc.markTime(NewDriving.sharedInstance().playerWayPointController.currentLap);	
		} else if (other.gameObject.tag.CompareTo ("Enemy") == 0) {
			AIDriverController aiController = other.gameObject.GetComponent<AIDriverController>();
			cc.markTime(aiController.currentLap);
			Debug.Log ("Enemy Lasp @" + Time.time);
		}
	}

}
