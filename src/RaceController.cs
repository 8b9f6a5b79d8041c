/*
 * Drives a race: it keeps the screen awake, saves the track ID and a starting player position of
 * 100 to PlayerPrefs, and shows fullscreen ads if a PluginManager object exists. It also runs the
 * countdown label, and when the status becomes finished it stops the camera follow, checks placing
 * and opens the summary scene 3 seconds later. Other code reaches it through the static instance.
 */
using UnityEngine;

public class RaceController : MonoBehaviour
{
	public int raceID;
	public int maxDeltaSpeed = 10;
	public RaceStatus raceStatus;
	public TextMesh labelCountDown;
	public SmoothFollow smoothFollow;
	public PlacingController placingController;

	private int countDown = 3;
	private bool animationIn = true;

	/// <summary>
	/// Set in Awake, so a later RaceController overwrites an earlier one.
	/// </summary>
	private static RaceController instance;

	public enum RaceStatus
	{
		starting,
		running,
		finished
	}

	private void Awake()
	{
		instance = this;
	}

	public static RaceController sharedInstance()
	{
		return instance;
	}
	
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		PlayerPrefs.SetInt("CurrentTrack", raceID);
		PlayerPrefs.SetInt("PlayerPosition", 100);
        
        GameObject pluginManager = GameObject.Find("PluginManager");
        
        if (pluginManager != null)
        {
            PluginManager plugin = pluginManager.GetComponent<PluginManager>();
            plugin.showFullscreenAds();
        }
	}

	public void startCountDown()
	{
		labelCountDown.gameObject.SetActive(true);
		smoothFollow.enabled = true;
	}

	public void setSatatus(RaceStatus raceStatus)
	{
		this.raceStatus = raceStatus;

		if (raceStatus == RaceStatus.finished)
		{
			// This check lets only the first finished call check placing and schedule the scene
			// change, because it turns smoothFollow off.
			if (smoothFollow.enabled)
			{
				smoothFollow.enabled = false;
				this.placingController.checkPlacing(true, this.raceID);
				// Invoke looks the method up by its name string, so renaming finishRace breaks
				// this call without any compiler error.
				Invoke("finishRace", 3.0f);
			}
		}
	}

	private void finishRace()
	{
		LoadSceneController.openScene("SummaryScene");

	}

	/// <summary>
	/// Each call alternates between showing a value and idling. Starting from 3, calls 1, 3 and 5
	/// show 3, 2 and 1. Call 7 shows GO!!! and sets the race to running, leaving countDown at -1.
	/// Call 8 hides the label.
	/// </summary>
	public void changeLabel()
	{
		if (countDown >= 0)
		{
			if (animationIn)
			{
				animationIn = false;

				if (countDown == 0)
				{
					labelCountDown.text = "GO!!!";
					raceStatus = RaceStatus.running;
				}
				else
				{
					labelCountDown.text = countDown.ToString ();
				}

				countDown--;
			}
			else
			{
				animationIn = true;
			}
		}
		else
		{
			labelCountDown.gameObject.SetActive(false);
		}
	}
}
