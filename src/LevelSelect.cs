/*
 * Runs a story level-select screen where the camera slides sideways along a row of level pipes.
 * Start reads the saved progress index, unlocks pipes up to it, preloads a fullscreen ad and aims
 * the camera at the last unlocked pipe. Each frame the camera eases toward targetXPos. Holding the
 * button on a collider tagged "l" retargets the camera. Releasing it snaps the target to the
 * nearest pipe. Once the camera is close, a selectable "r" pipe under the cursor shows the ad,
 * starts that level and disables this component.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {

	RaycastHit hit;
	public GameObject RevMobObj;
	public GameObject[] levelPipes;
	public GameObject bird;
	public GameObject camObj;
	public GameObject moveObj;
	public GameObject rayCastPlane;
	bool click;
	float xPos;
	int levelUnlocked;
	bool slide;
	bool move=true;

	//neue Distancecomparison
	float targetXPos;
	float compareDist1;
	float compareDist2;
	int nearestPipe;
	public Material unlockedMat;
	public Material lockedMat;

	/// <summary>
	/// PlayerPrefs key holding the index of the highest unlocked pipe. A missing key is written as
	/// 0, so a first run unlocks only pipe 0.
	/// </summary>
	string storyProgress = "storyProgress";
	// Use this for initialization
	void Start () {
		RevMobObj.GetComponent<RevMobScript> ().PreloadAd ();

		CameraFade.StartAlphaFade (Color.white, true, 5, 0.0f);

		// Abgeschlossene Story bzw freigeschaltene Level laden
		if(PlayerPrefs.HasKey(storyProgress)){
			levelUnlocked = PlayerPrefs.GetInt(storyProgress);
		}else{
			PlayerPrefs.SetInt(storyProgress,0);
		}
		// Abgeschlossene Pipes freischalten
		for(int i=0;i<=levelUnlocked;i++)
		{
			// The loop bound is inclusive: a saved value of 2 unlocks pipes 0, 1 and 2, so
			// levelPipes needs at least levelUnlocked+1 entries.
			levelPipes[i].renderer.material = unlockedMat;
			levelPipes[i].GetComponent<LevelSelectPipe>().Selectable = true;
			targetXPos = levelPipes[levelUnlocked].transform.position.x; //alternative Position zum nächsten Punkt
		}
		AchievementManagement.CheckStoryAchievements();
	}
	
	// Update is called once per frame
	void Update () {
		if(move ==true){
			MoveToPos();
		}
		if(Input.GetButton("Fire1")){
			click=true;
		}else{
			click =false;
		}
		// Picks the pipe whose x is closest to the target. For example, a target of 7.3 with pipes
		// at 0, 5 and 10 gives distances 7.3, 2.3 and 2.7, so pipe 1 wins. Ties keep the lower
		// index because the comparison is strict.
		if(Input.GetButtonUp("Fire1"))
		{
			//Pos zum nächsten LevelPunkt
			compareDist1 = Mathf.Abs(targetXPos - levelPipes[0].transform.position.x);
			nearestPipe = 0;
			for(int i=1;i<levelPipes.Length;i++)
			{
				compareDist2 = Mathf.Abs(targetXPos - levelPipes[i].transform.position.x);
				if(compareDist2 < compareDist1)
				{
					compareDist1 = compareDist2;
					nearestPipe = i;
				}
			}
			targetXPos = levelPipes[nearestPipe].transform.position.x;

			// The exact snap matters because PipeSelect compares the hit pipe's x with the
			// camera's x using ==.
			if(Mathf.Abs(camObj.transform.position.x - targetXPos) < 0.4f)
			{
				camObj.transform.position = new Vector3(targetXPos, camObj.transform.position.y, camObj.transform.position.z);
				move=false;
				PipeSelect();
			}
		}
		// click was just set from GetButton, so this holds on every frame the button is down.
		if(click==true & (click== Input.GetButton("Fire1"))){
			RayCheckPos();
		}
	}


	void PipeSelect(){
		Ray cpipe = Camera.main.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(cpipe, out hit, 100))
				{
					if(hit.collider.tag == "r")
						{
							if(hit.collider.GetComponent<LevelSelectPipe>().Selectable){
								if(hit.collider.transform.position.x == camObj.transform.position.x){
									RevMobObj.GetComponent<RevMobScript> ().ShowAd ();
									hit.collider.GetComponent<LevelSelectPipe>().SelectLevel = true;
									// Disabling this component stops Update, so the camera does
									// not move and no second selection happens.
									this.GetComponent<LevelSelect>().enabled = false;
							}
						}
					}
				}
	}

	void RayCheckPos()
	{
		Ray levelClick = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (levelClick, out hit, 100)) {
						if(hit.collider.tag == "l"){
							move=true;
				// Sets move so that MoveToPos keeps easing toward this x after the button is
				// released.
				targetXPos = hit.point.x;
				camObj.transform.position = Vector3.Lerp(camObj.transform.position,new Vector3 (targetXPos,camObj.transform.position.y,camObj.transform.position.z),2*Time.deltaTime);
								}

		}
	}
	
	void MoveToPos(){
		// The bird faces -z or +z depending on whether the target lies left or right of the
		// camera.
		if(targetXPos < camObj.transform.position.x)
		{
			bird.transform.LookAt(new Vector3 (bird.transform.position.x, bird.transform.position.y, -150));
		}else{
			bird.transform.LookAt(new Vector3 (bird.transform.position.x, bird.transform.position.y, 150));
		}
		// A lerp factor of 2*deltaTime closes a fixed fraction of the remaining gap each frame, so
		// the camera slows near the target and only reaches it through the 0.4 snap in Update.
		camObj.transform.position = Vector3.Lerp(camObj.transform.position,new Vector3 (targetXPos,camObj.transform.position.y,camObj.transform.position.z),2*Time.deltaTime);
	}

	void RayTagChecker()
	{
		Ray RayTagChecker = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (RayTagChecker, out hit)) {
						xPos = hit.collider.gameObject.transform.position.x;
						move=true;
				}
}
}
