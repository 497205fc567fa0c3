/*
 * Drives the game flow. Start shows the title screen, and once pressedStart is set, Update glides
 * the camera to its play position and calls LevelStart, which resets every count and hands the
 * player to Flap. While play is true, playTime accumulates. When Flap sets the static died flag,
 * obstacles are hidden, SetHighscore stores bests and totals once, and ScoreCounter animates the
 * tallies drawn by OnGUI. Static scores and flags are shared with Flap, FlipEffect and GUIScript.
 */
using UnityEngine;

public class Init : MonoBehaviour {

	/// <summary>
	/// PlayerPrefs keys for the best score and the best count of each scoring type.
	/// </summary>
	string scoreKey = "highscore";
	string pipescoreKey = "pipescore";
	string oneeightyKey = "oneeighties";
	string twoseventyKey = "twoseventies";
	string threesixtyKey = "threesixties";
	
		
	/// <summary>
	/// Breakdown of the round that set the stored highscore.
	/// </summary>
	string pipescoreRoundKey = "pipescoreRound";
	string oneeightyRoundKey = "oneeightiesRound";
	string twoseventyRoundKey = "twoseventiesRound";
	string threesixtyRoundKey = "threesixtiesRound";
		
	string googleKey = "google";
	/// <summary>
	/// Running totals: rounds played, and summed play time.
	/// </summary>
	string roundKey = "round";
	string timeRoundKey = "timeRound";
	string timeKey = "time";
	
	string longestRoundKey = "longestRound";
	
	public GameObject RevMobObj;
	
	
	/// <summary>
	/// AdsFreq counts rounds started since the last full ad. The ad shows on the death screen once
	/// the count reaches 3, and showRevMob limits it to one showing per death.
	/// </summary>
	private bool showRevMob = true;
	private int AdsFreq = 0;
	
	public GameObject lvlTile;
	
	public GameObject menu;
	public GameObject menu2;
	public GameObject logo;
	
	public Camera activeCam;
	float camXPos;
	
	public GameObject player;
	
	public GUISkin fontSkin;
	
	bool play;
	public bool pressedStart;
	
	bool camGamePos;
	Vector3 camPlayPos;
	
	/// <summary>
	/// Weighted total computed in SetHighscore; the per-type counts are static so Flap and
	/// FlipEffect can reach them without a reference.
	/// </summary>
	public static int score;
	
	public static int oneeightyscore;
	public static int twoseventyscore;
	public static int threesixtyscore;
	public static int pipescore;
	
	/// <summary>
	/// Displayed tallies that ScoreCounter raises step by step toward the real scores on the death
	/// screen.
	/// </summary>
	int pipecounter;
	
	int oneeightycounter;
	int twoseventycounter;
	int threesixtycounter;
	
	int oldHighscore;
	
	int scorecounter;
	
	float playTime;
	
	/// <summary>
	/// Set by Flap when the player is lost; it stays true through the death screen until LevelStart
	/// or TitleScreen clears it.
	/// </summary>
	public static bool died = false;
	
	bool levelCleared  = false;
	
	/// <summary>
	/// Makes SetHighscore run once per death; LevelStart clears it.
	/// </summary>
	bool highscoreSet = false;
	
	public AudioClip diedSound;
	public AudioClip applause;
	public AudioClip laughter;
	
	public AudioClip counterSound;
	
	private AudioSource audio01;
	private AudioSource scoreAudio;
	
	private float screenHeight;
	private float screenWidth;

	void Start () {
		
		// The banner is loaded up front; TitleScreen hides it and LevelStart shows it.
		RevMobObj.GetComponent<RevMobScript>().LoadBanner();
		
		screenHeight = Screen.height;
		screenWidth = Screen.width;
		
		// Caches the screen size so OnGUI can detect a resize and recompute the layout only then.
		ResizeScoreNumbers();
		
		
		// Two added sources let the counting tick on scoreAudio play alongside the death and
		// applause clips on audio01.
		audio01 = gameObject.AddComponent<AudioSource>();
		audio01.clip = applause;
		
		scoreAudio = gameObject.AddComponent<AudioSource>();
		scoreAudio.clip = counterSound;
		

		gameObject.AddComponent<GUIMenus>();
		gameObject.GetComponent<GUIMenus>().GuiSkin = fontSkin;
		
		// The camera's x in play position scales with screen width: 1920 wide gives 19.2*0.2=3.84.
		camXPos = (Screen.width/100f)*0.2f;
		camPlayPos = new Vector3(camXPos, 5, -24);
		
		
		AchievementManagement.ActivateGooglePlay();
		
		if (!AchievementManagement.UserAuthenticated()){
			AchievementManagement.BeSocial();
		}
		
		TitleScreen();
		
	}
	
	
	/// <summary>
	/// One countdown shared by all tallies: each step resets it above zero, so at most one counter
	/// advances per frame.
	/// </summary>
	float timer = 0.3f;
	bool titlescreen = true;
	
	
	
	/// <summary>
	/// Starts true so nothing is reported before a round; LevelStart clears it, and the first
	/// report on the death screen sets it again.
	/// </summary>
	bool scoreReported = true;
	
	bool showHighscore = true;
	
	void Update () {
		
		
		
		
		if (play){
			playTime += Time.deltaTime;
		}
		
		if (died && !levelCleared){
			ClearLevel();
		}
		
		// MoveTowards lands exactly on camPlayPos, so the equality test eventually fails.
		// camGamePos then stays true, so LevelStart runs once per start.
		if (pressedStart && !camGamePos){
	
			if (activeCam.transform.position != camPlayPos){
				activeCam.transform.position = Vector3.MoveTowards(activeCam.transform.position, camPlayPos, 10 * Time.deltaTime);
				player.GetComponent<PresentationBird>().Rotate = false;
			} else {
				camGamePos = true;
				LevelStart();
			}
		}
		
		
		// Runs every frame of the death screen, so the ad, highscore and report steps are each
		// guarded by a flag.
		if (died){
			GUIScript.show = false;
			logo.SetActive(true);
			
			if (AdsFreq == 3 && showRevMob){
				RevMobObj.GetComponent<RevMobScript>().ShowAd();
				
				showRevMob = false;
				AdsFreq = 0;
			}
			
			levelCleared  = false;
			if (!highscoreSet){
				SetHighscore();
			}
			
			menu2.SetActive(true);
			ScoreCounter();
			
			// oldHighscore was read in LevelStart, before SetHighscore can overwrite the stored
			// best, so this compares against the previous record.
			if (score > oldHighscore){
				CrazyBackground.spinScore = true;
				
				if (!scoreReported){
					AchievementManagement.ReportScore();
					scoreReported = true;
				}
			}
			
		}

	}
	
	void OnGUI(){
		if (screenWidth != Screen.width || screenHeight != Screen.height){
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			ResizeScoreNumbers();
		}
		
		GUI.skin = fontSkin;
		
		// Layout values are fractions of the cached screen size; on a 1080-high screen the
		// highscore label sits at y=739.8 with font size 43.
		if (showHighscore){
			fontSkin.label.fontSize = (int)height02;
			GUI.Label(new Rect(width03, height03, width04, height04), string.Empty+PlayerPrefs.GetInt(scoreKey));
		}
		
		// The death screen draws the animated tallies, not the final scores, so the numbers count
		// up as ScoreCounter advances them.
		if (died){
			fontSkin.label.fontSize = (int)height11;
			GUI.Label(new Rect(width01, height05, width02, height01), string.Empty+pipecounter);
			GUI.Label(new Rect(width01, height06, width02, height01), string.Empty+oneeightycounter);
			GUI.Label(new Rect(width01, height07, width02, height01), string.Empty+twoseventycounter);
			GUI.Label(new Rect(width01, height08, width02, height01), string.Empty+threesixtycounter);
			
			fontSkin.label.fontSize = (int)height12;
			GUI.Label(new Rect(width01, height09, width02, height04), string.Empty+scorecounter);
			
			fontSkin.label.fontSize = (int)height11;
			GUI.Label(new Rect(width01, height10, width02, height01), string.Empty+oldHighscore);
		}
		
		

	}
	
	
	private float width01;
	private float width02;
	private float width03;
	private float width04;
	
	private float height01;
	private float height02;
	private float height03;
	private float height04;
	private float height05;
	private float height06;
	private float height07;
	private float height08;
	private float height09;
	private float height10;
	private float height11;
	private float height12;
	
	
	/// <summary>
	/// Every value is a fraction of the cached screen size, so Start must cache that size before
	/// the first call.
	/// </summary>
	void ResizeScoreNumbers(){
		width01 = screenWidth*0.2f;
		width02 = screenWidth*0.6f;
		
		width03 = screenWidth*0.1f;
		width04 = screenWidth*0.8f;
		
		
		height01 = screenHeight*0.05f;
		height02 = screenHeight*0.04f;
		
		height03 = screenHeight*0.685f;
		height04 = screenHeight*0.2f;
		height05 = screenHeight*0.375f;
		height06 = screenHeight*0.433f;
		height07 = screenHeight*0.49f;
		height08 = screenHeight*0.55f;
		height09 = screenHeight*0.64f;
		height10 = screenHeight*0.78f;
		height11 = screenHeight*0.03f;
		height12 = screenHeight*0.09f;
	}
		
	
	
	/// <summary>
	/// Start Level
	/// </summary>
	public void LevelStart(){
		
		// Begins a round. Enabling Flap runs its OnEnable, which resets physics and flip state.
		// The idle PresentationBird is switched off first so the two don't both drive the player.
		RevMobObj.GetComponent<RevMobScript>().ShowBanner();
		
		CameraFade.StartAlphaFade( Color.white, true, 1 );
		
		
		logo.SetActive(false);
		
		menu2.SetActive(false);
		player.transform.position = new Vector3(0, 8, -7);
		player.transform.rotation = Quaternion.identity;
		
		player.GetComponent<PresentationBird>().enabled = false;
		player.GetComponent<Flap>().enabled = true;
		
		GetComponent<ObstacleManager>().UnHideObstacles();
		
		
		// Captured before the round so the death screen can tell whether this round beat it.
		oldHighscore = PlayerPrefs.GetInt(scoreKey);
		play = true;
		
		ResetScoreCounters();
		
		GUIScript.show = true;
		CrazyBackground.setBack = true;
		CrazyBackground.spinScore = false;
		
		highscoreSet = false;
		
		died = false;
		
		titlescreen = false;

		scoreReported = false;
		
		// The full ad is hidden and preloaded only at the start of a new ad cycle, right after one
		// has been shown or on the first round.
		if (AdsFreq == 0){
			RevMobObj.GetComponent<RevMobScript>().HideAd();
			RevMobObj.GetComponent<RevMobScript>().PreloadAd();

		}
		AdsFreq++;
		
		showRevMob = true;
	}
	
	private void ResetScoreCounters(){
		
		pipecounter = 0;
		oneeightycounter = 0;
		twoseventycounter = 0;
		threesixtycounter = 0;
		scorecounter = 0;
		
		pipescore = 0;
		oneeightyscore = 0;
		// FlipEffect's cached copies are zeroed too; otherwise the drop to zero would look like a
		// change and trigger its sprites and spin.
		FlipEffect.oneeighty = 0;
		FlipEffect.twoseventy = 0;
		FlipEffect.threesixty = 0;
		twoseventyscore = 0;
		threesixtyscore = 0;
		playTime = 0;
		
	}
	
	private void ClearLevel(){
		
		GUIScript.show = true;
		
		// Hides the obstacles while died is set; Update runs this when died is true and
		// levelCleared is false.
		GetComponent<ObstacleManager>().HideObstacles();
		
		levelCleared = true;
		
		
	}
	
	/// <summary>
	/// Title screen
	/// </summary>
	public void TitleScreen(){
		
		
		// Returns to the idle title state. Clearing camGamePos lets the next pressedStart trigger
		// the camera glide again.
		player.transform.position = new Vector3(0, 8, -7);
		player.GetComponent<PresentationBird>().enabled = true;
		player.GetComponent<PresentationBird>().Rotate = true;
		
		activeCam.transform.position = new Vector3(0, 5.8f, -14.06f);
		
		RevMobObj.GetComponent<RevMobScript>().HideBanner();
		
		menu.SetActive(true);
		menu2.SetActive(false);
		logo.SetActive(true);
		
		camGamePos = false;
		
		died = false;
		pressedStart = false;
		
		GUIScript.show = false;
		titlescreen = true;
	}
	
	
	private void SetHighscore(){
		//play died sound
		audio01.PlayOneShot(diedSound);
		
		play = false;
		
		
		#region Set Highscore
		
		// Each per-type best is kept as a maximum, and a missing key is simply written.
		if (PlayerPrefs.HasKey(pipescoreKey)){
			if (PlayerPrefs.GetInt(pipescoreKey) < pipescore){
				PlayerPrefs.SetInt(pipescoreKey, pipescore);
			}
		} else {
			PlayerPrefs.SetInt(pipescoreKey, pipescore);
		}
		
		if (PlayerPrefs.HasKey(oneeightyKey)){
			if (PlayerPrefs.GetInt(oneeightyKey) < oneeightyscore){
				PlayerPrefs.SetInt(oneeightyKey, oneeightyscore);
			}
		} else {
			PlayerPrefs.SetInt(oneeightyKey, oneeightyscore);
		}
		
		if (PlayerPrefs.HasKey(twoseventyKey)){
			if (PlayerPrefs.GetInt(twoseventyKey) < twoseventyscore){
				PlayerPrefs.SetInt(twoseventyKey, twoseventyscore);
			}
		} else {
			PlayerPrefs.SetInt(twoseventyKey, twoseventyscore);
		}
		
		if (PlayerPrefs.HasKey(threesixtyKey)){
			if (PlayerPrefs.GetInt(threesixtyKey) < threesixtyscore){
				PlayerPrefs.SetInt(threesixtyKey, threesixtyscore);
			}
		} else {
			PlayerPrefs.SetInt(threesixtyKey, threesixtyscore);
		}
		
		
		// Time and round counts add up across all rounds, while longestRound keeps the maximum
		// single round.
		if (PlayerPrefs.HasKey(timeKey)){

			PlayerPrefs.SetFloat(timeKey, PlayerPrefs.GetFloat(timeKey)+playTime);
		} else {
			PlayerPrefs.SetFloat(timeKey, playTime);
		}
		
		if (PlayerPrefs.HasKey(roundKey)){
			PlayerPrefs.SetInt(roundKey, PlayerPrefs.GetInt(roundKey)+1);
		} else {
			PlayerPrefs.SetInt(roundKey, 1);
		}
		
		if (PlayerPrefs.HasKey(longestRoundKey)){
			
			if (PlayerPrefs.GetFloat(longestRoundKey)<playTime){
				PlayerPrefs.SetFloat(longestRoundKey, playTime);
			}
		} else {
			PlayerPrefs.SetFloat(longestRoundKey, playTime);
		}
		
		
		// Example: 12 pipes, 2 half flips, 1 three-quarter and 1 full flip give
		// 12+100+500+1000=1612.
		score = pipescore+oneeightyscore*50+twoseventyscore*500+threesixtyscore*1000;
		
		if (PlayerPrefs.HasKey(scoreKey)){
			
			// The round breakdown is written only when the total beats the stored best, so the
			// Round keys describe the record round.
			if (PlayerPrefs.GetInt(scoreKey) < score){
				//play new highscore sound
				audio01.PlayOneShot(applause);
				
				PlayerPrefs.SetInt(scoreKey, score);
				PlayerPrefs.SetInt(pipescoreRoundKey, pipescore);
				PlayerPrefs.SetInt(oneeightyRoundKey, oneeightyscore);
				PlayerPrefs.SetInt(twoseventyRoundKey, twoseventyscore);
				PlayerPrefs.SetInt(threesixtyRoundKey, threesixtyscore);
				PlayerPrefs.SetFloat(timeRoundKey, playTime);
			} else {
				//play no highscore sound
				audio01.PlayOneShot(laughter);
			}
		} else {
			//play new highscore sound
			audio01.PlayOneShot(applause);
			
			PlayerPrefs.SetInt(scoreKey, score);
			PlayerPrefs.SetInt(pipescoreRoundKey, pipescore);
			PlayerPrefs.SetInt(oneeightyRoundKey, oneeightyscore);
			PlayerPrefs.SetInt(twoseventyRoundKey, twoseventyscore);
			PlayerPrefs.SetInt(threesixtyRoundKey, threesixtyscore);
			PlayerPrefs.SetFloat(timeRoundKey, playTime);
		}
		
		
		// Save writes the changes to disk immediately instead of waiting for the application to
		// quit.
		PlayerPrefs.Save();
		
		AchievementManagement.CheckAllAchievements();
		
		highscoreSet = true;

		#endregion
		
	}
	
	
	private void ScoreCounter(){

		
		// Pipes jump by 100 while more than 100 remain, then go one at a time: 250 pipes show 100,
		// 200, then 201 through 250.
		timer -= Time.deltaTime;
		
		if (timer <= 0 && pipecounter < pipescore){
			if (pipescore - pipecounter > 100){
				pipecounter = pipecounter+100;
				timer = 0.5f;
				scoreAudio.Play();
			} else {
				pipecounter++;
				timer = 0.05f;
				scoreAudio.Play();
			}
		}
		
		
		if (timer <= 0 && oneeightycounter < oneeightyscore){
			oneeightycounter++;
			timer = 0.05f;
			scoreAudio.Play();
		}
			
		if (timer <= 0 && twoseventycounter < twoseventyscore){
			twoseventycounter++;
			timer = 0.05f;
			scoreAudio.Play();
		}
		
		if (timer <= 0 && threesixtycounter < threesixtyscore){
			threesixtycounter++;
			timer = 0.5f;
			scoreAudio.Play();
		}

		
		// The check order sets the display sequence: pipes finish before the flips begin, and the
		// total counts last, jumping by 1000 while more than 1000 remain.
		if (timer <= 0 && scorecounter < score){
			if (score - scorecounter > 1000){
				scorecounter = scorecounter+1000;
				timer = 0.5f;
				scoreAudio.Play();
			} else {
				scorecounter++;
				timer = 0.005f;
				scoreAudio.Play();
			}
		}
	}


	public bool ShowHighscore 
	{
		get { return showHighscore; }
		set { showHighscore = value; }
	}
}
