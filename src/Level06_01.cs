/*
 * Runs the opening cutscene of the final level. After the black fade-in, camObj drifts to
 * camTarget01; then DialogBox.EventID values 1 to 5, read in Update, cut or lerp the camera
 * between targets and toggle the boss behaviour. Three eventNNFinished flags, all starting true,
 * gate the per-frame lerps, and each is cleared by the fade callback, the previous lerp or a
 * dialog event. Step 5 enables bird play, the gameplay camera and music, then disables this
 * component so its Update stops.
 */
using UnityEngine;

public class Level06_01 : MonoBehaviour
{
	public GameObject birds;
	public GameObject finalBoss;
	public GameObject boss;
	public GameObject camObj;
	public GameObject camTarget01;
	public GameObject camTarget02;
	public GameObject camTarget03;
	public GameObject camGameplay;
	public GameObject speedStars01;
	public GameObject speedStars02;
	public GameObject arrows;
	public GameObject music;
	public AudioClip crowSound;
	public AudioClip bossLaughingSound;

	float fov1 = 55.7f;
	bool event01Finished = true;
	bool event02Finished = true;
	bool event03Finished = true;
	bool event04Finished = true;

	void Start()
	{
		GetComponent<DialogBox>().Launguage = PlayerPrefs.GetString("lang");
		GetComponent<DialogBox>().enabled = true;
		// Clearing the flag inside the fade delegate keeps the camera still until the fade calls
		// back.
		CameraFade.StartAlphaFade( Color.black, true, 5f, 0F, delegate () {
			event01Finished = false;
		});
	}

	void Update()
	{
		// Each case resets EventID to 0 first so it runs once.
		switch(GetComponent<DialogBox>().EventID)
		{
		case 1:
			//Boss Dialog finish -> move camera to Boss closeup
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Hide = true;
			audio.PlayOneShot(crowSound);
			event02Finished = true;
			event03Finished = false;
			CameraFade.StartAlphaFade( Color.white, true, 1f, 0F);
			break;

		case 2:
			//move camera to birds and start dialog with birds
			GetComponent<DialogBox>().EventID = 0;
			finalBoss.GetComponent<FinalBossBehaviour01>().enabled = false;
			CameraFade.StartAlphaFade( Color.white, true, 1f, 0F);
			ChangeCamTarget(camTarget02);
			audio.PlayOneShot(bossLaughingSound);
			break;

		case 3:
			//Birds dialog done -> move camera to birds
			GetComponent<DialogBox>().EventID = 0;
			CameraFade.StartAlphaFade( Color.red, true, 1f, 0F);
			finalBoss.GetComponent<FinalBossBehaviour01>().enabled = true;
			break;

		case 4:
			//Boss dialog done -> move camera to gameplay camera
			GetComponent<DialogBox>().EventID = 0;
			ChangeCamTarget(camTarget03);
			break;

		case 5:
			//Birds dialog done -> move camera to gameplay camera
			GetComponent<DialogBox>().EventID = 0;
			event03Finished = true;
			GetComponent<DialogBox>().Hide = true;
			CameraFade.StartAlphaFade( Color.white, true, 1f, 0F);
			ChangeCamTarget(camGameplay);
			birds.GetComponent<Level06_Birdplay>().enabled = true;
			speedStars02.SetActive(true);
			arrows.SetActive(true);
			music.GetComponent<MusicControl>().PlayMusic(1,0.7f,true,false);
			// Disabling itself last stops Update from handling further EventIDs or lerps, while
			// the effects of the cases stay in place.
			GetComponent<Level06_01>().enabled = false;
			break;
		}

		//event01 - move camera from black
		if(!event01Finished)
		{
			camObj.transform.position = Vector3.Lerp(camObj.transform.position,camTarget01.transform.position, 0.4f*Time.deltaTime);
			camObj.transform.rotation = Quaternion.Lerp(camObj.transform.rotation,camTarget01.transform.rotation, 0.4f*Time.deltaTime);

			// Arrival is judged only by the z component of the rotation quaternion, within 0.01,
			// and not by position.
			if(Mathf.Abs(camObj.transform.rotation.z-camTarget01.transform.rotation.z) < 0.01f)
			{
				event01Finished = true;
				event02Finished = false;
				CameraFade.StartAlphaFade( Color.red, true, 1f, 0F);
				GetComponent<DialogBox>().GetLine();
				GetComponent<DialogBox>().Hide = false;
				boss.animation.Play("boss_laughing02");
				audio.PlayOneShot(bossLaughingSound);
			}
		}

		//event02 - move Camera to Boss
		if(!event02Finished)
		{
			if(CameraTargetLerp(camTarget02,2f))
			{
				event02Finished = true;
			}
		}

		//event03 - move Camera to Birds
		if(!event03Finished)
		{
			if(CameraTargetLerp(camTarget03,2f))
			{
				GetComponent<DialogBox>().Hide = false;
				GetComponent<DialogBox>().GetLine();
				event03Finished = true;
			}
		}
	}

	//camera lerp to target
	bool CameraTargetLerp(GameObject target, float duration)
	{
		// duration is a rate, not seconds: each frame covers duration·deltaTime of the remaining
		// gap, for example 2·0.02, or 4%, at 50 fps. The method returns true once the height is
		// within 0.1 of the target, and x, z and rotation are not checked.
		camObj.transform.position = Vector3.Lerp(camObj.transform.position,target.transform.position, duration*Time.deltaTime);
		camObj.transform.rotation = Quaternion.Lerp(camObj.transform.rotation,target.transform.rotation, duration*Time.deltaTime);
		
		if(Mathf.Abs(camObj.transform.position.y-target.transform.position.y) < 0.1f)
		{
			return true;
		}

		return false;
	}

	//changing targets for lerps
	void ChangeCamTarget(GameObject newTarget)
	{
		// Snaps the camera instantly for hard cuts. A lerp still pending toward another target
		// pulls the camera away again on the next frame.
		camObj.transform.position = newTarget.transform.position;
		camObj.transform.rotation = newTarget.transform.rotation;
	}
}
