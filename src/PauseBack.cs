/*
 * While paused, an invisible full-screen button drawn behind the pause menu resumes the game when
 * clicked.
 */
using UnityEngine;

public class PauseBack : MonoBehaviour {
	
    void OnGUI () {
		GUI.depth = 2;
        if (gameObject.GetComponent<Pause>().pause && GUI.Button(new Rect(0,0,Screen.width,Screen.height), System.String.Empty)) {
			gameObject.GetComponent<Pause>().EndPause();
		}
    }

}
