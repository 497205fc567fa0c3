/*
 * Spins and shows this object while static flags set elsewhere are on: spin runs a timed effect at
 * half game speed, spinScore spins with no time limit, and setBack hides it and restores normal
 * time.
 */
using UnityEngine;

public class CrazyBackground : MonoBehaviour 
{
	public static float timer = 2;
	public static bool spin;
	public static bool spinScore;
	public static bool setBack;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(spin)
		{
			// deltaTime is scaled by timeScale, which is 0.5 here, so the 2-second timer lasts
			// about 4 real seconds.
			timer -= Time.deltaTime;
			transform.renderer.enabled = true;
			transform.Rotate(Vector3.forward*Time.deltaTime*100);
			Time.timeScale = 0.5f;

			if(timer <= 0)
			{
				SetBack();
				spin = false;
				timer = 2;
			}
		}

		if(spinScore)
		{
			transform.renderer.enabled = true;
			transform.Rotate(Vector3.forward*Time.deltaTime*100);
		}

		if(setBack)
		{
			SetBack();
		}
	}

	void SetBack()
	{
		transform.renderer.enabled = false;
		Time.timeScale = 1;
		setBack = false;
	}
}
