/*
 * Runs the title menu: on each button release a ray from the cursor hits a collider, and that
 * object's name selects an action. Actions load scenes, open or close sub-menus while toggling the
 * Init component's highscore display, or change language, sound and quality. The language and
 * sound toggles are shown by swapping the local positions of two paired objects. Start restores
 * that pairing to match the saved language and the current volume.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	
	public GameObject initObj;
	public GameObject logo;
	public GameObject settingsMenu;
	public GameObject onlineMenu;
	public GameObject titleMenu;
	
	public GameObject deObj;
	public GameObject enObj;
	
	public GameObject soundObj;
	public GameObject soundOffObj;
	public GameObject lowObj;
	public GameObject mediumObj;
	public GameObject highObj;
	
	// Use this for initialization
	void Start () {
		// A missing language key is saved as "en", and the pair is swapped only for a saved "de",
		// so the scene's default layout stands for English.
		if(PlayerPrefs.HasKey("lang")){
			if(PlayerPrefs.GetString("lang") =="de"){
				SwapPosition(deObj,enObj);
			}
		}else{
			PlayerPrefs.SetString("lang","en");
		}
		if(AudioListener.volume ==0){
			SwapPosition(soundObj,soundOffObj);
		}
		ShowQuality();

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonUp("Fire1"))
		{
			MenuSelect();
		}
	}
	
	private void MenuSelect() {

		
		// RayNameChecker returns null when nothing is hit; a null string matches no case, so the
		// switch does nothing.
		switch (RayNameChecker()) {
		case "story":
			Application.LoadLevel(1);
			break;
		case "start":
			initObj.GetComponent<Init> ().ShowHighscore=false;
			initObj.GetComponent<Init> ().pressedStart = true;
			logo.SetActive(false);
			this.gameObject.SetActive(false);
			break;
		case "online":
			initObj.GetComponent<Init>().ShowHighscore = false;
			onlineMenu.SetActive(true);
			break;
		case "rotation":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rotationgame");
			break;
		case "settings":
			initObj.GetComponent<Init>().ShowHighscore = false;
			settingsMenu.SetActive(true);
			break;
		case "lang":
			// Both branches swap the same pair because any language change flips the two markers,
			// whatever the direction.
			if(PlayerPrefs.GetString("lang") =="de"){
				PlayerPrefs.SetString("lang","en");
				SwapPosition(enObj,deObj);
			}else{
				PlayerPrefs.SetString("lang","de");
				SwapPosition(enObj,deObj);
			}
			break;
		case "leader":
			AchievementManagement.ShowLeaderboard();
			break;
		case "medals":
			AchievementManagement.ShowAchievements();
			break;
		case "logout":
			AchievementManagement.SignOut();
			break;
		case "onlineback":
			initObj.GetComponent<Init>().ShowHighscore = true;
			onlineMenu.SetActive(false);
			break;
		case "quality":
			// Cycles quality 0→1→2→3→0, and any other level jumps to 2. The true argument also
			// applies expensive changes.
			switch (QualitySettings.GetQualityLevel()) {
			
			case 0:
				QualitySettings.SetQualityLevel(1, true );
				break;
			case 1:
				QualitySettings.SetQualityLevel(2, true );
				break;
			case 2:
				QualitySettings.SetQualityLevel(3, true );
				break;
			case 3:
				QualitySettings.SetQualityLevel(0, true );
				break;

			default:
				QualitySettings.SetQualityLevel(2, true );
				break;
				
		}
			ShowQuality ();
			break;
		case "sound":
			// Volume is handled as on/off: exactly 0 becomes 1, and any other value becomes 0.
			if(AudioListener.volume ==0){
				AudioListener.volume =1;
			}else{
				AudioListener.volume = 0;
			}
			SwapPosition(soundObj,soundOffObj);
			break;
		case "stats":
			Application.LoadLevel(11);
			break;
		case "credits":
			Application.LoadLevel(10);
			break;
		case "settingsback":
			initObj.GetComponent<Init>().ShowHighscore = true;
			settingsMenu.SetActive(false);
			break;
		}
	}
	/// <summary>
	/// Shows a bar of indicators: level 0 shows none, 1 shows low, 2 shows low and medium, and 3
	/// shows all three. Levels above 3 leave the indicators as they were.
	/// </summary>
	private void ShowQuality(){
		if(QualitySettings.GetQualityLevel()==0){
			lowObj.SetActive(false);
			mediumObj.SetActive(false);
			highObj.SetActive(false);
		}
		if(QualitySettings.GetQualityLevel()==1){
			lowObj.SetActive(true);
			mediumObj.SetActive(false);
			highObj.SetActive(false);
		}
		if(QualitySettings.GetQualityLevel()==2){
			lowObj.SetActive(true);
			mediumObj.SetActive(true);
			highObj.SetActive(false);
		}
		if(QualitySettings.GetQualityLevel()==3){
			lowObj.SetActive(true);
			mediumObj.SetActive(true);
			highObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// Local positions are swapped, so the exchange only looks right when both objects share the
	/// same parent space.
	/// </summary>
	private void SwapPosition(GameObject obj1, GameObject obj2){
		Vector3 position1 = obj1.transform.localPosition;
		obj1.transform.localPosition = obj2.transform.localPosition;
		obj2.transform.localPosition = position1;
	}

	
	/// <summary>
	/// Casts an unlimited-length ray through the cursor and returns the first hit object's name, or
	/// null on a miss.
	/// </summary>
	private string RayNameChecker() {
		Ray NameChecker = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast (NameChecker, out hit)) {				
			return hit.collider.gameObject.name;				
		}
		return null;
	}
}
