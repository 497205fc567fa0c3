/*
 * Runs the attack phase against the boss. Each fire-button press shows the muzzle flash, plays a
 * shot and casts a mouse ray from this object's camera against layer 10. The first hit in a loop
 * is counted: the first and second hits show sparks and pause the boss behaviour, and the third
 * hit starts the explosion, removes this animation and plays the boss defeat clip.
 * PlayOrStopAnimation replays the attack clip until a hit is registered, then clears the flags and
 * returns to gameplay through Level06_02. ActivateHitch and DeactivateHitch switch the hitch's
 * material and collider.
 */
using UnityEngine;

public class Level06_attackAnim : MonoBehaviour {

	private RaycastHit hit;
	private bool buttonDown;
	public GameObject attackLight, finalBoss, hitch, muzzleflashes, initObj, 
	sparks01, sparks02, explosion;
	public Material activeHitch, inactiveHitch;
	public AudioClip shotSound, successSound;

	private bool loopAnim = true, hitHitch;
	/// <summary>
	/// Starts at 1 so the checks below match the first, second and third successful hit.
	/// </summary>
	private int hitCount = 1;

	// Use this for initialization
	void OnEnable () {
	
		attackLight.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {

		buttonDown = Input.GetButtonDown ("Fire1");

		if (buttonDown) {
			RayChecker();
			muzzleflashes.SetActive(true);
			audio.PlayOneShot(shotSound);
		}

	}

	private void RayChecker(){
		
		Ray ray = (camera.ScreenPointToRay (Input.mousePosition));
		
		if (Physics.Raycast (ray, out hit, 500.0f, 1 << 10)) {

			if(!hitHitch){

				if(hitCount==1){
					audio.PlayOneShot(successSound);
					sparks01.SetActive(true);
					finalBoss.GetComponent<FinalBossBehaviour01>().enabled=false;
				}

				if(hitCount==2){
					audio.PlayOneShot(successSound);
					sparks02.SetActive(true);
					finalBoss.GetComponent<FinalBossBehaviour01>().enabled=false;
				}

				if(hitCount==3){
                    CameraFade.StartAlphaFade(Color.white, true, 1.0f, 0);
					explosion.SetActive(true);
					hitch.SetActive(false);
					animation["Level06_attack"].enabled = false;
					Destroy (animation);
					finalBoss.GetComponent<FinalBossBehaviour01>().rotateCockpit = false;
					finalBoss.GetComponent<CameraShaker>().Shake = false;
					finalBoss.animation.Play("finalBoss_defeat01");
					initObj.GetComponent<Level06_02>().Event01Finished = false;
					}
				loopAnim = false;
				// hitHitch blocks further hits until PlayOrStopAnimation clears it, so each loop
				// of the clip counts at most one hit.
				hitHitch = true;
				hitCount++;
			}
		}		
	}

	private void PlayOrStopAnimation (){

		if (loopAnim) {
			animation.Play("Level06_attack");
		} else {
			hitHitch = false;
			loopAnim = true;
			attackLight.SetActive (false);
			initObj.GetComponent<Level06_02>().ActivateGameplay();
		}
	}

	private void ActivateHitch () {

		hitch.renderer.material = activeHitch;
		hitch.collider.enabled = true;
	}

	private void DeactivateHitch () {

		hitch.renderer.material = inactiveHitch;
		hitch.collider.enabled = false;
	}
}
