/*
 * Plays one-shot clips on the object's AudioSource and starts half-second white or red screen
 * fades through CameraFade; the methods are private with no callers here, so they run only when
 * triggered by name from elsewhere.
 */
using UnityEngine;

public class FlappyDies : MonoBehaviour {

	public AudioClip coinSound;
	public AudioClip dieSound;
	public AudioClip wingSound;
	public AudioClip swing01;
	public AudioClip swing02;
	
		
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void DieEffectsWhite(){
		CameraFade.StartAlphaFade( Color.white, true, 0.5f, 0f );
	}
	
	void DieEffectsRed(){
		CameraFade.StartAlphaFade( Color.red, true, 0.5f, 0f);	
		audio.PlayOneShot(dieSound);
	}
	
	void PlayCoinSound(){
		
		audio.PlayOneShot(coinSound);
	}
	
	void PlayWingSound(){
		
		audio.PlayOneShot(wingSound);
	}
	
	void PlaySwingSound01(){
		
		audio.PlayOneShot(swing01);
	}
	
	void PlaySwingSound02(){
		
		audio.PlayOneShot(swing02);
	}
	
}
