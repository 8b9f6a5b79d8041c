using UnityEngine;

public class ObjectPath : MonoBehaviour {
	public Transform target;
	public Vector3[] points;
	public CameraPathController cameraPathController;
	private float runTime;

	// One point a second; the renderer would ease between them.
	void Update () {
		int point = (int)runTime;
		if (point < points.Length) {
			target.position = points [point];
		} else {
			cameraPathController.onCompletPath ();
		}
		runTime += Time.deltaTime;
	}
}
