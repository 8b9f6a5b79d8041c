/*
 * Opens the pause menu when its GUI texture is tapped or clicked, pausing audio and freezing time;
 * touch input is checked on Android and iOS, mouse release elsewhere.
 */
using UnityEngine;

public class CloseButton : MonoBehaviour {
	public GameObject menuPause;

	void Start () {
		if(Application.platform == RuntimePlatform.Android)
		{
			// Hidden on Android only; iOS keeps it visible.
			this.guiTexture.enabled = false;
		}
	}

	public void showMenuPause()
	{
		menuPause.SetActive (true);
		AudioListener.pause = true;
		// A timeScale of 0 halts time-scaled updates and physics until something restores it.
		Time.timeScale = 0;
	}

	
	private void checkClickMobile(){	
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				if(this.guiTexture.HitTest(touch.position))
				{
					showMenuPause();	
				}
			}
		}
	}

	private void checkClickDefault(){
		if (Input.GetMouseButtonUp (0)) {
			if(this.guiTexture.HitTest(Input.mousePosition))
			{
				menuPause.SetActive (true);
				AudioListener.pause = true;
				Time.timeScale = 0;
			}
		}
	}

	void Update () {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			checkClickMobile ();
		}else{
			checkClickDefault ();
		}
	}
}
