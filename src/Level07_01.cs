/*
 * Plays the closing cutscene as a chain of stages, each guarded by an eventFinished flag that is
 * false only while that stage runs. Start sets the dialog language and places the camera and boss.
 * Stages one to six then move the camera, boss, birds and beam in turn, and each of stages one to
 * five ends by clearing the next stage's flag. Dialog events read from DialogBox.EventID start
 * stage seven (flappy arrives) and stage eight (the birds fly off to the credits music). Stage
 * nine moves the weapons in, records the story as finished and loads scene 10 after a black fade.
 */
using UnityEngine;

public class Level07_01 : MonoBehaviour {

	public GameObject camObj, birds, boss, flappy, 
	flappyTarget01, flappyTarget02, flappyTarget03, flappyTarget04, 
	camTarget01, camTarget02, camTarget03, camTarget04, camTarget05, camTarget06, 
	bossTarget01, bossTarget02, bossTarget03, bossTarget04, bossTarget05, birdsTarget01, birdsTarget02,
	birdsTarget03, birdsTarget04, birdsTarget05, beamParticles, beamParticleTarget,
	weapon01, weapon02, weapon03, weaponTarget01, weaponTarget02, weaponTarget03;
	/// <summary>
	/// Only eventFinished01 starts false, so stage one runs from the first frame; every other stage
	/// waits for its predecessor or for a dialog event.
	/// </summary>
	private bool eventFinished01 = false, eventFinished02 = true, eventFinished03 = true,
	eventFinished04 = true, eventFinished05 = true, eventFinished06 = true, eventFinished07 = true,
	eventFinished08 = true, eventFinished09 = true;
	public GameObject lightObj, lightTarget;
	float fov01 = 57.4f, fov02 = 35.0f;

	private float timer;

	public GameObject musicObj;
	public AudioClip donau, credits01, crowSound, coinSound;

	// Use this for initialization
	void Start () {
		
		GetComponent<DialogBox>().Launguage = PlayerPrefs.GetString("lang");
		GetComponent<DialogBox>().enabled = true;
        CameraFade.StartAlphaFade(Color.black, true, 10.0f, 0);
		ChangeTarget(camObj, camTarget01); 
		ChangeTarget(boss, bossTarget01);
	}
	
	// Update is called once per frame
	void Update () {

		switch (GetComponent<DialogBox>().EventID) {

			case 1:
				// EventID is reset to 0 so each dialog event runs once; otherwise the case would
				// repeat every frame.
				GetComponent<DialogBox>().EventID = 0;
                GetComponent<DialogBox>().Skippable = false;
				flappy.SetActive(true);
				ChangeTarget(flappy, flappyTarget01); 
				eventFinished07 = false;
				break;
			
			case 2:
				GetComponent<DialogBox>().EventID = 0;
                CameraFade.StartAlphaFade(Color.white, true, 5.0f, 0);
				ChangeTarget(birds, birdsTarget04);
				ChangeTarget(flappy, flappyTarget03);
				eventFinished08 = false;
				musicObj.audio.clip = credits01;
				musicObj.audio.Play();
				break;
		
		}



		if (boss.activeInHierarchy) {
			boss.transform.Rotate (Vector3.forward * 20.0f * Time.deltaTime, Space.Self);
		}

		// The camera moves toward camTarget02 at 4 units per second. The stage ends when its x
		// equals the target's x, which MoveTowards reaches exactly when it arrives.
		if (!eventFinished01) {

			camObj.transform.position = Vector3.MoveTowards (camObj.transform.position, camTarget02.transform.position, 4.0f * Time.deltaTime);

			if (camObj.transform.position.x == camTarget02.transform.position.x) {
                CameraFade.StartAlphaFade(Color.black, true, 5.0f, 0);
				ChangeTarget(camObj, camTarget03); 
				ChangeTarget(boss, bossTarget02);
				ChangeTarget(birds, birdsTarget01);
				eventFinished01 = true;
				eventFinished02 = false;
			}

		}

		if (!eventFinished02) {

			boss.transform.position = Vector3.MoveTowards (boss.transform.position, bossTarget03.transform.position, 4.0f * Time.deltaTime);
			if (boss.transform.position.x == bossTarget03.transform.position.x) {
                CameraFade.StartAlphaFade(Color.black, true, 5.0f, 0);
				ChangeTarget(birds, birdsTarget02);
				ChangeTarget(camObj, camTarget04);
				eventFinished02 = true;
				eventFinished03 = false;
				timer = Time.time;
			}
		}

		if (!eventFinished03) {
			camObj.transform.Rotate (Vector3.up * 20.0f * Time.deltaTime, Space.World);		
			// The camera spins around the world up axis for 25 seconds, timed from when stage two
			// ended.
			if (Time.time > timer +25) {
                CameraFade.StartAlphaFade(Color.black, true, 5.0f, 0);
				eventFinished03 = true;
				ChangeTarget(camObj, camTarget05);
				ChangeTarget(boss, bossTarget04);
				ChangeTarget(birds, birdsTarget03);
				beamParticles.SetActive(true);
				timer = Time.time;
				eventFinished03 = true;
				eventFinished04 = false;
			}
		}

		if (!eventFinished04) {
	
			// Shrinking starts 10 seconds after stage three ends. A uniform scale of 1 is a vector
			// about 1.73 long, so at 0.1 per second it takes about 17 seconds to reach zero.
			if(Time.time > timer+10){
				boss.transform.localScale = Vector3.MoveTowards (boss.transform.localScale, Vector3.zero, 0.1f * Time.deltaTime);
				if(boss.transform.localScale.x==0.0f){
					boss.SetActive(false);
					eventFinished04=true;
					eventFinished05=false;
				}
			}
		}

		if (!eventFinished05) {
			beamParticles.transform.position = Vector3.MoveTowards (beamParticles.transform.position, beamParticleTarget.transform.position, 3.0f * Time.deltaTime);

			// Only z is compared, so this stage ends when the particles reach the target's depth.
			if (beamParticles.transform.position.z == beamParticleTarget.transform.position.z) {
				beamParticles.SetActive(false);
				timer = Time.time;
				eventFinished05 = true;
				eventFinished06 = false;
			}
		}

		if (!eventFinished06) {

			// Five seconds after the beam disappears, the light snaps to its new rotation and the
			// next dialog line is shown. No stage flag is cleared here; the next step comes from
			// dialog event 1.
			if(Time.time>timer+5){

				lightObj.transform.rotation = lightTarget.transform.rotation;
                CameraFade.StartAlphaFade(Color.white, true, 1.0f, 0);
				GetComponent<DialogBox>().Hide = false;
                GetComponent<DialogBox>().GetLine();
				audio.PlayOneShot(crowSound);
				eventFinished06 = true;
			}
		}

		if (!eventFinished07) {

			flappy.transform.position = Vector3.MoveTowards (flappy.transform.position, flappyTarget02.transform.position, 1.0f * Time.deltaTime);

			// Event 1 turned skipping off, and it is turned back on only here, once flappy reaches
			// its mark.
			if(flappy.transform.position.z == flappyTarget02.transform.position.z){
				GetComponent<DialogBox>().GetLine();
                GetComponent<DialogBox>().Skippable = true;
				audio.PlayOneShot(coinSound);
				eventFinished07 = true;
			}
		}

		if (!eventFinished08) {

			flappy.transform.position = Vector3.MoveTowards (flappy.transform.position, flappyTarget04.transform.position, 8.0f * Time.deltaTime);
			birds.transform.position = Vector3.MoveTowards (birds.transform.position, birdsTarget05.transform.position, 8.0f * Time.deltaTime);
			// The blend factor is 0.1*deltaTime, so at 60 fps the camera turns about 0.17% of the
			// remaining angle each frame.
			camObj.transform.rotation = Quaternion.Lerp(camObj.transform.rotation, camTarget06.transform.rotation, 0.1f * Time.deltaTime);

			if(birds.transform.position.z == birdsTarget05.transform.position.z){

				eventFinished08 = true;
				eventFinished09 = false;
                CameraFade.StartAlphaFade(Color.white, true, 5.0f, 0);
				birds.SetActive(false);
				flappy.SetActive(false);
				weapon01.SetActive(true);
				weapon02.SetActive(true);
				weapon03.SetActive(true);
			}
		}

		if (!eventFinished09) {
			weapon01.transform.position = Vector3.MoveTowards (weapon01.transform.position, weaponTarget01.transform.position, 4.0f *Time.deltaTime);
			weapon02.transform.position = Vector3.MoveTowards (weapon02.transform.position, weaponTarget02.transform.position, 4.0f *Time.deltaTime);
			weapon03.transform.position = Vector3.MoveTowards (weapon03.transform.position, weaponTarget03.transform.position, 4.0f *Time.deltaTime);

			weapon01.transform.Rotate (Vector3.forward * 10.0f *Time.deltaTime, Space.Self);
			weapon02.transform.Rotate (Vector3.up * 10.0f *Time.deltaTime, Space.Self);
			weapon03.transform.Rotate (Vector3.left * 10.0f *Time.deltaTime, Space.Self);

			// Only weapon01's y is checked, so the other two weapons may still be moving when the
			// final fade begins.
			if(weapon01.transform.position.y == weaponTarget01.transform.position.y){
				eventFinished09 = true;
				// The finishedStory preference is set now, before the ten-second fade; the scene
				// load happens later, in the fade's callback.
				PlayerPrefs.SetInt ("finishedStory", 1);
                CameraFade.StartAlphaFade(Color.black, false, 10.0f, 0, delegate() {

                    Application.LoadLevel(10);
				});
			}
		}
	}

	/// <summary>
	/// Snaps gmobj to newTarget's position and rotation in one frame. It is used both for the first
	/// placement and for cuts between stages.
	/// </summary>
	private void ChangeTarget(GameObject gmobj, GameObject newTarget){
		gmobj.transform.position = newTarget.transform.position;
		gmobj.transform.rotation = newTarget.transform.rotation;
	}
}
