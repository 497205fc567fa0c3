/*
 * Sequences the first level's opening with one-shot flags, where false means the step is active,
 * advanced by DialogBox EventIDs 1 to 3. The birds glide in and trigger a dialog line, the camera
 * cuts to a side view for a shooting tutorial, and then it pans left and fades to the chase setup.
 * EventID 3 enables Level01_02, and EventID 4 is handled on any frame to show the arrows and
 * enable BirdsControls.
 */
using UnityEngine;

public class Level01 : MonoBehaviour {

	public GameObject camObject;
	
	public GameObject cam_target01;
	public GameObject cam_target02;
	public GameObject cam_target03;
	
	public GameObject arrows;
	public GameObject backgroundStuff;
	
	public GameObject birds;
	public GameObject birds_target01;
	
	private bool event01Finished = false;
	private bool event06Finished = false;
	
	private float camFOV01 = 60f;
	private float camFOV02 = 78f;
	
	private bool event02Finished = true;
	private bool event03Finished = true;
	
	private bool event04Finished = true;
	private bool event05Finished = true;
	
	// Use this for initialization
	void Start () {
		GetComponent<DialogBox>().Launguage = PlayerPrefs.GetString("lang");
		GetComponent<DialogBox>().enabled = true;
		CameraFade.StartAlphaFade( Color.black, true, 10f, 0f);
		
		camObject.transform.position = cam_target01.transform.position;
		camObject.transform.rotation 	= cam_target01.transform.rotation;	
	}
	
	// Update is called once per frame
	void Update () {
		if (event01Finished == false){
			birds.transform.position = Vector3.Lerp(birds.transform.position, birds_target01.transform.position, 0.5f * Time.deltaTime);
			
			// Lerp approaches the target only gradually, so arrival is taken as being within 0.1
			// of its x.
			if (birds.transform.position.x > birds_target01.transform.position.x - 0.1f){
				GetComponent<DialogBox>().GetLine();
				GetComponent<DialogBox>().Hide = false;
				event01Finished = true;
				event02Finished = false;
			}
		}
		
		if (event02Finished == false && GetComponent<DialogBox>().EventID == 1){
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Hide = true;
			
			backgroundStuff.SetActive(false);
			camObject.transform.position = cam_target03.transform.position;
			camObject.transform.rotation 	= cam_target03.transform.rotation;
			
			// Moves the birds to the new camera target's depth.
			birds.transform.position = new Vector3(birds.transform.position.x, birds.transform.position.y, cam_target03.transform.position.z);
			
			GetComponent<SpeakVisuals>().ChangePosition(1);
			
			event02Finished = true;
			event03Finished = false;
		}
		
		if (event03Finished == false){
			// GetButton is true on every frame the button is held, so Shooting is called
			// repeatedly; the tight, fast shake lasts until GetButtonUp restores the calmer
			// values.
			if(Input.GetButton("Fire1")){
				birds.GetComponent<BirdsControls>().Shooting();
				
				
				Camera.main.GetComponent<CameraShaker>().Range = 0.15f;
				Camera.main.GetComponent<CameraShaker>().Speed = 20f;
				
				// event06Finished makes the tutorial line appear only on the first press.
				if (event06Finished == false){
					GetComponent<DialogBox>().Hide = false;
					GetComponent<DialogBox>().GetLine();
					event06Finished = true;
				}

			}
			
			if(Input.GetButtonUp("Fire1")){
				Camera.main.GetComponent<CameraShaker>().Range = 0.9f;
				Camera.main.GetComponent<CameraShaker>().Speed = 0.5f;
			}
			
			if (GetComponent<DialogBox>().EventID == 2){
				GetComponent<DialogBox>().EventID = 0;
				GetComponent<DialogBox>().Hide = true;
				event03Finished = true;
				event04Finished = false;
			}
			
		}
		
		
		if (event04Finished == false){
			// Aims 10 units left of cam_target03 but finishes at 9, since the lerp would never
			// fully arrive; at 60 frames per second the first frame covers about 0.6 * 0.0167 * 10
			// = 0.1 units.
			camObject.transform.position = Vector3.Lerp(camObject.transform.position, new Vector3(cam_target03.transform.position.x - 10f ,camObject.transform.position.y, camObject.transform.position.z), 0.6f * Time.deltaTime);
			
			if (camObject.transform.position.x < cam_target03.transform.position.x - 9){
				event04Finished = true;
				// event04Finished is set first so the fade starts only once; the camera, birds and
				// dialog changes sit in the callback passed to the fade.
				CameraFade.StartAlphaFade( Color.black, false, 2f, 0f, ()=>{ 
				
				Camera.main.GetComponent<CameraShaker>().enabled = false;
				Camera.main.transform.localPosition = new Vector3(0,0,0);
				birds.transform.position = new Vector3(-22, birds.transform.position.y, birds.transform.position.z);
					
				camObject.transform.rotation 	= cam_target02.transform.rotation;
				camObject.transform.position = cam_target02.transform.position;
				
				Camera.main.fieldOfView = camFOV02;
				
				birds.GetComponent<Shoooting>().bulletXEnd = 45;
				
					GetComponent<DialogBox>().Hide = false;
					GetComponent<DialogBox>().GetLine();
					event05Finished = false;
				});
			}
		}

		if (event05Finished == false && GetComponent<DialogBox>().EventID == 3){
			GetComponent<DialogBox>().EventID = 0;
			GetComponent<DialogBox>().Hide = true;
			
			GetComponent<Level01_02>().enabled = true;
		}	
		
		if (GetComponent<DialogBox>().EventID == 4){
			GetComponent<DialogBox>().EventID = 0;
			arrows.SetActive(true);
			birds.GetComponent<BirdsControls>().enabled = true;
		}
	}
	

}
