/*
 * Runs the end-credits model viewer. The camera eases along x toward the current model, and
 * clicking tagged colliders steps through the models in a loop or opens an external page. Start
 * stores the camera's starting position, sets the dialog language and shows the first dialog line
 * when the opening fade ends. Update sets showCreditBox only while the last model is selected.
 * OnGUI then draws a scrolling credits box, and ResizeGUI recomputes its size whenever the screen
 * resolution changes.
 */
using UnityEngine;

public class Level08_credits_01 : MonoBehaviour {

	public GameObject[] models;
	public GameObject camObj, arrows;
	/// <summary>
	/// Position the camera eases toward. RayChecker changes only its x, so y and z keep their
	/// starting values.
	/// </summary>
	private Vector3 camPos;
	private int currentModel;
	private RaycastHit hit;
	private Vector2 scrollPosition;
	public bool showCreditBox;
	/// <summary>
	/// Fractions of the screen size used by ResizeGUI; boxHorizontal and boxWidth apply only when
	/// the screen is not wider than it is tall.
	/// </summary>
	private float boxHorizontal = .05f;
	private float boxVertical = .05f;
	private float boxWidth = 0.9f;
	private float boxHeight = 0.5f;
	private float boxHo, boxVe, boxW, boxH;
	/// <summary>
	/// Resolution the box was last laid out for. Both start at 0, so the first OnGUI call that
	/// shows the box also runs ResizeGUI.
	/// </summary>
	private int resWidth;
	private int resHeight;
	
	// Use this for initialization
	void Start () {

		camPos = camObj.transform.position;

		GetComponent<DialogBox>().Launguage = PlayerPrefs.GetString("lang");
		GetComponent<DialogBox>().enabled = true;
        CameraFade.StartAlphaFade(Color.black, true, 5.0f, 0.0f, delegate () {
		
			GetComponent<DialogBox>().Hide = false;
			GetComponent<DialogBox>().GetLine();
		});
		AchievementManagement.CheckStoryAchievements();
	}
	
	// Update is called once per frame
	void Update () {
	
		ModelViewer();

		// The credits box shows only for the last model; with 8 models, that is index 7.
		if (currentModel == models.Length - 1) {
			showCreditBox = true;
		} else {

			showCreditBox = false;
		}
	}

	void ModelViewer(){

		camObj.transform.position = Vector3.Lerp (camObj.transform.position, camPos, 10.0f * Time.deltaTime); 
		// These fixed indices require models to hold at least seven entries.
		models[5].transform.Rotate(Vector3.down * Time.deltaTime * 50.0f);
		models[3].transform.Rotate(Vector3.back * Time.deltaTime * 50.0f);
		models[6].transform.Rotate(Vector3.down * Time.deltaTime * 50.0f);

		if (Input.GetButtonDown ("Fire1")) {
			RayChecker();
		}


	}

	private void RayChecker () {
		Ray ray = (camObj.camera.ScreenPointToRay (Input.mousePosition));
		if(Physics.Raycast (ray, out hit)){

			// Tag l steps back and tag r steps forward, each wrapping around: l from index 0 goes
			// to the last index, and r from the last index goes to 0.
			if(hit.collider.tag == "l"){

				if(currentModel == 0){
					currentModel = models.Length-1;
				}else currentModel--;
			}

			if(hit.collider.tag == "r"){
				
				if(currentModel == models.Length-1){
					currentModel = 0;
				}else currentModel++;
			}

			if(hit.collider.tag == "enemy"){

				Application.OpenURL ("https://social.example/studio-page/");
			}

			if(hit.collider.tag == "bullet"){
				
				Application.OpenURL ("http://social.example/dev-profile/");
			}

			// This runs on any hit, so clicking any collider re-centres the camera target on the
			// current model's x.
			camPos.x = models[currentModel].transform.position.x;
		}
	}
	
	private void ResizeGUI()
	{
		if (Screen.width > Screen.height) {

			// On a wide screen the box is as wide as the screen is tall and is centred
			// horizontally. For example, 1920x1080 gives boxHo 420, boxVe 54, boxW 1080 and boxH
			// 540.
			boxHo = (Screen.width - Screen.height) * .5f;
			boxVe = Screen.height * boxVertical;
			boxW = Screen.height;
			boxH = Screen.height * boxHeight;
		} else{
			
			boxHo = Screen.width * boxHorizontal;
			boxVe = Screen.height * boxVertical;
			boxW = Screen.width * boxWidth;
			boxH = Screen.height * boxHeight;
		}
		// The font size follows the box height; boxH 540 gives 27.
		GUI.skin.label.fontSize = (int)(boxH * 0.05f);	
	}

	void OnGUI () {
		
		if (showCreditBox) {
			
			if (resWidth != Screen.width || resHeight != Screen.height) {
				
				resWidth = Screen.width;
				resHeight = Screen.height;		
				ResizeGUI ();			
			}	
			
			GUILayout.BeginArea (new Rect (boxHo, boxVe, boxW, boxH));
			scrollPosition = GUILayout.BeginScrollView (scrollPosition, GUILayout.Width (boxW), GUILayout.Height (boxH));
			GUI.skin.label.wordWrap = true;
			GUILayout.Label ("\nSOFTWARE\n______________\n\nUnity, Blender, Gimp, Photoshop, MS Paint, Notepad, Notepad++, Bfxr, Audacity, Music Creator 6, FontForge, LibreOffice\n\n\nCODE\n______________\n\nAnother Fade Script in C#, Extended Singleton\nhttp://wiki.unity3d.com/index.php?title=FadeInOut\n\nAutoType\nhttp://wiki.unity3d.com/index.php?title=AutoType\n\n\nFONTS\n______________\n\nPeleja by Bruno de Souza Leão\nhttp://openfontlibrary.org/en/font/peleja\n\nAvería Sans by Dan Sayers\nhttp://openfontlibrary.org/en/font/averia-sans\n\nDejaVu by Štěpán Roh et. al.\nhttps://de.wikipedia.org/wiki/DejaVu\n\n\nMATERIALS\n______________\n\nJMO Toony Colors Pro+Mobile (Unity Asset Store)\n\nUnity Standard Assets\n\n\nTEXTURES\n______________\n\ncgtextures.com\n\nThe Blue Marble\nhttp://visibleearth.nasa.gov/view.php?id=57723\n\n\nSOUNDS\n______________\n\nM16 gun 3 round burst by lensflare8642\nhttp://www.freesound.org/people/lensflare8642/sounds/145206/\n\n2 alarm short e by jobro\nhttp://www.freesound.org/people/jobro/sounds/33742/\n\nworkers with flamethrower by Yuval\nhttp://www.freesound.org/people/Yuval/sounds/194794/\n\noutdoors ambient distant bird by bulbastre\nhttp://www.freesound.org/people/bulbastre/sounds/126961/\n\ncrow 1 by pepv\nhttp://www.freesound.org/people/pepv/sounds/188287/\n\nswing 25 by qubodup\nhttp://www.freesound.org/people/qubodup/sounds/60012/\n\nShort Swooshes2 by CapsLok\nhttp://www.freesound.org/people/CapsLok/sounds/181906/\n\nExplosive by qubodup\nhttp://www.freesound.org/people/qubodup/sounds/162265/\n\nExplosion 3 by fridobeck\nhttp://www.freesound.org/people/fridobeck/sounds/191693/\n\nfire2 by tc630\nhttp://www.freesound.org/people/tc630/sounds/47835/\n\nROCKET START UP by Cyberkineticfilms\nhttp://www.freesound.org/people/Cyberkineticfilms/sounds/130202/\n\nevil man laughing by ptrmax\nhttp://www.freesound.org/people/ptrmax/sounds/134720/\n\nLaughter Sound by Mike Koenig\nhttp://soundbible.com/2010-Laughter.html\n\nSmall Crowd Applause Sound by Yannick Lemieux\nhttp://soundbible.com/1964-Small-Crowd-Applause.html\n\n\nMUSIC\n______________\n\nAn der schönen blauen Donau\nby Johann Strauss, Rytmi-Pojat, Eugen Malmstén [Public domain], via Wikimedia Commons\nhttp://commons.wikimedia.org/wiki/File%3AAn_der_sch%C3%B6nen_blauen_Donau.ogg");
			GUILayout.EndScrollView();
			GUILayout.EndArea();		
		}
	}

}
