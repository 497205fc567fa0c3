/*
 * Enables Level02_03 on initObj and switches the boss's audio to a single, non-looping play of
 * dieSound.
 */
using UnityEngine;

public class Level02_Sequence02 : MonoBehaviour {
	
	public GameObject initObj;
	public GameObject boss;
	public AudioClip dieSound;
	
	private void AnimationEnd () {
		initObj.GetComponent<Level02_03>().enabled = true;
		
		boss.audio.loop = false;
		boss.audio.clip = dieSound;
		boss.audio.Play();
	}
}
