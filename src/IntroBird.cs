/*
 * Controls the bird on the title screen. A Fire1 press makes it flap. Leaving the play area or
 * hitting anything tagged Level destroys it and sets IntroCutscene.died, which that script polls
 * to return to the title.
 */
using UnityEngine;

public class IntroBird : MonoBehaviour {
	GameObject particleClone;
	public ParticleSystem featherParticles;
	public AudioClip wingSound;
	public AudioClip collisionSound;
	// Use this for initialization
	void Start () {
		animation["fly"].speed = 2;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (Input.GetButtonDown("Fire1")){
			// Clearing velocity before the fixed upward force makes every flap equally strong
			// whether the bird was rising or falling.
			rigidbody.velocity = Vector3.zero;
			rigidbody.AddForce(Vector3.up * 500);
			animation.Play("fly");
			audio.PlayOneShot(wingSound);
			transform.rotation = Quaternion.identity;
		}
	
		if (transform.position.y < -5 || transform.position.y > 20 ||transform.position.x <-6){
			Destroy(gameObject);
			IntroCutscene.died = true;
		}
	}
	
	void ParticleStart(GameObject particle){
		GameObject pClone = (GameObject)Instantiate(particle,transform.position, transform.rotation);
		pClone.transform.parent = gameObject.transform;
	}


	void OnCollisionEnter(Collision collision){
		
	
			audio.PlayOneShot(collisionSound);
		
		featherParticles.Play();
			if (collision.collider.tag == "Level"){
				Destroy(gameObject);
				IntroCutscene.died = true;
			}
	}
	

	void OnCollisionExit(Collision collisionInfo) {
		featherParticles.Stop();
	}

}
