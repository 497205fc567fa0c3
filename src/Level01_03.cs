/*
 * Runs the last stretch of a shooting stage. OnEnable takes over from Level01_02, resets the
 * EnemyManager and places the camera, and then Update steps through a chain of flags. A bird death
 * restarts the wave. Reaching playUntilEnemyNumer reused enemies hides the wave, and once no
 * enemies remain the birds are frozen and the dialog begins. Dialog event 7 shows the boss object
 * for five seconds, and event 8 saves story progress and fades back to scene 1.
 */
using UnityEngine;

public class Level01_03 : MonoBehaviour {
	
	public GameObject camObject;
	public GameObject birds;
	public GameObject bosshaft;
	public GameObject music;
	public GameObject cam_target01;
	public GameObject cam_target_birds;
	public AudioClip dieSound;
	
	/// <summary>
	/// Both flags start true, so their Update branches stay idle until the enemy count arms them
	/// one after the other.
	/// </summary>
	bool event01Finished = true;
	bool event02Finished = true;
	
	public int playUntilEnemyNumer = 50;
	
	void OnEnable(){
		// Zeroing the reuse counter makes the count toward playUntilEnemyNumer start fresh for
		// this stage.
		GetComponent<EnemyManager>().ReUseCount = 0;
		
		GetComponent<Level01_02>().enabled = false;
		
		camObject.transform.position = cam_target01.transform.position;
		camObject.transform.rotation = cam_target01.transform.rotation;
		
		GetComponent<EnemyManager>().UnHideEnemies();
		
		GetComponent<EnemyManager>().Animate = true;
		
		birds.transform.position = new Vector3(-22.0f,birds.transform.position.y,birds.transform.position.z);
		
		GetComponent<EnemyManager>().Distance = 30.0f;
		
		birds.GetComponent<BirdsControls>().enabled = true;
	}
	
	#region Update
	// Update is called once per frame
	void Update () {
		
		// Died is cleared at the end of this block, so each death is handled in a single frame and
		// the wave restarts with the counter back at zero.
		if(birds.GetComponent<BirdsControls>().Died){
			
			CameraFade.StartAlphaFade(Color.red,true,1.0f,0.0f);
			audio.PlayOneShot(dieSound);
			GetComponent<EnemyManager>().ReUseCount = 0;
			GetComponent<EnemyManager>().Distance = 30.0f;
			GetComponent<EnemyManager>().UnHideEnemies();
			
			birds.GetComponent<BirdsControls>().Died = false;
			
		}
		
		// This is an equality test, so with the default of 50 it fires on the frame the counter
		// reads exactly 50; the counter is then zeroed again.
		if(GetComponent<EnemyManager>().ReUseCount == playUntilEnemyNumer){
			GetComponent<EnemyManager>().ReUseCount = 0;
			GetComponent<EnemyManager>().HideEnemies();
			event01Finished = false;
		}
		
		// HideEnemies has already run, so this waits for the remaining active enemies to reach
		// zero before stopping the birds.
		if(!event01Finished && GetComponent<EnemyManager>().ActiveEnemies == 0){
			birds.GetComponent<Shoooting>().DisableAllBullets();
			birds.GetComponent<Shoooting>().enabled = false;
			birds.GetComponent<BirdsControls>().enabled = false;
			
			GetComponent<DialogBox>().Hide = false;
			GetComponent<DialogBox>().GetLine();
			
			music.GetComponent<MusicControl>().FadeOutMusic();
			
			event01Finished = true;
			event02Finished = false;
			
		}
		
		if(!event02Finished){
			if(GetComponent<DialogBox>().EventID == 7){
				GetComponent<DialogBox>().EventID = 0;
				GetComponent<DialogBox>().Hide = true;
				
				bosshaft.SetActive(true);
				
				// WaitForAnimation runs five seconds later, shows the next line and removes the
				// boss object again.
				Invoke("WaitForAnimation",5.0f);
			}
			if(GetComponent<DialogBox>().EventID == 8){
				GetComponent<DialogBox>().EventID = 0;
				event02Finished = true;
				
				// Progress only ever rises here; a saved value of 3 stays 3.
				if(PlayerPrefs.GetInt("storyProgress") < 2){
					PlayerPrefs.SetInt("storyProgress",2);
				}

				CameraFade.StartAlphaFade(Color.black,false,10.0f,0.0f,delegate {
					Application.LoadLevel(1);
				});
			}
		}
		
	}
	#endregion
	
	void WaitForAnimation(){
		GetComponent<DialogBox>().Hide = false;
		GetComponent<DialogBox>().GetLine();
		
		bosshaft.SetActive(false);
	}
	
}
