/*
 * Plays a scripted cutscene after IntroCutscene hands over. DialogBox raises numbered EventIDs,
 * and Update handles each one and sets it back to 0 so it acts once. Several cases start an event
 * flag, where false means in progress, whose block then moves birds or the camera every frame.
 * Skippable is cleared while tentacle animations run and restored by WaitForAnimation after the
 * clip's length; event 8 saves story progress and loads scene index 1 after a fade.
 */
using UnityEngine;

public class IntroCutscene02 : MonoBehaviour {
	public GameObject cameraObject;
	public GameObject camTarget01;
	public GameObject camTarget02;
	
	public GameObject bird;
	public GameObject bird1_target01;
	
	public GameObject bird3;
	public GameObject bird3_target01;
	
	private bool event01Finished = false;
	private bool event02Finished = false;
	private bool event03Finished = true;
	
	
	private bool event04Finished = true;
	public GameObject flappyBird;
	public GameObject flappyAnimObj;
	public GameObject tentacle;
	
	private bool event05Finished = true;
	public GameObject background;
	public GameObject backgroundFlappy;
	
	private Vector3 playerPos;
	
	public AudioClip crowSound;
	
	public GameObject music;
	
	// Use this for initialization
	void Start () {
		GUIScript.show = false;
		bird.transform.position = playerPos;
		GetComponent<IntroCutscene>().enabled = false;
		
		GetComponent<DialogBox>().GetLine();
		GetComponent<DialogBox>().hide = false;
		Camera.main.GetComponent<CameraShaker>().Shake = true;
		
		// Speed 0 holds the tentacle on the first frame of its catch clip until event 2 sets speed
		// to 1 from time 0.
		tentacle.animation["tentacle_catch"].speed = 0;
		tentacle.animation.Play("tentacle_catch");
		
		CameraFade.StartAlphaFade( Color.white, true, 0.5f, 0f);
		audio.PlayOneShot(crowSound);
		// After two seconds every obstacle listed by ObstacleManager is deactivated.
		Invoke("DisablePipes", 2);
	}
	
	// Update is called once per frame
	void Update () {
		switch (GetComponent<DialogBox>().EventID){
		case 6:
			GetComponent<DialogBox>().EventID = 0;
			event03Finished = false;
			break;
		case 1:
			GetComponent<DialogBox>().EventID = 0;
			cameraObject.transform.position = camTarget02.transform.position;
			cameraObject.transform.rotation  = Quaternion.identity;
			event04Finished = false;
			Camera.main.GetComponent<CameraShaker>().enabled = false;
			background.SetActive(false);
			backgroundFlappy.SetActive(true);
			break;
		case 2:
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Skippable = false;
			music.GetComponent<MusicControl>().PlayMusic(0, 0.9f, true, true);
			
			tentacle.animation["tentacle_catch"].time = 0;
			tentacle.animation["tentacle_catch"].speed = 1;	
			
			flappyAnimObj.animation.Play("catched_d");
			Invoke("WaitForAnimation", tentacle.animation["tentacle_catch"].length);
			break;	
		case 3:
			GetComponent<DialogBox>().EventID = 0;
			event04Finished = true;
			
			flappyAnimObj.animation.Play("catched_moving");
			cameraObject.transform.position = new Vector3(flappyBird.transform.position.x, flappyBird.transform.position.y, -15);
			break;	
		case 4:
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Skippable = false;
			
			flappyAnimObj.animation.Play("catched_into_pipe_d");
			tentacle.animation.Play("tentacle_into_pipe");
			
			cameraObject.transform.position = new Vector3(flappyBird.transform.position.x, flappyBird.transform.position.y + 2, -20);
			
			Invoke("WaitForAnimation", tentacle.animation["tentacle_into_pipe"].length);
			break;	
		case 5:
			GetComponent<DialogBox>().EventID = 0;
			music.GetComponent<MusicControl>().FadeOutMusic();
			event05Finished = false;
			break;
		case 7:
			GetComponent<DialogBox>().EventID = 0;
			flappyAnimObj.animation.Play("flappy_intro01_d");
			break;
		case 8:
			GetComponent<DialogBox>().EventID = 0;
			
			// Only raises storyProgress to 1, so a player further along keeps their higher value.
			if (PlayerPrefs.GetInt("storyProgress") < 1){
				PlayerPrefs.SetInt("storyProgress", 1);
			}
			
			CameraFade.StartAlphaFade( Color.black, false, 10f, 0f, ()=>{
			
			Application.LoadLevel(1);
			} );
			break;
		}
		
		
		
		
		if (event01Finished == false){
			
			// Lerp with a small per-frame fraction approaches the target without reaching it,
			// which is why the checks use 0.2 thresholds; at 60 frames per second, 0.5 *
			// Time.deltaTime moves the bird about 0.8 percent of the remaining distance each
			// frame.
			bird.transform.position = Vector3.Lerp(bird.transform.position, bird1_target01.transform.position, 0.5f * Time.deltaTime);	
			cameraObject.transform.position = Vector3.Lerp(cameraObject.transform.position, camTarget01.transform.position, 0.6f * Time.deltaTime);	
			
			cameraObject.transform.rotation  = Quaternion.Lerp(cameraObject.transform.rotation, camTarget01.transform.rotation, 0.6f * Time.deltaTime);
			
			if (Mathf.Abs(bird.transform.position.x - bird1_target01.transform.position.x) < 0.2f){
				event01Finished = true;
				
				GetComponent<DialogBox>().Skippable = true;
			}
			
			// Sits inside the event 1 block, so the second dialog line comes only if the bird
			// passes x 16 before getting within 0.2 of its target.
			if (event02Finished == false){
				if (bird.transform.position.x > 16){
					GetComponent<DialogBox>().GetLine();
					event02Finished = true;
				}
			}
		}
		
		if (event03Finished == false){
			bird3.transform.position = Vector3.Lerp(bird3.transform.position, bird3_target01.transform.position, 2 * Time.deltaTime);	
			if (Mathf.Abs(bird3.transform.position.z - bird3_target01.transform.position.z) < 0.2f){
				event03Finished = true;
			}
			
		}

		// Follows the flappy bird one unit ahead in x while keeping camTarget02's height and
		// depth, until event 3 ends this.
		if (event04Finished == false){
			cameraObject.transform.position = Vector3.Lerp(cameraObject.transform.position, new Vector3(flappyBird.transform.position.x + 1, camTarget02.transform.position.y, camTarget02.transform.position.z), 5 * Time.deltaTime);
		}
		
		
		// Nothing sets this flag back to true, so from event 5 on the camera is held at
		// camTarget01 every frame.
		if (event05Finished == false){
			cameraObject.transform.position = camTarget01.transform.position;
			cameraObject.transform.rotation  = camTarget01.transform.rotation;
			
			Camera.main.GetComponent<CameraShaker>().enabled = true;
			background.SetActive(true);
			backgroundFlappy.SetActive(false);
		}
	}
	
	void WaitForAnimation(){
		GetComponent<DialogBox>().Skippable = true;
	}
	
	/// <summary>
	/// Must be set before this component is enabled, because Start reads it to place the bird.
	/// </summary>
	public Vector3 PlayerPos{
		get {
			return playerPos;
		} set {
			playerPos = value;
		}
	}
	
	void DisablePipes(){
		foreach(GameObject p in GetComponent<ObstacleManager>().Obstacles){
			p.SetActive(false);
		}	
	}
}
