/*
 * Runs the defeat-and-finish part of the final level on the same DialogBox. EventIDs 6 to 9 cut
 * the camera, toggle the boss behaviour and arm shooting, while five eventNNFinished flags chain
 * the defeat cutscene. The chain starts only when another script sets Event01Finished to false;
 * the flags then run the one-frame setup, the camDefeat lerp, the birds' lerp and the cut to
 * camDefeat2, in that order. Once shooting is armed, a click whose ray hits layer 11 finishes the
 * boss, saves progress 7 and loads scene 1.
 */
using UnityEngine;

public class Level06_02 : MonoBehaviour
{
	public GameObject birds;
	public GameObject finalBoss;
	public GameObject boss;
	public GameObject attackObj;
	public GameObject camDefeat;
	public GameObject camDefeat2;
	public GameObject camObj;
	public GameObject camMain;
	public GameObject camTargetBoss;
	public GameObject camTargetBirds;
	public GameObject camTargetGameplay;
	public GameObject camTargetDefeat01;
	public GameObject camTargetDefeat02;
	public GameObject birdtarget02;
	public GameObject birdtarget03;
	public GameObject birdtarget04;
	public GameObject muzzleflashes;
	public AudioClip shotSound;
	public AudioClip explosionSound01;
	public GameObject music;
	public AudioClip crowSound;
	public AudioClip bossAngrySound;
	bool buttonDown;
	RaycastHit hit;

	/// <summary>
	/// All flags start true, so nothing runs until Event01Finished is cleared from outside.
	/// </summary>
	bool event01Finished = true;
	bool event02Finished = true;
	bool event03Finished = true;
	bool event04Finished = true;
	bool event05Finished = true;

	void Start()
	{
		
	}

	void Update()
	{
		switch(GetComponent<DialogBox>().EventID)
		{
		case 6:
			//Boss gets angry - teasing show
			GetComponent<DialogBox>().EventID = 0;
			ChangeCamTarget(camTargetBoss);
			boss.animation.Play("boss_angry");
			audio.PlayOneShot(bossAngrySound);
			break;
			
		case 7:
			//show birds
			GetComponent<DialogBox>().EventID = 0;
			ChangeCamTarget(camTargetBirds);
			audio.PlayOneShot(crowSound);
			break;
			
		case 8:
			//Boss gets normal - start gameplay
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Hide = true;
			finalBoss.GetComponent<FinalBossBehaviour01>().enabled = true;
			camMain.SetActive(false);
			birds.SetActive(false);
			attackObj.SetActive(true);
			break;
			
		case 9:
			//Gameplay starts
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Hide = true;
			event05Finished = false;
			break;
		}

		// Runs in a single frame: it places the birds, swaps the attack view for camDefeat and
		// passes control to event02.
		if(!event01Finished)
		{
			audio.PlayOneShot(explosionSound01);
			birds.SetActive(true);
			birds.transform.position = birdtarget02.transform.position;
			birds.transform.rotation = birdtarget02.transform.rotation;
			attackObj.SetActive(false);
			camDefeat.SetActive(true);
			event01Finished = true;
			event02Finished = false;
		}

		if(!event02Finished)
		{
			camDefeat.transform.position = Vector3.Lerp(camDefeat.transform.position,camTargetDefeat01.transform.position, 0.6f*Time.deltaTime);
			camDefeat.transform.rotation = Quaternion.Lerp(camDefeat.transform.rotation,camTargetDefeat01.transform.rotation, 0.6f*Time.deltaTime);
			// Lerp at 0.6·deltaTime only approaches its target, so arrival uses a 1-unit height
			// tolerance.
			if(Mathf.Abs(camDefeat.transform.position.y-camTargetDefeat01.transform.position.y) < 1f)
			{
				event02Finished = true;
				event03Finished = false;
			}
		}

		if(!event03Finished)
		{
			// Local positions are compared directly, so birds and birdtarget03 must share a parent
			// frame. The step finishes when their local heights differ by less than 0.1.
			birds.transform.localPosition = Vector3.Lerp(birds.transform.localPosition,birdtarget03.transform.localPosition, 1f*Time.deltaTime);
			if(Mathf.Abs(birds.transform.localPosition.y-birdtarget03.transform.localPosition.y) < 0.1f)
			{
				event03Finished = true;
				event04Finished = false;
			}
		}
		if(!event04Finished)
		{
			event04Finished = true;
			camDefeat.SetActive(false);
			birds.transform.position = birdtarget04.transform.position;
			birds.transform.rotation = birdtarget04.transform.rotation;
			camDefeat2.SetActive(true);
			GetComponent<DialogBox>().Hide = false;
			GetComponent<DialogBox>().GetLine();
		
		}

		if(!event05Finished)
		{
			// GetButtonDown is true for one frame per press, so each click gives one shot and one
			// raycast.
			buttonDown = Input.GetButtonDown("Fire1");
			if(buttonDown)
			{

				RayChecker();
				audio.PlayOneShot(shotSound);
				muzzleflashes.SetActive(true);
			}
		}
	}

	void RayChecker()
	{
		Ray ray = camDefeat2.camera.ScreenPointToRay(Input.mousePosition);
		// The mask 1<<11 limits hits to layer 11 within 500 units, so other colliders under the
		// cursor are ignored.
		if (Physics.Raycast(ray, out hit, 500, 1<<11)) 
		{	
			CameraFade.StartAlphaFade( Color.black, false, 5f, 0F);
			finalBoss.animation["finalBoss_defeat01"].speed = 1f;
			finalBoss.GetComponent<FinalBossBehaviour01>().shoot = false;
			// Progress only rises to 7; a higher saved value is kept.
			if(PlayerPrefs.GetInt("storyProgress") < 7)PlayerPrefs.SetInt("storyProgress",7);
			
			CameraFade.StartAlphaFade( Color.black, false, 5f, 0F, delegate () {
				Application.LoadLevel(1);
				// timeScale is reset to 1 inside the fade callback, so the loaded scene does not
				// start with another time scale.
				Time.timeScale = 1f;
			});
			// Setting the flag stops event05 from reading input, so later clicks do not repeat the
			// finish.
			event05Finished = true;
		}
	}

	/// <summary>
	/// Public entry point that returns from the attack view to normal play: music track 1, boss
	/// behaviour off, birds and main camera on, and the camera cut to the gameplay target.
	/// </summary>
	public void ActivateGameplay()
	{
		music.GetComponent<MusicControl>().PlayMusic(1,0.7f,true,false);
		finalBoss.GetComponent<FinalBossBehaviour01>().enabled = false;
		attackObj.SetActive(false);
		birds.SetActive(true);
		birds.GetComponent<Level06_Birdplay>().enabled = true;
		camMain.SetActive(true);
		ChangeCamTarget(camTargetGameplay);
	}

	//changing targets for lerps
	void ChangeCamTarget(GameObject newTarget)
	{
		camObj.transform.position = newTarget.transform.position;
		camObj.transform.rotation = newTarget.transform.rotation;
	}

	void StartShooting()
	{
		finalBoss.GetComponent<FinalBossBehaviour01>().enabled = true;
		finalBoss.GetComponent<FinalBossBehaviour01>().Pattern01();
	}

	//Getters&Setters
	public bool Event01Finished
	{
		get{
			return event01Finished;
		}
		set{
			event01Finished=value;
		}
	}
}
