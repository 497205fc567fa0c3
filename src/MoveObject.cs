using UnityEngine;

public class MoveObject : MonoBehaviour {
	bool passedSpawnPos;
	int speed = 2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.left*speed*Time.deltaTime);

	}

	public bool PassedSpawnPos {
		get {
			return passedSpawnPos;
		}
		set {
			passedSpawnPos = value;
		}
	}

	public int Speed {
		get {
			return speed;
		}
		set {
			speed = value;
		}
	}
}
