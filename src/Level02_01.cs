/*
 * Plays the opening of a cutscene. The camera eases toward a second viewpoint, and the first
 * dialog line appears once it is close enough. Dialog events 1 and 2 then switch first to a bird
 * camera and then to the chase camera, at which point the script disables itself.
 */
using UnityEngine;

public class Level02_01 : MonoBehaviour {
	
	public GameObject camObject;
	public GameObject Cam_birds;
	public GameObject chaseCam;
	public GameObject cam_target01;
	public GameObject cam_target02;
	public GameObject cam_target03;
	public GameObject cam_target_bird01;
	
	public GameObject birds;
	public GameObject birds_target01;
	
	bool event01Finished = false;
	bool birdsFlying = false;
	
	void Start () {
		
		GetComponent<DialogBox>().Launguage = PlayerPrefs.GetString("lang");
		GetComponent<DialogBox>().enabled = true;
		
		camObject.transform.position = cam_target01.transform.position;
		camObject.transform.rotation = cam_target01.transform.rotation;
		
		CameraFade.StartAlphaFade(Color.black,true,10.0f,0.0f);
	}
	
	#region Update
	void Update () {
		
		if(!event01Finished){
			// A Lerp factor of 0.5 * deltaTime moves the camera about 0.8% of the remaining gap
			// per frame at 60 fps. It slows as it nears and never quite arrives, which is why the
			// threshold test below is needed.
			camObject.transform.position = Vector3.Lerp(camObject.transform.position,cam_target02.transform.position,0.5f * Time.deltaTime);
			
			// This test passes once the camera's height is within 10 units below the target's
			// height.
			if(camObject.transform.position.y > cam_target02.transform.position.y - 10.0f){
				event01Finished = true;
				
				GetComponent<DialogBox>().GetLine();
				GetComponent<DialogBox>().Hide = false;
			}
		}

		
		// EventID is reset to 0 after it is handled, so each event runs only once.
		if(GetComponent<DialogBox>().EventID == 1){
			GetComponent<DialogBox>().EventID = 0;
			
			birds.SetActive(true);
			Cam_birds.SetActive(true);
			camObject.SetActive(false);
			
			birdsFlying = true;
		}
		
		if(birdsFlying){
			// The birds drift toward birds_target01 until event 2 deactivates them.
			birds.transform.position = Vector3.Lerp(birds.transform.position,birds_target01.transform.position,Time.deltaTime * 0.1f);
		}
		
		if(GetComponent<DialogBox>().EventID == 2){
			GetComponent<DialogBox>().EventID = 0;
			
			birds.SetActive(false);
			Cam_birds.SetActive(false);
			chaseCam.SetActive(true);
			GetComponent<DialogBox>().Hide = true;
			
			GetComponent<Level02_01>().enabled = false;
		}
		
	}
	#endregion
}
