/*
 * Stages a long dialog-driven cutscene. Start fades in and schedules the first line. Each Update
 * reads DialogBox.EventID for IDs 1 to 16 and resets it to 0 once handled. These events cut the
 * camera between fixed targets, show or hide the birds, play boss animations and sounds, and flip
 * the flags below. The flags drive continuous motion: a slow camera drift, a spinning fire object,
 * and the boss rising and then settling on bossTarget02. Event 14 fades the music, enables
 * Level03_02 and disables this script.
 */
using UnityEngine;

public class Level03_01 : MonoBehaviour {
	
	public GameObject camObject;
	public GameObject camBoss;
	public GameObject bossIntro;
	
	public GameObject birdParticles;
	
	public GameObject birds;
	public GameObject birdFire;
	public GameObject smoke;
	
	public GameObject camTarget01;
	public GameObject camTarget02;
	public GameObject camTarget03;
	public GameObject camTarget04;
	public GameObject camTarget05;
	public GameObject camTarget06;
	public GameObject camTarget07;
	public GameObject camTarget08;
	public GameObject camTarget09;
	public GameObject camTarget10;
	public GameObject camTargetFire;
	public GameObject CamBirdsCloseup;
	
	public GameObject bird01;
	public GameObject birdTarget01;
	public GameObject bird02;
	public GameObject birdTarget02;
	public GameObject birdTarget03;
	public GameObject birdTarget04;
	
	public GameObject bossTarget01;
	public GameObject bossTarget02;
	
	// audio
	public AudioClip bossAngry;
	public AudioClip bossAngry02;
	public AudioClip crowSound;
	public AudioClip bossLaughter;
	
	public GameObject music;
	
	/// <summary>
	/// Each flag means its motion is off while true. Event 6 clears the first flag, event 7 the
	/// second, event 12 the third, and the rise itself clears the fourth.
	/// </summary>
	bool event01Finished = true;
	bool event02Finished = true;
	bool event03Finished = true;
	bool event04Finished = true;
	
	void Start () {
		
		GetComponent<DialogBox>().Launguage = PlayerPrefs.GetString("lang");
		GetComponent<DialogBox>().enabled = true;
		
		CameraFade.StartAlphaFade(Color.black,true,15.0f,0.0f);
		// StartDialog is called by name after five seconds, so the first line waits for that
		// delay.
		Invoke("StartDialog",5.0f);
		
	}
	
	#region Update
	void Update () {
		
		// IDs not listed below are left as they are; handled ones are zeroed at once, so each
		// event fires only once.
		switch(GetComponent<DialogBox>().EventID){
			
		case 1:
			GetComponent<DialogBox>().EventID = 0;
			
			CamBirdsCloseup.SetActive(false);
			camObject.SetActive(true);
			
			break;
			
		case 2:
			GetComponent<DialogBox>().EventID = 0;
			
			CameraFade.StartAlphaFade(Color.red,true,1.0f,0.0f);
			audio.PlayOneShot(bossAngry02);
			
			ChangeCamTarget(camTarget01);
			
			birds.SetActive(false);
			
			bossIntro.animation.Play("boss_sitting_arms");
			
			break;
			
		case 3:
			GetComponent<DialogBox>().EventID = 0;
			
			bird01.transform.position = birdTarget01.transform.position;
			bird01.transform.rotation = birdTarget01.transform.rotation;
			bird02.transform.position = birdTarget02.transform.position;
			bird02.transform.rotation = birdTarget02.transform.rotation;
			
			ChangeCamTarget(camTarget02);
			
			birds.SetActive(true);
			
			bossIntro.animation.Play("boss_sitting");
			break;
			
		case 4:
			GetComponent<DialogBox>().EventID = 0;
			
			birds.SetActive(true);
			
			bird01.transform.position = birdTarget03.transform.position;
			bird01.transform.rotation = birdTarget03.transform.rotation;
			bird02.transform.position = birdTarget04.transform.position;
			bird02.transform.rotation = birdTarget04.transform.rotation;
			
			ChangeCamTarget(camTarget03);
			break;
			
		case 5:
			GetComponent<DialogBox>().EventID = 0;
			
			birds.SetActive(false);
			// Stops the drift started by event 6 and snaps the camera to camTarget04, which is the
			// drift's own goal.
			event01Finished = true;
			ChangeCamTarget(camTarget04);
			bossIntro.animation.Play("boss_sitting");
			break;
			
		case 6:
			GetComponent<DialogBox>().EventID = 0;
				
			birds.SetActive(true);
			ChangeCamTarget(camTarget06);
			// Starts the slow drift toward camTarget04 that runs below.
			event01Finished = false;
			break;
			
		case 7:
			GetComponent<DialogBox>().EventID = 0;
			
			CameraFade.StartAlphaFade(Color.red,true,1.0f,0.0f);
			audio.PlayOneShot(crowSound);
			
			// birdFire keeps spinning until event 8 sets this flag back.
			event02Finished = false;
			birdFire.SetActive(true);
			ChangeCamTarget(camTargetFire);
			break;
			
		case 8:
			GetComponent<DialogBox>().EventID = 0;
			
			event02Finished = true;
			birdFire.SetActive(false);
			birds.SetActive(true);
			smoke.SetActive(true);
			ChangeCamTarget(camTarget03);
			break;
			
		case 9:
			GetComponent<DialogBox>().EventID = 0;
			
			CameraFade.StartAlphaFade(Color.red,true,1.0f,0.0f);
			audio.PlayOneShot(bossAngry);
			
			ChangeCamTarget(camTarget07);
			
			bossIntro.transform.position = bossTarget01.transform.position;
			
			bossIntro.animation.Play("boss_angry");
			break;
			
		case 10:
			GetComponent<DialogBox>().EventID = 0;
			
			CameraFade.StartAlphaFade(Color.red,true,1.0f,0.0f);
			audio.PlayOneShot(bossAngry);
			ChangeCamTarget(camTarget07);
			
			bossIntro.transform.position = bossTarget01.transform.position;
			
			// bossAngry and bossLaughter both go through PlayOneShot in this event, so they
			// overlap rather than replace each other.
			audio.PlayOneShot(bossLaughter);
			bossIntro.animation.Play("boss_laughing");
			break;
			
		case 11:
			GetComponent<DialogBox>().EventID = 0;
			
			music.GetComponent<MusicControl>().PlayMusic(1,0.7f,true,false);
			
			camObject.SetActive(false);
			camBoss.SetActive(true);
			
			audio.PlayOneShot(bossLaughter);
			bossIntro.animation.Play("boss_laughing");
			break;
			
		case 12:
			GetComponent<DialogBox>().EventID = 0;
			
			CameraFade.StartAlphaFade(Color.red,true,1.0f,0.0f);
			audio.PlayOneShot(bossAngry);
			
			bossIntro.animation.Play("boss_idle");
			
			// Starts the boss rise toward bossTarget02 that runs below.
			event03Finished = false;
			break;
			
		case 13:
			GetComponent<DialogBox>().EventID = 0;
			
			CameraFade.StartAlphaFade(Color.red,true,1.0f,0.0f);
			audio.PlayOneShot(bossLaughter);
			
			ChangeCamTarget(camTarget09);
			break;
			
		case 14:
			GetComponent<DialogBox>().EventID = 0;
			
			music.GetComponent<MusicControl>().FadeOutMusic();
			
			bossIntro.SetActive(false);
			camObject.SetActive(false);
			
			// Level03_02 is enabled before this script is disabled, so its OnEnable runs the next
			// setup during this call.
			GetComponent<Level03_02>().enabled = true;
			GetComponent<Level03_01>().enabled = false;
			break;
			
		case 15:
			GetComponent<DialogBox>().EventID = 0;
			
			// switch speak forms
			GetComponent<DialogBox>().speakVisuals = !GetComponent<DialogBox>().speakVisuals;
			
			birds.SetActive(true);
			
			CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
			audio.PlayOneShot(crowSound);
			
			ChangeCamTarget(camTarget10);
			
			break;
		case 16:
			GetComponent<DialogBox>().EventID = 0;
			
			// switch speak forms
			GetComponent<DialogBox>().speakVisuals = !GetComponent<DialogBox>().speakVisuals;
			break;
			
		}
		
		if(!event01Finished){
			// A factor of 0.05 * deltaTime closes about 5% of the remaining gap per second: a slow
			// drift that never lands exactly on the target.
			camObject.transform.position = Vector3.Lerp(camObject.transform.position,camTarget04.transform.position,0.05f * Time.deltaTime);
			camObject.transform.rotation = Quaternion.Lerp(camObject.transform.rotation,camTarget04.transform.rotation,0.05f * Time.deltaTime);
		}
		
		if(!event02Finished){
			// Turns birdFire 150 degrees per second around its own up axis.
			birdFire.transform.Rotate(Vector3.up * Time.deltaTime * 150.0f);
		}
		
		if(!event03Finished){
			
			// A factor of 1.5 * deltaTime closes roughly 2.5% of the gap per frame at 60 fps.
			bossIntro.transform.position = Vector3.Lerp(bossIntro.transform.position,bossTarget02.transform.position,1.5f * Time.deltaTime);
			
			// Expects the boss to rise from below. The test passes once it is less than 50 units
			// under the target's height.
			if(bossIntro.transform.position.y > bossTarget02.transform.position.y - 50.0f){
				
				camBoss.SetActive(false);
				camObject.SetActive(true);
				camObject.transform.position = camTarget08.transform.position;
				camObject.transform.rotation = camTarget08.transform.rotation;
				
				// Pins the height at exactly 50 below the target. For example, a target y of 100
				// gives 50, so the final approach always starts from the same height.
				bossIntro.transform.position = new Vector3(bossIntro.transform.position.x,bossTarget02.transform.position.y - 50.0f,bossIntro.transform.position.z);
				
				event03Finished = true;
				event04Finished = false;
				
				audio.PlayOneShot(bossLaughter);
				// The laugh is set to loop so it keeps playing through the open-ended final
				// approach.
				bossIntro.animation["boss_laughing"].wrapMode = WrapMode.Loop;
				bossIntro.animation.Play("boss_laughing");
				
				birdParticles.SetActive(true);
			}
			
		}
		
		if(!event04Finished){
			// Keeps easing both position and rotation toward bossTarget02. Nothing here ends this
			// phase except disabling the script.
			bossIntro.transform.position = Vector3.Lerp(bossIntro.transform.position,bossTarget02.transform.position,2.0f * Time.deltaTime);
			bossIntro.transform.rotation = Quaternion.Lerp(bossIntro.transform.rotation,bossTarget02.transform.rotation,2.0f * Time.deltaTime);
		}
		
	}
	#endregion
	
	/// <summary>
	/// Cuts the camera to the target's pose at once. The drift in the first flag's branch is the
	/// only eased camera motion in this script.
	/// </summary>
	void ChangeCamTarget(GameObject newTarget){
		camObject.transform.position = newTarget.transform.position;
		camObject.transform.rotation = newTarget.transform.rotation;
	}
	
	void StartDialog(){
		CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
		
		GetComponent<DialogBox>().Hide = false;
		GetComponent<DialogBox>().GetLine();
		
		audio.PlayOneShot(crowSound);
	}
}
