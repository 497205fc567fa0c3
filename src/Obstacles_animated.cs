/*
 * Controls a tentacle obstacle. When enabled, it sits frozen at the start of its appear clip with
 * its collider off. Once its x drops below appearX, the clip plays at double speed, and halfway
 * through the collider turns on and the move clip starts. Each assignment to HitCount plays a hit
 * sound. Reaching health instead plays the appear clip backwards from its end, turns the collider
 * off and plays the death sound.
 */
using UnityEngine;

public class Obstacles_animated : MonoBehaviour {

	public AudioClip tentacleHit, tentacleDies;
	public int appearX = 45;
	private int hitCount;
	private bool appeared;
	private int health = 3;

	void OnEnable () {

		collider.enabled = false;
		appeared = false;
		animation["street_tentacle_appears"].speed = 0.0f;
		animation.Play ("street_tentacle_appears");
		hitCount = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if (!appeared) {
			if(transform.position.x < appearX){
				animation["street_tentacle_appears"].speed = 2.0f;
				animation.Play ("street_tentacle_appears");
				// The delay is half the clip length because speed 2 plays the whole clip in half
				// its normal time.
				Invoke("WaitForAnimation", animation["street_tentacle_appears"].length * 0.5f);
				appeared = true;
			}
		}
	}

	private void WaitForAnimation () {
		
		collider.enabled = true;
		animation.Play ("street_tentacle_moves");
	}

	public int HitCount {
		get {
			return hitCount;
		}
		set {
	
			hitCount = value;
			// Only an exact match with health counts as death. With health 3, the third hit
			// reverses the clip at four times normal speed.
			if(hitCount == health){
				animation["street_tentacle_appears"].time = animation["street_tentacle_appears"].length;
				animation["street_tentacle_appears"].speed = -4.0f;
				animation.Play ("street_tentacle_appears");
				collider.enabled = false;
				audio.PlayOneShot (tentacleDies);
			}else audio.PlayOneShot (tentacleHit);
		}
	}
}
