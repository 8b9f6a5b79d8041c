/*
 * Runs the pause menu's button handling: each frame, Update picks touch input on Android and
 * iPhone or left mouse release elsewhere, and processAction raycasts that screen point through
 * hudCamera to see which button transform was hit. Every button sets the time scale back to 1 and
 * unpauses audio before acting, so the frozen game resumes or the next scene starts with sound.
 * Update also pauses audio whenever the time scale is 0, so sound stops while the game is frozen.
 */
using UnityEngine;

public class MenuPauseController : MonoBehaviour
{
    public Transform buttonResume;
    public Transform buttonRestart;
    public Transform buttonMainMenu;

    public Camera hudCamera;

    RaycastHit raycastHit;
    Ray ray;

    void Start()
    {
    }

    private void processAction(Vector2 position)
    {
        // The ray comes from hudCamera, not the main camera, so the buttons need colliders that
        // this camera's ray can reach.
        ray = hudCamera.ScreenPointToRay(position);

        if (Physics.Raycast(ray.origin, ray.direction, out raycastHit))
        {
            if (raycastHit.transform == buttonResume)
            {
                // Setting the time scale back to 1 is needed, not just unpausing audio: while the
                // time scale stays 0, Update pauses the audio again.
                Time.timeScale = 1;
                AudioListener.pause = false;
                // Resume just hides this menu object, and the race carries on in the same scene.
                gameObject.SetActive(false);
            }
            else if (raycastHit.transform == buttonRestart)
            {
                Time.timeScale = 1;
                AudioListener.pause = false;
                // Reloads the scene that is open now, which restarts the race.
                LoadSceneController.openScene(Application.loadedLevelName);
            }
            else if (raycastHit.transform == buttonMainMenu)
            {
                Time.timeScale = 1;
                AudioListener.pause = false;
                LoadSceneController.openScene("MainMenu");
            }
        }
    }

    void checkClickMobile()
    {
        foreach (Touch touch in Input.touches)
        {
            // Only touches that begin this frame count, so holding a finger down fires once; two
            // new touches in one frame are each processed.
            if (touch.phase == TouchPhase.Began)
            {
                processAction(touch.position);
            }
        }    	
    }

    void checkClickDefault()
    {
        // Acts on release, not press, of the left mouse button.
        if (Input.GetMouseButtonUp(0))
        {
            processAction(Input.mousePosition);
        }
    }

    void Update()
    {
        if ((Application.platform == RuntimePlatform.Android) ||
            (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            checkClickMobile();
        }
        else
        {
            checkClickDefault();
        }

        if ((Time.timeScale == 0) && (!AudioListener.pause))
        {
            AudioListener.pause = true;
        }
    }
}
