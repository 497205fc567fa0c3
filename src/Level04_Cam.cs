/*
 * Runs a shooting round of eight bird groups while this object's "Level04_CloneShooting" animation
 * plays. ActivateBirds checks that every child of the previous group is inactive. If so, it shows
 * the next group; if not, it flashes red, restores the previous group and rewinds the animation.
 * Ended pauses the animation, and Update then waits for lastOne to go inactive before
 * LastRoundCheck judges group 8. The on-screen restart button reruns the check for the part stored
 * in birdPartReached.
 */
using UnityEngine;

public class Level04_Cam : MonoBehaviour {
	
	public GameObject birdsAll;
	public GameObject birds01;
	public GameObject birds02;
	public GameObject birds03;
	public GameObject birds04;
	public GameObject birds05;
	public GameObject birds06;
	public GameObject birds07;
	public GameObject birds08;
	
	public GameObject lastOne;
	
	public GameObject music;
	
	/// <summary>
	/// Holds the next part number to check. It starts at 2, so an early restart checks group 1, and
	/// it becomes 9 once group 8 has been shown.
	/// </summary>
	int birdPartReached = 2;
	
	bool ended = false;
	
	public AudioClip failSound;
	
	void Update () {
		
		// LastRoundCheck clears ended in both branches, so it runs once after each Ended call.
		if(ended && !lastOne.activeInHierarchy){
			
			LastRoundCheck();

		}
	
	}
	
	void LastRoundCheck(){
		if(!AllBirdsShot(9)){
			CameraFade.StartAlphaFade(Color.red,true,5.0f,0.0f);
			audio.PlayOneShot(failSound);
			foreach(Transform child in ChooseBirds(8).transform)
			{
				child.gameObject.SetActive(true);
			}
			
			// Rewinds to 118 seconds and restores speed 1, undoing the pause set by Ended.
			animation["Level04_CloneShooting"].time = 118.0f;
			animation["Level04_CloneShooting"].speed = 1.0f;
			ended = false;
		}else{
			if(PlayerPrefs.GetInt("storyProgress") < 5){
				PlayerPrefs.SetInt("storyProgress",5);
			}

			CameraFade.StartAlphaFade(Color.black,false,10.0f,0.0f,delegate {
				Application.LoadLevel(1);
			});
			
			music.GetComponent<MusicControl>().FadeOutMusic();
			ended = false;
		}
	}
	
	void Ended(){
		animation["Level04_CloneShooting"].speed = 0.0f;
		
		ended = true;
	}
	
	void ActivateBirds(int birdsNo){
		if(!AllBirdsShot(birdsNo)){
			CameraFade.StartAlphaFade(Color.red,true,5.0f,0.0f);
			audio.PlayOneShot(failSound);
			// Example: birdsNo 4 checks birds03. If any child is still active, all of birds03 is
			// shown again and the clip jumps to 38 seconds; if none is, birds04 appears and
			// birdPartReached becomes 5.
			foreach(Transform child in ChooseBirds(birdsNo - 1).transform)
			{
				child.gameObject.SetActive(true);
			}
			switch(birdsNo){
			case 2:
				animation["Level04_CloneShooting"].time = 0.0f;
				break;
			case 3:
				animation["Level04_CloneShooting"].time = 30.0f;
				break;
			case 4:
			animation["Level04_CloneShooting"].time = 38.0f;
				break;
			case 5:
				animation["Level04_CloneShooting"].time = 60.0f;
				break;
			case 6:
			animation["Level04_CloneShooting"].time = 80.0f;
				break;
			case 7:
			animation["Level04_CloneShooting"].time = 95.0f;
				break;
			case 8:
			animation["Level04_CloneShooting"].time = 105.0f;
				break;
			}
			
		}else{
			CameraFade.StartAlphaFade(Color.white,true,5.0f,0.0f);
			ChooseBirds(birdsNo).SetActive(true);
			birdPartReached = birdsNo + 1;
		}
	}
	
	void DeactivateBirds(int birdsNo){
		ChooseBirds(birdsNo).SetActive(false);
	}
	
	/// <summary>
	/// Maps 1 to 8 onto the group fields; any other number gives null.
	/// </summary>
	GameObject ChooseBirds(int birdsNo){
		
		switch(birdsNo){
			case 1:
				return birds01;
			case 2:
				return birds02;
			case 3:
				return birds03;
			case 4:
				return birds04;
			case 5:
				return birds05;
			case 6:
				return birds06;
			case 7:
				return birds07;
			case 8:
				return birds08;
			default:
				return null;
			
		}
	}
	
	bool AllBirdsShot(int birdsNo){
		int noOfNOTActiveChilds = 0;
		int noOfChilds = 0;

		GameObject childs = ChooseBirds(birdsNo - 1);
		
		foreach (Transform child in childs.transform)
	    {
			noOfChilds++;
	        if(!child.gameObject.activeInHierarchy){
				noOfNOTActiveChilds++;
			}
	    }
		
		// A group with no children gives 0 == 0 and counts as fully shot.
		if(noOfNOTActiveChilds!=noOfChilds){
			return false;
		}
		
		return true;
	}
	
	public GUISkin fontSkin;
	private float screenHeight;
	private float screenWidth;
	private float buttonScale01;
	private float buttonScale02;
	private float buttonScale03;
	
	void OnGUI(){
		
		GUI.depth = 3;
		
		// The layout is recomputed only when the screen size changes.
		if(screenWidth != Screen.width || screenHeight != Screen.height){
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			
			ResizeButtons();
		}
		
		GUI.skin = fontSkin;
		
		if(GUI.Button(new Rect(buttonScale02,buttonScale03,buttonScale01,buttonScale01),"","restart")){
			print("RestartBirdPart " + birdPartReached);
			// After group 8 has been shown, birdPartReached is 9, which sends the restart to the
			// final check.
			if(birdPartReached == 9){
				LastRoundCheck();
			}else{
				ActivateBirds(birdPartReached);
			}
		}
		
	}
	
	void ResizeButtons(){ 
		
		// Example at 1920 by 1080: the side is 90, the left edge 915 centres the square, and the
		// top at 963 leaves 27 pixels below it.
		buttonScale01 =screenHeight / 12.0f;
		
		buttonScale02 = screenWidth / 2.0f - buttonScale01 / 2.0f;
		buttonScale03 = screenHeight - (1.3f * buttonScale01);
	}
}
