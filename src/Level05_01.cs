/*
 * Runs the scripted level through two mechanisms that share the DialogBox on this object. Update
 * reads DialogBox.EventID and runs one story step per ID. A chain of eventNNFinished flags runs
 * per-frame camera, bird and pipe motions, and each flag is cleared by a step or by the previous
 * motion, then set again on arrival. Level05_bossSeq01 clears event07Finished through
 * Event07Finished. FixedUpdate keeps the gun flash and looping sound going while fire is held, and
 * the last step saves story progress and loads scene 1.
 */
using UnityEngine;

public class Level05_01 : MonoBehaviour
{
	public GameObject cam01;
	public GameObject camera01;
	public GameObject bossCam;
	public GameObject birds;
	public GameObject backStuff;
	public GameObject uberBoss;
	public GameObject boss;
	public GameObject shootPipe;
	public GameObject explosion;
	public AudioClip explisionSound;
	public GameObject speedParticle;
	public GameObject camTarget01;
	public GameObject camTarget03;
	public GameObject camTarget04;
	public GameObject camTarget05;
	public GameObject birdsTarget01;
	public GameObject birdsTarget02;
	public GameObject birdsTarget03;
	public GameObject birdsTarget04;
	public GameObject muzzleflashes;
	public GameObject sparks;
	public AudioClip shootSound;
	public AudioClip crowSound;
	public AudioClip bossAngrySound;
	public AudioClip bossLaughingSound;
	public GameObject music;

	//events
	float tempY;
	/// <summary>
	/// Only event01 starts pending, since false is the default. Every later flag begins true and is
	/// cleared by the step before it, so the sequence runs in order.
	/// </summary>
	bool event01Finished;
	bool event02Finished = true;
	bool event03Finished = true;
	bool event04Finished = true;
	bool event05Finished = true;
	bool event06Finished = true;
	bool event07Finished = true;
	bool event08Finished = true;
	bool event09Finished = true;
	bool event10Finished = true;
	bool event11Finished = true;
	bool camFollow = true;
	/// <summary>
	/// Latch so each altitude window fetches its dialog line once, rather than on every frame the
	/// birds spend above the lower threshold.
	/// </summary>
	bool getLine = true;
	float FOV1 = 75f; //Field of View - Level Start
	float FOV2 = 55f; //Field of View - Boss1
	bool buttonHold;
	
	void Start()
	{
		// Sets the dialog language from the saved preference and keeps bird flight off until case
		// 1. StartDialog is scheduled 5 seconds in.
		GetComponent<DialogBox>().Launguage = PlayerPrefs.GetString("lang");
		GetComponent<DialogBox>().enabled = true;
		birds.GetComponent<SpaceFlap>().enabled = false;
		CameraFade.StartAlphaFade( Color.black, true, 15, 0F);
		tempY = birds.transform.position.y;
		Invoke("StartDialog", 5);
	}

	/// <summary>
	/// The flash, the sparks and the clip set in case 10 are started only when not already active
	/// or playing, so holding fire keeps one continuous sound instead of restarting it each physics
	/// step.
	/// </summary>
	void FixedUpdate()
	{
		// Play or Stop the Gun sound
		if(buttonHold)
		{
			if(!muzzleflashes.activeInHierarchy)
			{
				muzzleflashes.SetActive(true);
				sparks.SetActive(true);
			}
			
			if(!audio.isPlaying)
			{
				audio.Play();
			}
		}
	}

	void Update()
	{
		//Story logic control
		switch(GetComponent<DialogBox>().EventID)
		{
		case 1:
			//Starts gameplay
			GetComponent<DialogBox>().EventID = 0;
			music.GetComponent<MusicControl>().PlayMusic(0,0.7f,true,true);
			birds.GetComponent<SpaceFlap>().enabled = true;
			GetComponent<DialogBox>().Hide = true;
			GetComponent<DialogBox>().Skippable = false;
			break;
			
		case 2:
			//Gameplay - first interval
			GetComponent<DialogBox>().EventID = 0;
			music.GetComponent<MusicControl>().PlayMusic(1,0.7f,true,true);
			GetComponent<DialogBox>().Hide = true;
			CameraFade.StartAlphaFade( Color.white, true, 2f, 0F);
			camFollow = false;
			backStuff.SetActive(false);
			// Starts the slow camera drift toward camTarget01, which case 4 stops.
			event05Finished = false;
			Invoke("UnhideDialog", 10f);
			break;
			
		case 3:
			//Boss apears - seen from behind
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Hide = true;
			uberBoss.SetActive(true);
			break;
			
		case 4:
			//Transition - Boss attacks
			GetComponent<DialogBox>().EventID = 0;
			event05Finished = true;
			CameraFade.StartAlphaFade( Color.white, true, 1f, 0F);
			speedParticle.SetActive(true);
			cam01.SetActive(false);
			// Resumes the boss clip that Level05_bossSeq01 freezes by setting its speed to 0.
			uberBoss.animation["Level05_boss01"].speed = 1f;
			birds.GetComponent<SpaceFlap>().enabled = true;
			birds.GetComponent<SpaceFlap>().ToTarget = true;
			break;

		case 5:
			//Boss Attack Gameplay
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Hide = true;
			// Arms event06, which waits until the birds are within 1 unit of birdsTarget02 along
			// z.
			event06Finished = false;
			break;
			
		case 6:
			//Boss gets angry
			GetComponent<DialogBox>().EventID = 0;
			CameraFade.StartAlphaFade( Color.red, true, 1f, 0F);
			audio.PlayOneShot(bossAngrySound);
			boss.animation.Play("boss_angry");
			break;
			
		case 7:
			//Boss gets normal
			GetComponent<DialogBox>().EventID = 0;
			boss.animation.Play("boss_idle");
			break;
			
		case 8:
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Hide = true;
			music.GetComponent<MusicControl>().PlayMusic(2,0.7f,true,false);
			uberBoss.animation["Level05_boss01"].speed = 1f;
			break;
			
		case 9:
			//Boss stunned
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Hide = true;
			// Arms event09, the camera move to camTarget05 that ends in the explosion.
			event09Finished = false;
			break;
			
		case 10:
			//Shooting gameplay starts
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Hide = true;
			// Half volume and the shot clip set up the looping gun sound that FixedUpdate plays
			// while fire is held during event11.
			audio.volume = 0.5f;
			audio.clip = shootSound;
			event11Finished = false;
			break;
			
		case 11:
			GetComponent<DialogBox>().EventID = 0;
			boss.animation.Play("boss_idle");
			break;
			
		case 12:
			//Game finishes - loads next level
			GetComponent<DialogBox>().EventID = 0;
			audio.PlayOneShot(bossLaughingSound);
			boss.animation.Play("boss_laughing");
			// Progress only rises: a saved value of 6 or more is left as it is.
			if(PlayerPrefs.GetInt("storyProgress") < 6)PlayerPrefs.SetInt("storyProgress",6);
			music.GetComponent<MusicControl>().FadeOutMusic();
			// Scene 1 loads from the fade's callback, not immediately.
			CameraFade.StartAlphaFade( Color.black, false, 10, 0, delegate () {
				Application.LoadLevel(1);
			});
			break;
		}
	
		//Camera follows birds from beginning to Boss apears
		if(camFollow)
		{
			// Only the y component moves, with factor 2·deltaTime. At deltaTime 0.02 the factor is
			// 0.04, so a camera at y 0 with birds at y 100 goes to y 4 this frame.
			cam01.transform.position = Vector3.Lerp(cam01.transform.position,new Vector3(cam01.transform.position.x,birds.transform.position.y,cam01.transform.position.z),2f*Time.deltaTime);
		}
		
		//Cutscene camera events
		if(!event01Finished)
		{
			// Between y 50 and 70 the crow sound plays and one line is shown. Crossing 70 hides
			// the box, fetches the next line, resets the latch and hands over to event02. The next
			// two blocks repeat this at 150/170 and 230/250.
			if(birds.transform.position.y >= 50f && getLine)
			{
				getLine = false;
				audio.PlayOneShot(crowSound);
				GetComponent<DialogBox>().GetLine();
				GetComponent<DialogBox>().Hide = false;
			}
			if(birds.transform.position.y >= 70f)
			{
				getLine = true;
				GetComponent<DialogBox>().Hide = true;
				GetComponent<DialogBox>().GetLine();
				event01Finished = true;
				event02Finished = false;
			}
		}
		if(!event02Finished)
		{
			if(birds.transform.position.y >=150f && getLine)
			{
				getLine = false;
				audio.PlayOneShot(crowSound);
				GetComponent<DialogBox>().GetLine();
				GetComponent<DialogBox>().Hide = false;
			}
			if(birds.transform.position.y >= 170f)
			{
				getLine = true;
				GetComponent<DialogBox>().Hide = true;
				GetComponent<DialogBox>().GetLine();
				event02Finished = true;
				event03Finished = false;
			}
		}
		if(!event03Finished)
		{
			if(birds.transform.position.y >=230f && getLine)
			{
				getLine = false;
				audio.PlayOneShot(crowSound);
				GetComponent<DialogBox>().GetLine();
				GetComponent<DialogBox>().Hide = false;
			}
			if(birds.transform.position.y >= 250f)
			{
				GetComponent<DialogBox>().Hide = true;
				GetComponent<DialogBox>().GetLine();
				event03Finished = true;
				event04Finished = false;
			}
		}
		if(!event04Finished)
		{
			// At 280 the music fades, the birds snap to birdsTarget01 and stop flying, and the
			// dialog becomes skippable. The two lines and the crow sound come from the fade
			// callback.
			if(birds.transform.position.y >= 280f)
			{
				music.GetComponent<MusicControl>().FadeOutMusic();
				CameraFade.StartAlphaFade( Color.white, true, 1f, 0F, delegate () {
					GetComponent<DialogBox>().GetLine();
					GetComponent<DialogBox>().Hide = false;
					GetComponent<DialogBox>().GetLine();
					audio.PlayOneShot(crowSound);
				});
				GetComponent<DialogBox>().Skippable = true;
				birds.transform.position = birdsTarget01.transform.position;
				birds.GetComponent<SpaceFlap>().SetAnimSpeed(1f);
				birds.GetComponent<SpaceFlap>().enabled = false;
				event04Finished = true;
			}
		}
		if(!event05Finished)
		{
			// A factor of 0.1·deltaTime gives a slow drift that is ended by case 4 setting the
			// flag, not by reaching the target.
			cam01.transform.position = Vector3.Lerp(cam01.transform.position,camTarget01.transform.position, 0.1f*Time.deltaTime);
			cam01.transform.rotation = Quaternion.Lerp(cam01.transform.rotation,camTarget01.transform.rotation, 0.1f*Time.deltaTime);
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView,FOV2,0.1f*Time.deltaTime);
		}
		if(!event06Finished)
		{
			if(Mathf.Abs(birds.transform.position.z-birdsTarget02.transform.position.z) < 1f)
			{
				CameraFade.StartAlphaFade( Color.white, true, 1f, 0F, delegate () {
					GetComponent<DialogBox>().GetLine();
					GetComponent<DialogBox>().Hide = false;
					audio.PlayOneShot(crowSound);
				});
				birds.GetComponent<SpaceFlap>().enabled = false;
				event06Finished = true;
			}
		}
		if(!event07Finished)
		{
			cam01.transform.position = Vector3.Lerp(cam01.transform.position,camTarget03.transform.position, 0.5f*Time.deltaTime);
			// Lerp only approaches its target, so arrival uses a 1-unit height tolerance. On
			// arrival the birds and camera snap to birdsTarget03 and camTarget04, and event08
			// begins.
			if(Mathf.Abs(cam01.transform.position.y-camTarget03.transform.position.y) < 1f)
			{
				event07Finished = true;
				birds.transform.position = birdsTarget03.transform.position;
				birds.transform.rotation = birdsTarget03.transform.rotation;
				cam01.transform.position = camTarget04.transform.position;
				cam01.transform.rotation = camTarget04.transform.rotation;
				event08Finished = false;
			}
		}
		if(!event08Finished)
		{
			// With factor deltaTime alone, the birds cover about 2% of the remaining gap per frame
			// at 50 fps. The dialog resumes once they are within 1 unit along z.
			birds.transform.position = Vector3.Lerp(birds.transform.position,birdsTarget04.transform.position,Time.deltaTime);
			if(Mathf.Abs(birds.transform.position.z-birdsTarget04.transform.position.z) < 1f)
			{
				event08Finished = true;
				GetComponent<DialogBox>().Hide = false;
				GetComponent<DialogBox>().GetLine();
			}
		}
		if(!event09Finished)
		{
			cam01.transform.position = Vector3.Lerp(cam01.transform.position,camTarget05.transform.position, 0.5f*Time.deltaTime);
			cam01.transform.rotation = Quaternion.Lerp(cam01.transform.rotation,camTarget05.transform.rotation, 0.5f*Time.deltaTime);
			if(Mathf.Abs(cam01.transform.position.y-camTarget05.transform.position.y) < 1f)
			{
				event09Finished = true;
				event10Finished = false;
				explosion.SetActive(true);
				audio.PlayOneShot(explisionSound);
			}
		}
		if(!event10Finished)
		{
			// Moves the pipe along its own x axis at 100 units per second. The step completes only
			// when its world y drops below -500, so that local axis must point downward in world
			// space.
			shootPipe.transform.Translate(Vector3.right*100f*Time.deltaTime,Space.Self);
			if(shootPipe.transform.position.y < -500)
			{
				shootPipe.SetActive(false);
				event10Finished = true;
				GetComponent<DialogBox>().Hide = false;
				GetComponent<DialogBox>().GetLine();
			}
		}
		if(!event11Finished)
		{
			// Only holding fire pulls the camera toward camTarget04, with shaking. On release the
			// shake stops and the camera stays where it is.
			buttonHold = Input.GetButton("Fire1");
			if(buttonHold)
			{
				cam01.transform.position = Vector3.Lerp(cam01.transform.position,camTarget04.transform.position,0.2f*Time.deltaTime);
				camera01.GetComponent<CameraShaker>().enabled = true;
			}
			else
			{
				camera01.GetComponent<CameraShaker>().enabled = false;
			}
			
			// Within 1 unit of camTarget04's height the phase ends. Clearing buttonHold stops
			// FixedUpdate from restarting the gun sound, volume returns to 1, and the boss laughs
			// with the next line.
			if(Mathf.Abs(cam01.transform.position.y-camTarget04.transform.position.y) < 1f)
			{
				buttonHold = false;
				audio.volume = 1;
				event11Finished = true;
				camera01.GetComponent<CameraShaker>().enabled = false;
				boss.animation.Play("boss_laughing");
				
				GetComponent<DialogBox>().Hide = false;
				GetComponent<DialogBox>().GetLine();
				audio.PlayOneShot(bossLaughingSound);
			}
		}
		

	}

	/// <summary>
	/// StartDialog and UnhideDialog do the same thing; Start invokes one after 5 seconds, and case
	/// 2 invokes the other after 10.
	/// </summary>
	void StartDialog()
	{
		CameraFade.StartAlphaFade( Color.white, true, 1f, 0F);
		GetComponent<DialogBox>().Hide = false;
		GetComponent<DialogBox>().GetLine();
	}
	void UnhideDialog()
	{
		CameraFade.StartAlphaFade( Color.white, true, 1f, 0F);
		GetComponent<DialogBox>().Hide = false;
		GetComponent<DialogBox>().GetLine();
	}

	public bool Event07Finished
	{
		get{
			return event07Finished;
		}
		set{
			event07Finished = value;
		}
	}
}
