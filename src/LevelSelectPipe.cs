/*
 * Animates one level-select pipe and loads its level. The pipe eases down 8 units while the camera
 * is within 2.5 units of it on x, eases back up otherwise, and sinks 12 units once selected.
 * Setting SelectLevel starts a black fade that calls LevelSelect when it ends. LevelSelect loads
 * the scene whose index matches this object's name, from 2 to 9.
 */
using UnityEngine;

public class LevelSelectPipe : MonoBehaviour {

	public GameObject camObj;

	private Vector3 startPos;
	private Vector3 nearPos;
	private Vector3 selectPos;

	private bool selectLevel = false;
	private bool selectable = false;

	void Start () {
		
		startPos = transform.position;

		nearPos = new Vector3 (startPos.x, startPos.y - 8.0f, startPos.z);
		selectPos = new Vector3 (startPos.x, startPos.y - 12.0f, startPos.z);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (selectLevel) {

			transform.position = Vector3.Lerp (transform.position, selectPos, 2.0f* Time.deltaTime);	
		} else if (Mathf.Abs (camObj.transform.position.x - transform.position.x) < 2.5f) {

			transform.position = Vector3.Lerp (transform.position, nearPos, 4.0f* Time.deltaTime);	
		} else transform.position = Vector3.Lerp (transform.position, startPos, 2.0f* Time.deltaTime);
	}

	public void LevelSelect () {

		// A name outside 2 to 9 matches no case, so nothing loads.
		switch (gameObject.name) {

			case "2":

			Application.LoadLevel (2);
			break;
			
			case "3":
			
			Application.LoadLevel (3);
			break;
			
			case "4":
			
			Application.LoadLevel (4);
			break;

			case "5":
			
			Application.LoadLevel (5);
			break;
			
			case "6":
			
			Application.LoadLevel (6);
			break;

			case "7":
			
			Application.LoadLevel (7);
			break;

			case "8":
			
			Application.LoadLevel (8);
			break;

			case "9":
			
			Application.LoadLevel (9);
			break;
		}
	}

	public bool SelectLevel {
		get {
			return selectLevel;
		}
		set {
            // The fade and its scene load start on every assignment, including an assignment of
            // false.
            CameraFade.StartAlphaFade(Color.black, false, 5.0f, 0.0f, LevelSelect);
			selectLevel = value;
		}
	}

	public bool Selectable {
		get {
			return selectable;
		}
		set {
			selectable = value;
		}
	}
}
