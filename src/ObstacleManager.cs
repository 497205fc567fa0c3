/*
 * Pools obstacleCount obstacles, created once in Start, and recycles them in a ring. When one
 * crosses x = distance, the next one in the ring is reset to startX and activated, and
 * PassedSpawnPos stops the same pass from triggering twice. A separate scoreObj index walks the
 * same ring, raising the static pipescore of Init or IntroCutscene as each obstacle passes the
 * player. UnHideObstacles starts a round and HideObstacles stops it.
 */
using UnityEngine;

public class ObstacleManager : MonoBehaviour {

	public bool endless=true;
	public bool storyMode;
	public int obstacleCount=4;
	public int startX = 10;
	public float distance = 5;
	public GameObject obstacle;
	GameObject[] obstacles;
	bool obstacleStart;
	int scoreObj;
	// Use this for initialization
	void Start () {
		obstacles = new GameObject[obstacleCount];
		SpawnObstacles();
	}
	
	// Update is called once per frame
	void Update () {
		if(obstacleStart){
			if(storyMode){
				CheckPipeScoreStory();
			}else{
				CheckPipeScoreInit();
			}

			if(endless){
				CheckPosition();
			}
		}
	}

	void CheckPosition(){
		for(int i=0;i<obstacleCount;i++){
			if(obstacles[i].GetComponent<ObstacleBehaviour>().PassedSpawnPos==false){
				// With obstacleCount 4, obstacle 3 crossing reuses obstacle 0, which closes the
				// ring.
				if(obstacles[i].transform.position.x <= distance){
							if(i+1 == obstacleCount){
								ReUse(obstacles[0]);
							}else{
								ReUse(obstacles[i+1]);
							}
					obstacles[i].GetComponent<ObstacleBehaviour>().PassedSpawnPos = true;
				}
			}
		}
	}
	void ReUse(GameObject reUseObj){
		reUseObj.SetActive(true);
		// Only x is reset; height and depth keep the values set by the last ObstclsToStartPos.
		reUseObj.transform.position = new Vector3(startX,reUseObj.transform.position.y,reUseObj.transform.position.z);
		reUseObj.GetComponent<ObstacleBehaviour>().PassedSpawnPos = false;
	}

	void CheckPipeScoreInit(){
		if(GetComponent<Init>().player!=null){
			// Only the obstacle at scoreObj is checked, and at most one is scored per frame, so
			// obstacles must pass the player in ring order.
			if(obstacles[scoreObj].transform.position.x < GetComponent<Init>().player.transform.position.x){
				Init.pipescore++;
				if(scoreObj+1==obstacleCount){
					scoreObj=0;
				}else{
					scoreObj++;
				}
			}
		}
	}

	void CheckPipeScoreStory(){
		if(GetComponent<IntroCutscene>().player!=null){
			if(obstacles[scoreObj].transform.position.x < GetComponent<IntroCutscene>().player.transform.position.x){
				IntroCutscene.pipescore++;
				if(scoreObj+1==obstacleCount){
					scoreObj=0;
				}else{
					scoreObj++;
				}
			}
		}
	}

	public void SpawnObstacles()
	{

		for(int i=0;i<obstacleCount;i++){
			obstacles[i] = (GameObject)Instantiate(obstacle, new Vector3(startX,Random.Range(0.9f,6f),-7), transform.rotation);

			obstacles[i].SetActive(false);
		}

	}

	public void HideObstacles(){
		obstacleStart = false;
		for(int i=0; i<obstacles.Length;i++){
			obstacles[i].SetActive(false);
			obstacles[i].GetComponent<ObstacleBehaviour>().PassedSpawnPos = false;
		}
	}
	void ObstclsToStartPos(){
		for(int i=0; i<obstacles.Length;i++){
			obstacles[i].transform.position = new Vector3(startX,Random.Range(0.9f,6f),-7);
		}
	}
	public void UnHideObstacles(){
		ObstclsToStartPos();
		// Only the first obstacle is shown; the others appear one at a time as CheckPosition
		// reuses them.
		obstacles[0].SetActive(true);
		scoreObj=0;
		obstacleStart =true;

	}

	public GameObject[] Obstacles {
		get {
			return obstacles;
		}
	}

	public bool Endless {
		get {
			return endless;
		}
		set {
			endless = value;
		}
	}
}
