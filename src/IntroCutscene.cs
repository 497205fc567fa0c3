/*
 * Runs the title screen and the tap-to-start flow: a full-screen invisible button sets
 * pressedStart, Update moves the camera to the play position, and LevelStart hands control to the
 * Flap component and the obstacles. IntroBird reports deaths through the static died flag; in a
 * single frame Update then plays one death sound, hides obstacles and returns to TitleScreen. The
 * static pipescore, starting at 1337, is watched for 1340, which ends endless obstacles, and for
 * 1342, which switches to IntroCutscene02.
 */
using UnityEngine;

public class IntroCutscene : MonoBehaviour {
	
	public GameObject menu2;
	public GameObject logo;
	
	public GameObject activeCam;
	
	
	
	float camXPos; 
	public GameObject player;
	public GUISkin fontSkin;
	
	bool play = false;
	private bool titlescreen = true;
	bool pressedStart = false;
	bool camGamePos = false;
	Vector3 camPlayPos;
	public static bool died = false;
	bool levelCleared = false;
	bool playedDieSound = false;
	public AudioClip diedSound;
	
	// Use this for initialization
	void Start () {
		CameraFade.StartAlphaFade( Color.black, true, 15f, 0f);
		GetComponent<DialogBox>().Launguage = PlayerPrefs.GetString("lang");
		GetComponent<DialogBox>().enabled = true;
					
		// Scales the camera's play x with screen width; for example, a 1000-pixel-wide screen
		// gives 1000 / 100 * 0.2 = 2.
		camXPos = Screen.width / 100f * 0.2f;
							
		camPlayPos = new Vector3(camXPos, 5.0f, -24);
		
		TitleScreen();
	}
	
	public static int pipescore = 1337;
	
	// Update is called once per frame
	void Update () {
		// Passes the bird's position to IntroCutscene02 before enabling it, because its Start
		// places its own bird there; that Start also disables this component, which stops this
		// block.
		if (pipescore == 1342){
			GetComponent<ObstacleManager>().enabled = false;
			GetComponent<IntroCutscene02>().PlayerPos = player.transform.position;
			player.SetActive(false);
			GetComponent<IntroCutscene02>().enabled = true;
		}
		if (pipescore == 1340){
			GetComponent<ObstacleManager>().Endless = false;
			
		}
		
		if (titlescreen == true){
			if (Input.GetKeyDown(KeyCode.Escape)){
				Application.Quit();
			}
		}
		
		
		
		// levelCleared limits ClearLevel to one pass per death, and playedDieSound stays true
		// until LevelStart, so the sound plays once per death.
		if (died == true && levelCleared == false ){
			if (playedDieSound == false){
				audio.PlayOneShot(diedSound);
				playedDieSound = true;
			}
			
			ClearLevel();
			
		}
		
		if (pressedStart == true && camGamePos == false){
			if (activeCam.transform.position != camPlayPos){
				// MoveTowards moves at most 10 units per second and lands exactly on camPlayPos
				// once within a step, so the else branch is reached.
				activeCam.transform.position = Vector3.MoveTowards(activeCam.transform.position, camPlayPos, 10 * Time.deltaTime);
				
				player.GetComponent<PresentationBird>().Rotate = false;
			} else {
				camGamePos = true;
				LevelStart();
			}
		}
		
		
		
		if (died == true){
			GUIScript.show = false;
		
			logo.SetActive(true);
			levelCleared = false;
			TitleScreen();
		}
		return;
	}
	
		
	void OnGUI(){			
		
		GUI.skin = fontSkin;
		
		if(pressedStart == false){
			if( GUI.Button( new Rect(0, 0, Screen.width, Screen.height), "")) {
				pressedStart = true;
			}		
		}
	}
	
	void LevelStart(){
		logo.SetActive(false);
		menu2.SetActive (false);
		player.rigidbody.isKinematic = false;
		player.transform.position = new Vector3(0, 8, -7);
		player.transform.rotation = Quaternion.identity;
		player.GetComponent<PresentationBird>().enabled = false;
		player.GetComponent<Flap>().enabled = true;
		
		GetComponent<ObstacleManager>().UnHideObstacles();
		GetComponent<ObstacleManager>().Endless = true;
		play = true;
		GUIScript.show = true;
		
		
		
		died = false;
		titlescreen = false;
		playedDieSound = false;
	}
	
	void ClearLevel(){
		
		GUIScript.show = true;
		GetComponent<ObstacleManager>().HideObstacles();
		
		pipescore = 1337;
		levelCleared = true;
	}
	
	void TitleScreen(){
		player.transform.position = new Vector3(0, 8, -7);
		
		player.GetComponent<PresentationBird>().enabled = true;
		player.GetComponent<PresentationBird>().Rotate = true;
		player.rigidbody.isKinematic = true;
		activeCam.transform.position = new Vector3(0, 5.8f, -14.06f);
		
		menu2.SetActive (false);
		logo.SetActive(true);
		camGamePos = false;
		
		died = false;
		pressedStart = false;
		
		GUIScript.show = false;
		titlescreen = true;
	}
	
	string RayNameChecker(){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if ( Physics.Raycast(ray, out hit)){
			if (hit.collider.gameObject.tag != null){
				return hit.collider.gameObject.name;
			}	
		} 
		return null;
	}
}
