/*
 * Scrolls this object left at speed units per second. Once its x drops below setBackAt, it jumps
 * back to setBackTo, keeping the y and z captured in Start, so the motion repeats endlessly.
 */
using UnityEngine;

public class LevelMovement : MonoBehaviour {
	
	GameObject lvlClone;
	
	public int speed = 5;
	
	public float setBackAt = -30;
	public float setBackTo = -20;
	
	float yPos;
	float zPos;
	
	void Start () {
		yPos = transform.position.y;
		zPos = transform.position.z;
	}
	
	void Update () {
		LvlMovement();
	}
	
	private void LvlMovement(){
		gameObject.transform.Translate(Vector3.left * speed *Time.deltaTime);
		if (transform.position.x < setBackAt){
			transform.position = new Vector3(setBackTo, yPos, zPos);
		}
	}
}
