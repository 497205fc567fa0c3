/*
 * Continues after Level03_01. OnEnable starts the music, points SpeakVisuals at three particle
 * objects and activates the second sequence. Update then reacts to dialog events 1 to 11, most
 * with a white flash, swapping which bird objects are shown and setting flappy's TextureChoice. A
 * flag makes mrFlap spin between certain events. Event 11 fades the music, saves progress and
 * returns to scene 1.
 */
using UnityEngine;

public class Level03_02 : MonoBehaviour {

	public GameObject camObject;
	public GameObject sequenceObject02;
	public GameObject flappy;
	public GameObject mrFlap;
	public GameObject allBirds;
	public GameObject camTarget01;
	
	public GameObject speakParticles01;
	public GameObject speakParticles02;
	public GameObject speakParticles03;
	
	public GameObject music;
	
	void OnEnable () {
		music.GetComponent<MusicControl>().PlayMusic(0,0.4f,true,true);
		
		// These lines write slots 0 to 2, so the speakParticles array must already hold at least
		// three entries.
		GetComponent<SpeakVisuals>().speakParticles[0] = speakParticles01;
		GetComponent<SpeakVisuals>().speakParticles[1] = speakParticles02;
		GetComponent<SpeakVisuals>().speakParticles[2] = speakParticles03;
			
		sequenceObject02.SetActive(true);
	}
	
	/// <summary>
	/// Starts true, so mrFlap does not spin until event 4 clears it.
	/// </summary>
	bool event01Finished = true;
	
	#region Update
	void Update () {
		switch(GetComponent<DialogBox>().EventID){
			case 1:
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
				
				ChangeCamTarget(camTarget01);
				flappy.SetActive(true);
				break;
			case 2:
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
				
				flappy.SetActive(true);
				// In events 2, 3 and 5 to 9, the texture choice equals the event number.
				flappy.GetComponent<BirdsTexture>().TextureChoice = 2;
				break;
			case 3:
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
				
				flappy.GetComponent<BirdsTexture>().TextureChoice = 3;
				break;
			case 4:
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
				
				flappy.SetActive(false);
				mrFlap.SetActive(true);
				
				// Event 5 sets this flag back to true. Event 10 clears it again, and no later
				// event here sets it.
				event01Finished = false;
				break;
			case 5:
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
				
				flappy.SetActive(true);
				flappy.GetComponent<BirdsTexture>().TextureChoice = 5;
				mrFlap.SetActive(false);
				
				event01Finished = true;
				break;
			case 6:
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
				
				flappy.GetComponent<BirdsTexture>().TextureChoice = 6;
				break;
			case 7:
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
				
				flappy.GetComponent<BirdsTexture>().TextureChoice = 7;
				break;
			case 8:
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
				
				flappy.GetComponent<BirdsTexture>().TextureChoice = 8;
				break;
			case 9:
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
				
				flappy.GetComponent<BirdsTexture>().TextureChoice = 9;
				break;
			case 10:
				GetComponent<DialogBox>().EventID = 0;
				
				CameraFade.StartAlphaFade(Color.white,true,1.0f,0.0f);
				
				// show all birds
				flappy.SetActive(false);
				mrFlap.SetActive(true);
				allBirds.SetActive(true);
				
				event01Finished = false;
				break;
			case 11:
				GetComponent<DialogBox>().EventID = 0;
				
				music.GetComponent<MusicControl>().FadeOutMusic();
				
				// Progress only rises, to 4, when the saved value is lower.
				if(PlayerPrefs.GetInt("storyProgress") < 4){
					PlayerPrefs.SetInt("storyProgress",4);
				}

				CameraFade.StartAlphaFade(Color.black,false,10.0f,0.0f,delegate {
					Application.LoadLevel(1);
				});
				break;
		}
		
		if(!event01Finished){
			
			// Turns mrFlap 150 degrees per second around its own forward axis.
			mrFlap.transform.Rotate(Vector3.forward * Time.deltaTime * 150.0f);
			
		}
		
	}
	#endregion
	
	void ChangeCamTarget(GameObject newTarget){
		camObject.transform.position = newTarget.transform.position;
		camObject.transform.rotation = newTarget.transform.rotation;
	}
}
