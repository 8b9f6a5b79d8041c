/*
 * Static shortcut that loads a scene by name through Application.LoadLevel.
 */
using UnityEngine;

public class LoadSceneController : MonoBehaviour {
	public static void openScene(string name){
		Application.LoadLevel (name);
	}
}
