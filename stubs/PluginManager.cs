// Stand-in for the ad service plug-in: no ad is shown here.
using UnityEngine;

public class PluginManager : MonoBehaviour {
	public void showFullscreenAds () => Debug.Log ("PluginManager: no fullscreen ad in this build");
}
