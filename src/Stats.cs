using UnityEngine;

public class Stats : MonoBehaviour {

	public GUISkin fontSkin;

	string[] captions = {"Best score", "Pipes", "180s", "270s", "360s", "Rounds", "Time played", "Longest round"};
	string[] values;

	//The totals that Init saves after each round; times in whole seconds.
	void Start () {
		values = new string[]{
			string.Empty+PlayerPrefs.GetInt("highscore"),
			string.Empty+PlayerPrefs.GetInt("pipescore"),
			string.Empty+PlayerPrefs.GetInt("oneeighties"),
			string.Empty+PlayerPrefs.GetInt("twoseventies"),
			string.Empty+PlayerPrefs.GetInt("threesixties"),
			string.Empty+PlayerPrefs.GetInt("round"),
			(int)PlayerPrefs.GetFloat("time")+" s",
			(int)PlayerPrefs.GetFloat("longestRound")+" s"
		};
	}

	void OnGUI(){
		GUI.skin = fontSkin;
		fontSkin.label.fontSize = (int)(Screen.height*0.04f);

		for (int i = 0; i < captions.Length; i++){
			GUI.Label(new Rect(Screen.width*0.2f, Screen.height*(0.1f+i*0.09f), Screen.width*0.4f, Screen.height*0.08f), captions[i]);
			GUI.Label(new Rect(Screen.width*0.6f, Screen.height*(0.1f+i*0.09f), Screen.width*0.2f, Screen.height*0.08f), values[i]);
		}
	}
}
