/*
 * Draws a pause button in the top-right corner that freezes time and audio. While paused, two
 * centred buttons either return to scene 0 or flip the landscape orientation. Button sizes come
 * from the screen size and are recomputed whenever it changes.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public GUISkin fontSkin;
	public bool pause;
	
	private float screenHeight;
	private float screenWidth;
	float pauseScale01;
	float pauseScale02;
	float buttonScale01;
	float buttonScale02;
	float buttonScale03;
	
	// Use this for initialization
	void Start () {
		screenHeight = Screen.height;
		screenWidth = Screen.width;
		ResizeButtons();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			PauseGame();
		}
	}
	void OnGUI(){
		
		GUI.depth = 1;
		
		if(screenWidth != Screen.width || screenHeight != Screen.height){
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			ResizeButtons();
		}
		
		GUI.skin = fontSkin;
		
		// The label is empty; the button's look comes from the skin's "pauseButton" style.
		if(GUI.Button(new Rect(pauseScale02,0,pauseScale01,pauseScale01), System.String.Empty, "pauseButton")) {
			PauseGame();
		}
		
		if(pause){
						if (GUI.Button (new Rect (buttonScale02, screenHeight / 5F, buttonScale01, buttonScale01), System.String.Empty, "home")) {
								// EndPause restores timeScale and audio so the next scene does not
								// start frozen.
								Application.LoadLevel (0);
								EndPause ();
						}
						
						if (GUI.Button (new Rect (buttonScale02, screenHeight/2.3F, buttonScale01, buttonScale01), System.String.Empty, "rotation")) {
								if (Screen.orientation == ScreenOrientation.LandscapeLeft) {
										Screen.orientation = ScreenOrientation.LandscapeRight;
										EndPause ();
								} else {
										Screen.orientation = ScreenOrientation.LandscapeLeft;
										EndPause ();
								}
						}
				}

	}
	
	void ResizeButtons (){
		// On a 1920×1080 screen, the pause button is 27 px square at x 1893, and the menu buttons
		// are 216 px square at x 852.
		pauseScale01 = screenHeight/40;
		pauseScale02 = screenWidth-pauseScale01;
		buttonScale01 = screenHeight/5;
		buttonScale02 = screenWidth/2-(buttonScale01/2);
	}
	
	
	void PauseGame(){
		if(!pause){
						// Pausing only starts when time runs at normal speed, so a slowed or
						// already stopped timeScale is left alone.
						if(Time.timeScale==1){
								pause = true;
								Time.timeScale = 0;
								AudioListener.pause = true;
						}
				}
				else{
						EndPause();
				}
	}
	public void EndPause(){
		pause = false;
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
	
	
}
