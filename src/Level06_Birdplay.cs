/*
 * Moves the player's bird group during the boss fight. While the fire button is held, a mouse ray
 * against layer 8 sets the group's z target, and Update eases the group toward that target. A
 * timer advances the boss to a new pattern every 12 seconds and restarts the boss with that
 * pattern index. Touching a layer 9 trigger replays the current pattern behind a red fade. The
 * first time the pattern count reaches 4, 7 or 10, the next Update hands over to the attack
 * sequence: it disables the boss behaviour and this component and enables Level06_02.
 */
using UnityEngine;

public class Level06_Birdplay : MonoBehaviour {

	public GameObject finalBoss, plane, initObj, targetBirds;
    public AudioClip dieSound;
	public GameObject music;

	private RaycastHit hit;
	private bool buttonDown;
	private Vector3 birdsTarget;
	/// <summary>
	/// Seconds between patterns. A hit also resets the timer to this interval, so every hit delays
	/// the next pattern by a full 12 seconds.
	/// </summary>
	private float nextPatternTime = 12.0f;
	private int patternReached = 0;
	private float timer;
	private bool attack = false, attack01, attack02, attack03;

	void OnEnable () {

		// The first pattern starts two seconds after enabling, not after the full interval.
		timer = Time.time + 2.0f;
		birdsTarget = transform.position;
	}

	void OnDisable () {
	
		gameObject.transform.position = targetBirds.transform.position;
	}

	// Update is called once per frame
	void Update () {

        if (attack)
        {

            birdsTarget = targetBirds.transform.position;

            finalBoss.GetComponent<FinalBossBehaviour01>().enabled = false;
            initObj.GetComponent<DialogBox>().GetLine();
            initObj.GetComponent<DialogBox>().Hide = false;
            initObj.GetComponent<Level06_02>().enabled = true;
            attack = false;
            GetComponent<Level06_Birdplay>().enabled = false;
        }

        if (timer < Time.time)
        {

            timer = Time.time + nextPatternTime;
            NextPattern();
        }

		// The blend factor is 15*deltaTime, so at 60 fps each frame closes about a quarter of the
		// remaining distance.
		transform.position = Vector3.Lerp(transform.position, birdsTarget, 15.0f * Time.deltaTime);
		buttonDown = Input.GetButton ("Fire1");
		if (buttonDown) {
			RayChecker();
		}
	}

	private void RayChecker(){
		
		Ray ray = (Camera.main.ScreenPointToRay (Input.mousePosition));
		if (Physics.Raycast (ray, out hit, 500.0f, 1 << 8)) {
			birdsTarget.z=hit.point.z;
		}
	}

	void OnTriggerEnter (Collider col) {
		if (col.collider.gameObject.layer == 9) {
            audio.PlayOneShot(dieSound);
            CameraFade.StartAlphaFade(Color.red, true, 4.0f, 0.0f);
            finalBoss.GetComponent<FinalBossBehaviour01>().Restart(patternReached);
            timer = Time.time + nextPatternTime;

		}
	}

	private void NextPattern () {

        CameraFade.StartAlphaFade(Color.white, true, 2.0f, 0.0f);
	
		finalBoss.GetComponent<FinalBossBehaviour01>().enabled = true;
		patternReached++;
		finalBoss.GetComponent<FinalBossBehaviour01>().Restart(patternReached);

		if (patternReached == 4 && !attack01) {
			music.GetComponent<MusicControl>().PlayMusic (2, 0.7f, true, false);
			attack01 = true;
			// Stepping the index back leaves it one below the milestone. After the attack, the
			// next NextPattern call raises it to 4 again, and because attack01 is now set, that
			// pattern plays normally.
			patternReached--; 
			attack = true;

		}

		if (patternReached == 7 && !attack02) {
			music.GetComponent<MusicControl>().PlayMusic (2, 0.7f, true, false);
			attack02 = true;
			patternReached--; 
			attack = true;
		}

		if (patternReached == 10 && !attack03) {
			music.GetComponent<MusicControl>().PlayMusic (2, 0.7f, true, false);
			attack03 = true;
			patternReached--; 
			attack = true;

		}

	}

}
