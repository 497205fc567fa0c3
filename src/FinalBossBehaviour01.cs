/*
 * Drives a boss's cockpit turret: on each physics step it can sweep the cockpit back and forth
 * about its z axis and fire through the cockpit's Shoooting component. ChoosePattern, or Restart,
 * which first clears bullets, selects one of nine presets. Each preset sets camera shake, fire
 * rate and sweep speed, and resets the cockpit's orientation. The rotateCockpit and shoot flags
 * are the shared state: FixedUpdate reads them, and the pattern and toggle methods write them.
 */
using UnityEngine;

public class FinalBossBehaviour01 : MonoBehaviour {
	
	public GameObject cockpit;
	public GameObject birds;
	
	public bool rotateCockpit = false;
	private bool rotationReached = false;
	
	private float timer = 0;
	
	public float rotationSpeed = 2.0f;
	public bool shoot = true;
	
	private int patternChoise = 1;
	
	public float rotationInvokeTime = 0.1f;
			
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Runs at the fixed physics rate, so sweep speed and fire calls count per physics step rather
	/// than per rendered frame.
	/// </summary>
	void FixedUpdate(){
		if (rotateCockpit){
			RotateCockpit();
		}
		
		if (shoot){
			cockpit.GetComponent<Shoooting>().Shoot();
		}
	}
	
	/// <summary>
	/// Sweeps between two limits on the local rotation's quaternion y component, plus and minus
	/// 0.07, which are not angles in degrees. When a limit is crossed it flips direction and sets
	/// timer rotationInvokeTime ahead, so this call and the following steps skip rotating until the
	/// pause ends; with 0.1 the cockpit holds for about a tenth of a second at each end.
	/// </summary>
	void RotateCockpit(){
		
		if (!rotationReached){
			
			if (cockpit.transform.localRotation.y > 0.07f){
				timer = Time.time + rotationInvokeTime;
				rotationReached = !rotationReached;
			}	
			
			if (timer < Time.time){	
				cockpit.transform.Rotate(0,0,rotationSpeed);
			}	

		} else {
			
			if (cockpit.transform.localRotation.y < -0.07f){
				timer = Time.time + rotationInvokeTime;	
				rotationReached = !rotationReached;
			}
			
			if (timer < Time.time){	
				cockpit.transform.Rotate(0,0,-rotationSpeed);
			}	
	
		}
	}
	
	/// <summary>
	/// Flips the current sweep direction and turns sweeping on.
	/// </summary>
	void ChangeRotation(){
		patternChoise = Random.Range(1,3);
		rotationReached = !rotationReached;
		rotateCockpit = true;
	}
	
	void StartShooting(){
		shoot = true;
	}
	
	void EndShooting(){
		shoot = false;	
	}
	public void Pattern01(){
		cockpit.GetComponent<Shoooting>().bulletXEnd = 60;
		GetComponent<CameraShaker>().Speed = 1.0f;
		GetComponent<CameraShaker>().Range = 2.0f;
		// Each preset resets the cockpit to face along up in its parent's space, so every pattern
		// starts its sweep from the same pose.
		cockpit.transform.localRotation = Quaternion.LookRotation((Vector3.up));
		rotateCockpit = true;
		rotationSpeed = 2.0f;
		cockpit.GetComponent<Shoooting>().FireRate = 0.5f;
	}
	
	void Pattern02(){
		GetComponent<CameraShaker>().Speed = 2.0f;
		GetComponent<CameraShaker>().Range = 40.0f;
		// Stops the sweep, so the cockpit fires from its reset pose.
		rotateCockpit = false;
		cockpit.transform.localRotation = Quaternion.LookRotation((Vector3.up));
		cockpit.GetComponent<Shoooting>().FireRate = 0.2f;
	}
	
	void Pattern03(){
		GetComponent<CameraShaker>().Speed = 1.0f;
		GetComponent<CameraShaker>().Range = 2.0f;
		cockpit.transform.localRotation = Quaternion.LookRotation((Vector3.up));
		rotateCockpit = true;
		rotationSpeed = 1.0f;
		cockpit.GetComponent<Shoooting>().FireRate = 0.2f;
	}
	void Pattern04(){
		GetComponent<CameraShaker>().Speed = 1.0f;
		GetComponent<CameraShaker>().Range = 2.0f;
		cockpit.transform.localRotation = Quaternion.LookRotation((Vector3.up));
		rotateCockpit = true;
		rotationSpeed = 5.0f;
		cockpit.GetComponent<Shoooting>().FireRate = 0.08f;
	}
	
	void Pattern05(){
		GetComponent<CameraShaker>().Speed = 1.0f;
		GetComponent<CameraShaker>().Range = 2.0f;
		cockpit.transform.localRotation = Quaternion.LookRotation((Vector3.up));
		rotateCockpit = true;
		rotationSpeed = 0.5f;
		cockpit.GetComponent<Shoooting>().FireRate = 0.2f;
	}
	void Pattern06(){
		GetComponent<CameraShaker>().Speed = 5.0f;
		GetComponent<CameraShaker>().Range = 40.0f;
		cockpit.transform.localRotation = Quaternion.LookRotation((Vector3.up));
		rotateCockpit = true;
		rotationSpeed = 2.0f;
		cockpit.GetComponent<Shoooting>().FireRate = 0.16f;
	}
	void Pattern07(){
		// OnAxis is set only by patterns 7 to 9; the others keep whatever value was set last.
		GetComponent<CameraShaker>().OnAxis = 1;
		GetComponent<CameraShaker>().Speed = 1.0f;
		GetComponent<CameraShaker>().Range = 2.0f;
		cockpit.transform.localRotation = Quaternion.LookRotation((Vector3.up));
		rotateCockpit = true;
		rotationSpeed = 2.0f;
		cockpit.GetComponent<Shoooting>().FireRate = 0.15f;
	}
	void Pattern08(){
		GetComponent<CameraShaker>().OnAxis = 3;
		GetComponent<CameraShaker>().Speed = 5.0f;
		GetComponent<CameraShaker>().Range = 50.0f;
		cockpit.transform.localRotation = Quaternion.LookRotation((Vector3.up));
		rotateCockpit = true;
		rotationSpeed = 1.0f;
		cockpit.GetComponent<Shoooting>().FireRate = 0.3f;
	}
	public void Pattern09(){
		GetComponent<CameraShaker>().OnAxis = 1;
		GetComponent<CameraShaker>().Speed = 1.0f;
		GetComponent<CameraShaker>().Range = 2.0f;
		cockpit.transform.localRotation = Quaternion.LookRotation((Vector3.up));
		rotateCockpit = true;
		rotationSpeed = 5.0f;
		// No other pattern restores rotationInvokeTime, so after this runs the end-of-sweep pause
		// stays at zero for later patterns too.
		rotationInvokeTime = 0.0f;
		cockpit.GetComponent<Shoooting>().FireRate = 0.2f;
	}
	
	
	/// <summary>
	/// Turns shooting off and clears live bullets before ChoosePattern turns shooting back on with
	/// the new settings.
	/// </summary>
	public void Restart(int pattern){
		shoot = false;
		cockpit.GetComponent<Shoooting>().DisableAllBullets();
		ChoosePattern(pattern);
	}
	
	
	
	
	public void ChoosePattern(int pattern){
		shoot = true;
		switch (pattern){
		case 1:
			Pattern01();
			break;
		case 2:
			Pattern02();
			break;
		case 3:
			Pattern03();
			break;
		case 4:
			Pattern04();
			break;
		case 5:
			Pattern05();
			break;	
		case 6:
			Pattern06();
			break;
		
		case 7:
			Pattern07();
			break;
		case 8:
			Pattern08();
			break;
		case 9:
			Pattern09();
			break;
		// Any number outside 1 to 9, such as 0 or 10, falls back to pattern 7.
		default:
			Pattern07();
			break;
		}
	}
}
