/*
 * Applies the saved "lang" preference to the DialogBox and then enables the DialogBox.
 */
using UnityEngine;

public class Level04_01 : MonoBehaviour {
	
	void Start () {
		
		GetComponent<DialogBox>().Launguage = PlayerPrefs.GetString("lang");
		GetComponent<DialogBox>().enabled = true;
		
	}
}
