/*
 * Directs a boss cutscene driven by dialog events. OnEnable sets up the boss view, the camera
 * shake, a white flash and the first line. Each Update reads DialogBox.EventID, handles IDs 1 to 5
 * and 10, and resets the ID to 0. These events cut the camera between fixed viewpoints, toggle the
 * shake and play boss sounds or animations. Event 10 ends the sequence, activates sequenceObject02
 * and disables this script.
 */
using UnityEngine;

public class Level02_02 : MonoBehaviour {
	
	public GameObject camObject;
	public GameObject SequenceObject;
	
	public GameObject bosshaft;
	
	// camera positions
	public GameObject CamBirds01;
	public GameObject CamBirdsCloseup;
	public GameObject CamBoss01;
	public GameObject CamSequence01;
	
	public GameObject sequenceObject02;
	public GameObject chaseCam;
	
	public AudioClip bossAngrySound;
	public AudioClip bossLaughingSound;
	public AudioClip crowSound;
	
	
	#region OnEnable
	void OnEnable () {
		
		camObject.transform.position = CamBoss01.transform.position;
		camObject.transform.rotation = CamBoss01.transform.rotation;
		
		SequenceObject.SetActive(true);
		camObject.SetActive(true);
		
		
		// Shake is set again in events 1 to 3 and cleared in event 4. From event 4 on, the camera
		// holds still.
		Camera.main.GetComponent<CameraShaker>().Shake = true;
		
		CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
		
		GetComponent<DialogBox>().Hide = false;
		GetComponent<DialogBox>().GetLine();
		GetComponent<DialogBox>().speakVisuals = true;
		
		audio.PlayOneShot(bossAngrySound);
		
		
		// This only halves the playback rate of the boss_angry clip; the line does not start the
		// clip.
		bosshaft.animation["boss_angry"].speed = 0.5f;
		
	}
	#endregion
	
	#region Update
	void Update () {
		
		// IDs other than the listed cases are left unchanged rather than reset.
		switch(GetComponent<DialogBox>().EventID){
			
		case 1:
			GetComponent<DialogBox>().EventID = 0;
			
			Camera.main.GetComponent<CameraShaker>().Shake = true;
			
			camObject.transform.position = CamBirds01.transform.position;
			camObject.transform.rotation = CamBirds01.transform.rotation;
			break;
			
			
		case 2:
			GetComponent<DialogBox>().EventID = 0;
			
			Camera.main.GetComponent<CameraShaker>().Shake = true;
			
			// boss idle
			bosshaft.animation.Play("boss_idle");
			
			camObject.transform.position = CamBoss01.transform.position;
			camObject.transform.rotation = CamBoss01.transform.rotation;
			break;
			
			
		case 3:
			GetComponent<DialogBox>().EventID = 0;
			
			Camera.main.GetComponent<CameraShaker>().Shake = true;
			
			camObject.transform.position = CamSequence01.transform.position;
			camObject.transform.rotation = CamSequence01.transform.rotation;
			break;
			
			
		case 4:
			GetComponent<DialogBox>().EventID = 0;
			
			Camera.main.GetComponent<CameraShaker>().Shake = false;
			
			camObject.transform.position = CamBirdsCloseup.transform.position;
			camObject.transform.rotation = CamBirdsCloseup.transform.rotation;
			
			CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
			audio.PlayOneShot(crowSound);
			break;
		
		
		case 5:
			GetComponent<DialogBox>().EventID = 0;
			
			audio.PlayOneShot(bossLaughingSound);
			bosshaft.animation.Play("boss_laughing");
			break;
			
		case 10:
			GetComponent<DialogBox>().EventID = 0;
			
			SequenceObject.SetActive(false);
			camObject.SetActive(false);
			GetComponent<DialogBox>().Hide = true;
			
			sequenceObject02.SetActive(true);
			
			// Turns speakVisuals back off, since OnEnable turned it on, before handing control to
			// the next sequence.
			GetComponent<DialogBox>().speakVisuals = false;
			
			// Disabling the script stops Update from handling any further dialog events here.
			GetComponent<Level02_02>().enabled = false;
			break;
		}
	
	}
	#endregion
}
