/*
 * While the static show flag is set, shows the current pipe score in this object's GUIText. It
 * reads Init's score in normal play or IntroCutscene's in storymode, and blanks the text
 * otherwise. Font size follows the screen with the same square-root scaling as TextScaler. Two
 * helpers draw a Start button at a fixed rectangle and return true for the GUI call in which it is
 * clicked.
 */
using UnityEngine;

public class GUIScript : MonoBehaviour {
	
	public static bool show = false;
	
	public GUISkin fontSkin;
	
	public bool storymode;
	
	void Start () {
		guiText.text = string.Empty;
	}
	
	void Update () {
		
		if (!storymode){
			if (show){
				guiText.pixelOffset = new Vector2(0, Screen.height/2);
				// Example: an 800x480 screen gives sqrt(1280), about 35.8, times 1.5 is about
				// 53.7, truncated to 53.
				guiText.fontSize = (int)(Mathf.Sqrt(Screen.width + Screen.height)*1.5f);
				
				guiText.text = Init.pipescore.ToString();
			} else {
				guiText.text = string.Empty;
			}
		} else {
			if (show){
				guiText.pixelOffset = new Vector2(0, Screen.height/2);
				guiText.fontSize = (int)(Mathf.Sqrt(Screen.width + Screen.height)*1.5f);
				
				guiText.text = IntroCutscene.pipescore.ToString();
			} else {
				guiText.text = string.Empty;
			}
		}
	}
	
	
	public Texture logo;
	
	void OnGUI(){
		

	}
	
	
	private bool AdvancedButton(GUISkin skin, float fontSize, float widthPos, float heightPos, float width, float height, string text){
		GUI.skin = skin;
		fontSkin.button.fontSize = TextScaler(fontSize);
		if (GUI.Button (new Rect (Screen.width*0.2f, Screen.height*0.3f, Screen.width*0.6f, Screen.height*0.09f), text)){
			print("pressed "+ text);
			return true;
		}
		return false;
	}
	
	public int TextScaler(float multiplier){
		return (int)(Mathf.Sqrt(Screen.width + Screen.height)*multiplier);
	}
	
	
	public bool StartButton(){
		fontSkin.button.fontSize = fontSkin.label.fontSize  = (int)Mathf.Sqrt(Screen.width + Screen.height);
		if (GUI.Button (new Rect (Screen.width*0.2f, Screen.height*0.3f, Screen.width*0.6f, Screen.height*0.09f), "Start")){
			print("pressed start");
			return true;
		}
		return false;
	}
}
