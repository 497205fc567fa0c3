/*
 * Runs the chase section once Level01 enables it: OnEnable disables Level01, starts the music and
 * EnemyManager, and places the birds and camera. Update restarts the enemy run on each death and
 * ends the wave when EnemyManager's ReUseCount reaches playUntilEnemyNumer. Once no enemies are
 * active, it plays a dialog scene whose EventIDs 4 to 6 move the camera, show the tentacles and
 * finally enable Level01_03.
 */
using UnityEngine;

public class Level01_02 : MonoBehaviour {

	
	public GameObject camObject;
	
	public GameObject cam_target01;
	public GameObject cam_target02;
	public GameObject cam_target03;
	public GameObject cam_target04;
	public GameObject cam_target05;
	public GameObject cam_target_birds;
	
	public GameObject music;
	
	public GameObject birds_target01;
	public GameObject arrows;

	public GameObject tentacle;
	public GameObject tentacle2;
			
	public GameObject birds;
	public GameObject city;
	public GameObject backroundStuff;
	public AudioClip dieSound;
	

	private float camFOV01 = 60f;
	private float camFOV02 = 78f;
	
	public int playUntilEnemyNumer = 50;
	
	private bool event02Finished = true;
	private bool event03Finished = true;
	
	/// <summary>
	/// OnEnable runs each time the component is enabled, so this setup repeats if it is enabled
	/// again.
	/// </summary>
	void OnEnable(){
		
		music.GetComponent<MusicControl>().PlayMusic(0, 1f, true, true);
		arrows.SetActive(false);
		GetComponent<Level01>().enabled = false;
		GetComponent<EnemyManager>().enabled = true;
		city.SetActive(true);
		backroundStuff.SetActive(false);
		birds.transform.position = new Vector3(-22, birds.transform.position.y, birds.transform.position.z);
		birds.GetComponent<BirdsControls>().enabled = true;	
		
		Camera.main.GetComponent<CameraShaker>().enabled = false;
		
		camObject.transform.rotation 	= cam_target01.transform.rotation;
		camObject.transform.position 	= cam_target01.transform.position;
		
		Camera.main.fieldOfView = camFOV02;
	}
	// Update is called once per frame
	void Update () {	
		// A death flashes red, resets the enemy count and the spawn distance to 30, and shows the
		// enemies again. Clearing Died makes this run once per death. Setting event02Finished to
		// true cancels a wave end that was still waiting for enemies to clear.
		if (birds.GetComponent<BirdsControls>().Died == true){
			CameraFade.StartAlphaFade( Color.red, true, 1f, 0f );	
			
			audio.PlayOneShot(dieSound);
			
			GetComponent<EnemyManager>().ReUseCount = 0;
			GetComponent<EnemyManager>().Distance = 30;
			GetComponent<EnemyManager>().UnHideEnemies();
			birds.GetComponent<BirdsControls>().Died = false;
			event02Finished = true;
			
		}
		
		
		// With the default 50, the wave ends when ReUseCount equals 50 exactly; the enemies are
		// hidden and the ending waits until ActiveEnemies reaches 0.
		if(GetComponent<EnemyManager>().ReUseCount == playUntilEnemyNumer){
			GetComponent<EnemyManager>().ReUseCount = 0;
			
			GetComponent<EnemyManager>().HideEnemies();
			
	
			event02Finished = false;
		}
		
		if (event02Finished == false && GetComponent<EnemyManager>().ActiveEnemies == 0){
			music.GetComponent<MusicControl>().FadeOutMusic();
				CameraFade.StartAlphaFade( Color.white, true, 0.5f, 0f);
				Camera.main.fieldOfView = camFOV01;
				Camera.main.GetComponent<CameraShaker>().enabled = true;
				Camera.main.GetComponent<CameraShaker>().Speed = 0.5f;
				Camera.main.GetComponent<CameraShaker>().Range = 0.15f;
				
				GetComponent<DialogBox>().hide = false;
				GetComponent<DialogBox>().GetLine();
				
				birds.GetComponent<BirdsControls>().enabled = false;
				birds.transform.position = birds_target01.transform.position;
				
				camObject.transform.position = cam_target03.transform.position;
				camObject.transform.rotation 	= cam_target03.transform.rotation;
				event02Finished = true;
				event03Finished = false;
		}
		
		if (event03Finished == false){
			// EventID 4 is not cleared here, so the camera keeps easing toward cam_target04 each
			// frame until the dialog changes the ID.
			if (GetComponent<DialogBox>().EventID == 4){
				camObject.transform.position = Vector3.Lerp(camObject.transform.position, cam_target04.transform.position, 1.5f * Time.deltaTime);
			}
			
			if (GetComponent<DialogBox>().EventID == 5){
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade( Color.white, true, 0.5f, 0f);
				
				
				camObject.transform.position = cam_target05.transform.position;
				camObject.transform.rotation = cam_target05.transform.rotation;
				
				tentacle.SetActive(true);
				tentacle2.SetActive(true);
				CrazyBackground.spinScore = true;
			}
			
			// Restores the chase music, camera, field of view and background flags before enabling
			// Level01_03.
			if (GetComponent<DialogBox>().EventID == 6){
				
				music.GetComponent<MusicControl>().PlayMusic(0, 1f, true, true);
				GetComponent<DialogBox>().Hide = true;
				
				CrazyBackground.spinScore = false;
				CrazyBackground.setBack = true;
				
				Camera.main.fieldOfView = camFOV02;
				Camera.main.GetComponent<CameraShaker>().enabled = false;
				camObject.transform.position = cam_target01.transform.position;
				camObject.transform.rotation = cam_target01.transform.rotation;
				tentacle.SetActive(false);
				tentacle2.SetActive(false);
				GetComponent<Level01_03>().enabled = true;
				
				
			}
		}
		
	}
}
