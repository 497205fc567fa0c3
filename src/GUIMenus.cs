/*
 * Holds the skin and a ButtonPlus start button. TitleMenu draws that button at fixed screen
 * fractions with font multiplier 1, and callers read its click latch through StartButton.
 */
using UnityEngine;

public class GUIMenus : MonoBehaviour {
	
	public GUISkin guiSkin;
	bool showTitleMenu;
	
	
	ButtonPlus startButton = new ButtonPlus();
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnGUI(){
	
	}
	
	public void TitleMenu(){
		startButton.Button(guiSkin, 1, 0.2f, 0.3f, 0.6f, 0.09f, "Start");
	}


	public GUISkin GuiSkin 
	{
    		get { return guiSkin; }
    		set { guiSkin = value; }
	}
	public bool ShowTitleMenu
	{
    		get { return showTitleMenu; }
    		set { showTitleMenu = value; }
	}
	
	public ButtonPlus StartButton{
		get { return startButton; }
	}
}
