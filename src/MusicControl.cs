/*
 * Plays soundtrack clips on the attached AudioSource and fades its volume in steps of 0.01, one
 * step each time fadeDuration has passed since the last. FadeInMusic and FadeOutMusic reset the
 * timer and set their flag while clearing the other. Update then advances whichever fade is set.
 */
using UnityEngine;

public class MusicControl : MonoBehaviour {
	
	public AudioClip[] soundtrack;
	
	float timer;
	public bool fadeOut;
	public bool fadeIn;
	public float maxVolume = 1f;
	public float fadeDuration = 0.04f;
	
	
	// Use this for initialization
	void Start () {
		
		timer = Time.time;
		if (fadeIn){
			audio.clip = soundtrack[0];
			FadeInMusic();
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (fadeOut){
			FadeOutLogic();
		}
		if (fadeIn){
			FadeInLogic();
		}
	}
	
	void FadeOutLogic(){
		// With the default 0.04 s interval, fading from 1 to 0 takes about 100 steps, roughly 4
		// seconds, at no more than one step per frame.
		if (Time.time > timer + fadeDuration){
			if (audio.volume > 0f){
				audio.volume = audio.volume - 0.01f;
				timer = Time.time;
			} else {
				StopMusic();
				fadeOut = false;
			}
		}
	}


	void FadeInLogic(){
		if (Time.time > timer + fadeDuration){
			if (audio.volume < maxVolume){
				audio.volume = audio.volume + 0.01f;
				timer = Time.time;
			} else {
				fadeIn = false;
			}
		}
	}


	public void PlayMusic(int trackNumber, float volume, bool loop, bool fade){
		audio.clip = soundtrack[trackNumber];
		audio.loop = loop;
		maxVolume = volume;
		
		if (fade){
			FadeInMusic();
		} else {
			audio.volume = volume;
		}
		
		audio.Play();
	}

	
	public void StopMusic(){
		audio.Stop();
	}
	
	public void FadeOutMusic(){
		timer = Time.time;
		fadeIn = false;
		fadeOut = true;
	}
	
	public void FadeInMusic(){
		audio.volume = 0f;
		timer = Time.time;
		fadeOut = false;
		fadeIn = true;
	}
}
