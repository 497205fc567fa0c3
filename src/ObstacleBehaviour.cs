/*
 * Moves an obstacle left at speed units per second. When upAndDown is set, it also bobs the
 * obstacle between heights 0.8 and 7 at one unit per second. Start picks the first target at
 * random, and UpOrDown switches targets on arrival. PassedSpawnPos is only stored here, for the
 * manager to read.
 */
using UnityEngine;

public class ObstacleBehaviour : MonoBehaviour {
	/*geschwindigkeit einstellbar im editor*/
	public int speed=5;
	
	public bool upAndDown=true;
	
	float obstacleMoveYpos;
	
	bool passedSpawnPos;
	bool moveUp;
	// Use this for initialization
	public void Start () {
		if(Random.Range(0,2)==1){
			moveUp=true;
			obstacleMoveYpos=0.8f;
		}else{
			obstacleMoveYpos=7;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		ObstacleMovement();
	}
	
	/*Obstacle-Bewegung nach links 
	 * UND
	 * optional auf-abwärts (upAndDown=true) */
	public void ObstacleMovement(){
		gameObject.transform.Translate(Vector3.left*speed*Time.deltaTime);
		
		if(upAndDown){
			gameObject.transform.position=Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, obstacleMoveYpos, transform.position.z), Time.deltaTime);
			
			// Exact equality works because MoveTowards lands on the target instead of overshooting
			// it.
			if(gameObject.transform.position.y==obstacleMoveYpos){
				UpOrDown();
			}
		}		
	}
	private void UpOrDown(){
		if(moveUp){
			obstacleMoveYpos=0.8f;
			moveUp=false;
		}else{
			obstacleMoveYpos=7f;
			moveUp=true;
		}
	}

	public bool PassedSpawnPos {
		get {
			return passedSpawnPos;
		}
		set {
			passedSpawnPos = value;
		}
	}
	
}
