/*
 * Each frame, compares cached counts with Init's flip counters and reacts to any change. A new 180
 * or 270 shows its sprite for half a second and hides the other. A new 360 hides both sprites,
 * sets CrazyBackground's timer and spin flags, and restarts this object's animation.
 */
using UnityEngine;

public class FlipEffect : MonoBehaviour {
	
	public static int oneeighty;
	public static int twoseventy;
	public static int threesixty;
	
	public GameObject oneeighty2D;
	public GameObject twoseventy2D;
	
	public int speed = 37;
	
	
	void Update () {
		if (Init.oneeightyscore != oneeighty){
			oneeighty = Init.oneeightyscore;
			
			// Cancelling first restarts the half-second window when flips arrive in quick
			// succession.
			CancelInvoke("HideOneeighty");
			
			twoseventy2D.SetActive(false);
			oneeighty2D.SetActive(true);
			
			
			Invoke("HideOneeighty" , 0.5f);
		}
		
		if (Init.twoseventyscore != twoseventy){
			twoseventy = Init.twoseventyscore;
			
			CancelInvoke("HideTwoseventy");
			
			oneeighty2D.SetActive(false);
			twoseventy2D.SetActive(true);
			
			
			Invoke("HideTwoseventy" , 0.5f);
		}
		
		if (Init.threesixtyscore != threesixty){
			threesixty = Init.threesixtyscore;
			
			
			
			oneeighty2D.SetActive(false);
			twoseventy2D.SetActive(false);
			
			CrazyBackground.timer = 2;
			CrazyBackground.spin = true;
			
			animation.Stop();
			animation.Play("Default Take");
		}
	}
	
	private void HideOneeighty(){
		oneeighty2D.SetActive(false);
	}
	private void HideTwoseventy(){
		twoseventy2D.SetActive(false);
	}
}
