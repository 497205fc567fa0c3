/*
 * Finishes the stage. On enable it flashes white and shows the next dialog line. When dialog event
 * 11 arrives, it raises saved story progress to at least 3 and fades to black before loading scene
 * 1.
 */
using UnityEngine;

public class Level02_03 : MonoBehaviour {
	
	public GameObject camObject;
	public GameObject SequenceObject;
	public GameObject SequenceObject2;
	
	void OnEnable () {
		
		CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
		
		GetComponent<DialogBox>().Hide = false;
		GetComponent<DialogBox>().GetLine();
		
	}
	
	void Update () {
		
		if(GetComponent<DialogBox>().EventID == 11){	
			GetComponent<DialogBox>().EventID = 0;
			
			if(PlayerPrefs.GetInt("storyProgress") < 3){
				PlayerPrefs.SetInt("storyProgress",3);
			}

			CameraFade.StartAlphaFade(Color.black,false,10.0f,0.0f,delegate {
				Application.LoadLevel(1);
			});
		}
		
	}
}
