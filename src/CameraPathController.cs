/*
 * Chains camera paths in order; after the last one completes, this object is deactivated and the
 * race countdown begins.
 */
using UnityEngine;

public class CameraPathController : MonoBehaviour {
	public ObjectPath[] listOfPath;
	public RaceController raceController;
	private int index;

	public void onCompletPath(){
		listOfPath[index].enabled = false;
		index++;
		if (index < listOfPath.Length) {
			listOfPath [index].enabled = true;
		} else {
			this.gameObject.SetActive (false);
			raceController.startCountDown ();
		}
	}
}
