/*
 * Controls the player bird. Each Fire1 press zeroes velocity, pushes upward, plays the flap
 * animation and sound, and resets rotation and flip tracking. Every LateUpdate, FlipCheck measures
 * how far the body has turned from a reference rotation and advances a stage on each quarter turn
 * past 90 degrees, raising Init's 180, 270 and 360 counters. Flip counting pauses while the bird
 * is touching something. A hit on an object tagged Level, or leaving the camera's view, disables
 * the player and sets the died flag on IntroCutscene or Init, depending on storymode.
 */
using UnityEngine;

public class Flap : MonoBehaviour {
	
	void OnEnable(){
		// Cleared so the off-screen test is skipped until FlipCheck has run once in this enabled
		// period.
		visibilityCheck = false;
		ResetValues();
		
		featherParticles.Stop();
		
		animation["fly"].speed = 2;
		animation["fly"].wrapMode = WrapMode.Once;
		
		rigidbody.useGravity = true;
	}

	public bool storymode;
	
	bool down;
	
	public GameObject birdMesh;
	
	void LateUpdate () {
	
		
		
		down = Input.GetButtonDown("Fire1");
		if (down){

			// Zeroing velocity first gives every flap the same lift, however fast the bird was
			// falling.
			rigidbody.velocity = Vector3.zero;
			rigidbody.AddForce(Vector3.up * 500, ForceMode.Acceleration);

			animation.Play("fly");
			audio.PlayOneShot(wingSound);
			
			ResetValues();
		}

	
		if (!birdMesh.renderer.isVisible && visibilityCheck){
			DisablePlayer();
		}
		
		FlipCheck();
	}
	
	private GameObject particleClone;
	void ParticleStart(GameObject particle){
		particleClone = Instantiate(particle, transform.position, transform.rotation) as GameObject;
		particleClone.transform.parent = this.gameObject.transform;
	}
	
	
	private float flipAngle;
	private Quaternion lastRotation;
	
	/// <summary>
	/// Exactly one stage flag is true at a time; ResetValues, OnCollisionExit and the last stage
	/// all return to the first.
	/// </summary>
	private bool ninety = true;
	private bool hundredeighty = false;
	private bool twohundredseventy = false;
	private bool threesixty = false;
	
	private bool inCollision = false;
	
	void FlipCheck(){
		visibilityCheck = true;
		
		flipAngle = Quaternion.Angle(this.transform.rotation, lastRotation);
		
		if (!inCollision){
			
			// The first quarter turn only arms the next stage; the second, third and fourth score.
			// Each stage resets lastRotation and recomputes flipAngle to zero, so at most one
			// stage fires per frame.
			if (flipAngle > 90 & ninety){
				lastRotation = this.transform.rotation;
				flipAngle = Quaternion.Angle(this.transform.rotation, lastRotation);
				ninety = false;
				hundredeighty = true;
			}
			if (flipAngle > 90 & hundredeighty){
				lastRotation = this.transform.rotation;
				flipAngle = Quaternion.Angle(this.transform.rotation, lastRotation);
				hundredeighty = false;
				twohundredseventy = true;
				
				Init.oneeightyscore++;
				audio.PlayOneShot(flip01);
			}
			if (flipAngle > 90 & twohundredseventy){
				lastRotation = this.transform.rotation;
				flipAngle = Quaternion.Angle(this.transform.rotation, lastRotation);
				twohundredseventy = false;
				threesixty = true;
				
				Init.twoseventyscore++;
				audio.PlayOneShot(flip02);
			}
			if (flipAngle > 90 & threesixty){
				lastRotation = this.transform.rotation;
				flipAngle = Quaternion.Angle(this.transform.rotation, lastRotation);
				lastRotation = this.transform.rotation;
				ninety = true;
				hundredeighty = false;
				twohundredseventy = false;
				threesixty = false;
				
				Init.threesixtyscore++;
				audio.PlayOneShot(flip03);
			}
		}
	}
	
	
	private void ResetValues(){
		this.transform.rotation = Quaternion.identity;
		lastRotation = Quaternion.identity;
		
		ninety = true;
		hundredeighty = false;
		twohundredseventy = false;
		threesixty = false;
	}
	
	
	public ParticleSystem featherParticles;
	
	public AudioClip wingSound;
	public AudioClip collisionSound;
	public AudioClip flip01;
	public AudioClip flip02;
	public AudioClip flip03;
	
	
	void OnCollisionEnter(Collision collision){
		// While touching, FlipCheck does not count, so spins caused by impacts don't score.
		inCollision = true;
		audio.PlayOneShot(collisionSound);
		featherParticles.Play();
		
		
		if (collision.collider.tag == "Level"){
			DisablePlayer();
			
			
			CameraFade.StartAlphaFade( Color.white, true, 1 );
		} 
		
		
		
	}
	
	void OnCollisionExit(Collision collisionInfo){
		inCollision = false;
		
		// Tracking restarts from the rotation at separation, so turning done while in contact is
		// ignored.
		lastRotation = this.transform.rotation;
		
		ninety = true;
		hundredeighty = false;
		twohundredseventy = false;
		threesixty = false;
		
		featherParticles.Stop();
	}
	
	
	private void DisablePlayer(){
		rigidbody.useGravity = false;
		rigidbody.Sleep();
		featherParticles.Stop();
		// After parking, disabling this component stops LateUpdate; OnEnable resets state when the
		// next round enables it.
		transform.position = new Vector3(0, -10, -7);
		
		animation.Stop();
		if (storymode){
			IntroCutscene.died = true;
		} else {
			Init.died = true;
		}
		
		this.GetComponent<Flap>().enabled = false;
	}
	
	
	private bool visibilityCheck = false;
}
