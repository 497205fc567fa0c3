/*
 * Helpers for the boss defeat sequence. One freezes the defeat clip, one plays the big explosion
 * and slows game time to a tenth, and one starts the smaller explosion with its sound.
 */
using UnityEngine;

public class Level06_attackAnim02 : MonoBehaviour {

	public GameObject explosion, explosionBig;
	public AudioClip explosionSound, explosionSound02;

	// Update is called once per frame
	void Update () {
	
	}

	private void StopAnimation () {

		animation ["finalBoss_defeat01"].speed = 0;
	}

	private void Slomo () {

        audio.PlayOneShot(explosionSound02);
		explosionBig.SetActive (true);
		// Time.timeScale is global, so all time-scaled motion runs at 10% speed.
		Time.timeScale = 0.1f;
	}

	private void StartExplosion () {

		explosion.SetActive (true);
		audio.PlayOneShot (explosionSound);
	}
}
