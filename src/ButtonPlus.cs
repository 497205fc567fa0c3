/*
 * Draws a GUI button placed and sized as fractions of the screen, and latches any click into a
 * flag that stays set until a caller clears it through Pressed.
 */
using UnityEngine;

public class ButtonPlus {
	
	bool pressed;
	
	public void Button(GUISkin skin, float fontSize, float widthPos, float heightPos, float width, float height, string text){
		GUI.skin = skin;
		skin.button.fontSize = TextScaler(fontSize);
		if (GUI.Button (new Rect (Screen.width* widthPos, Screen.height*heightPos, Screen.width*width, Screen.height*height), text)){
			pressed = true;
		}
	}
	
	public int TextScaler(float multiplier){
		// Example: 1920+1080=3000, whose square root is about 54.8, so a multiplier of 1 gives
		// size 54.
		return (int)(Mathf.Sqrt(Screen.width + Screen.height)*multiplier);
	}
	
	
	public bool Pressed
	{
		get { return pressed; }
		set { pressed = value; }
	}
}
