/*
 * Moves a character on taps, in one of two modes chosen by ToTarget. LateUpdate reads the tap each
 * frame and then runs FlyUp or FlyToTarget. FlyUp eases toward a remembered height that each tap
 * raises by 5. FlyToTarget drifts toward target02 for half a second after a tap, then toward
 * target01. Both modes share tempTime, the time of the last tap, and set the wing speed of all
 * three models.
 */
using UnityEngine;

public class SpaceFlap : MonoBehaviour
{
	public GameObject bird1;
	public GameObject bird2;
	public GameObject bird3;
	
	public GameObject target01;
	public GameObject target02;
	
	public GameObject speedPartBird;
	
	public AudioClip wingSound;

	
	private bool down;
	private float tempY;
	private float tempTime;
	private bool toTarget;
	
	
	void Awake()
	{
		bird1.animation["fly"].wrapMode = WrapMode.Loop;
		bird2.animation["fly"].wrapMode = WrapMode.Loop;
		bird3.animation["fly"].wrapMode = WrapMode.Loop;
		
		SetAnimSpeed(1f);
		
		// The rest height starts at the spawn height, so without taps FlyUp holds the character
		// there.
		tempY = transform.position.y;
		tempTime = Time.time;
	}
	
	void OnDisable()
	{
		speedPartBird.SetActive(false);
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
	    down = Input.GetButtonDown("Fire1");
		
		if(toTarget)
		{
			FlyToTarget();
		}
		else
		{
			FlyUp();
		}
	}
	
	private void FlyToTarget()
	{
		if(down)
		{
			audio.PlayOneShot(wingSound);
			tempTime = Time.time;
			SetAnimSpeed(2f);
			
			if(!speedPartBird.activeInHierarchy)
				speedPartBird.SetActive(true);
		}
		
		// For a tap at t=3, the character drifts slowly toward target02 with the speed effect on
		// until t=3.5, then heads back to target01.
		if(Time.time > tempTime + 0.5f)
		{
			SetAnimSpeed(1f);
			speedPartBird.SetActive(false);
			// A Lerp factor of rate times deltaTime covers that fraction of the remaining distance
			// each frame, which gives an ease-out.
			transform.position = Vector3.Lerp(transform.position, target01.transform.position, 1f * Time.deltaTime);
		}
		else
		{
			transform.position = Vector3.Lerp(transform.position, target02.transform.position, 0.2f* Time.deltaTime);
		}
		
	}
	
	private void FlyUp()
	{
		// The wings go back to normal speed one second after the last tap.
		if(Time.time > tempTime + 1f)
		{
			SetAnimSpeed(1f);
		}
		
		transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, tempY, transform.position.z), 2f* Time.deltaTime);
		
		if(down)
		{
			audio.PlayOneShot(wingSound);
			tempTime = Time.time;
			// The new rest height is measured from the current position, not from the old tempY.
			tempY = transform.position.y + 5;
			transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y + 5, transform.position.z), 2f* Time.deltaTime);
 			SetAnimSpeed(2f);
		}
	}
	
	public void SetAnimSpeed(float newSpeed)
	{
		// Only the first model is checked, because this method always sets all three together.
		if(bird1.animation["fly"].speed != newSpeed)
		{
			bird1.animation["fly"].speed = newSpeed;
			bird2.animation["fly"].speed = newSpeed;
			bird3.animation["fly"].speed = newSpeed;
		}
	}
	
	public bool ToTarget
	{
		get { return toTarget; }
		set
		{
			toTarget = value;
		}
	}
	

}
