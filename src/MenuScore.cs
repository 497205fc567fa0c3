/*
 * Handles the score screen: on button release, the name of the object under the cursor chooses
 * between returning to the title screen and restarting with a random time of day. Both actions go
 * through components on initObj.
 */
using UnityEngine;

public class MenuScore : MonoBehaviour {
	
	
	public GameObject initObj;
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetButtonUp("Fire1"))
		{
			MenuSelect();
		}
		
		
	}
	
	private void MenuSelect() {
		
		switch (RayNameChecker()) {
		case "titlemenu":
			initObj.GetComponent<Init>().ShowHighscore = true;
			initObj.GetComponent<Init>().TitleScreen();
			break;
		case "restart":
			initObj.GetComponent<DaytimeChange>().RandomDayTime();
			initObj.GetComponent<Init>().LevelStart();
			break;
			
		}
	}

	private string RayNameChecker() {
		Ray NameChecker = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast (NameChecker, out hit)) {				
			return hit.collider.gameObject.name;				
		}
		return null;
	}
}
