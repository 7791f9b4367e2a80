/*
 * Drives the level-cleared screen. On start it finds the level and root managers by tag and saves
 * score and tries if the level manager allows it. It then starts a score refresh at the root,
 * fills the text meshes and stores the result in PlayerPrefs. It also plays the cleared sound and
 * fades in a foreground. Each left click is raycast: next, replay and menu set
 * PauseBridge.TriggerPause, animate, and load through the level manager from the shake's
 * completion callback. The share buttons only animate.
 */
using UnityEngine;

public class LevelClearedController : MonoBehaviour {
	
	public TextMesh StageNumText;
	public TextMesh LevelNumText;
	public TextMesh TriesText;
	public TextMesh ScoreText;
	public TextMesh TimeText;
	
	public GameObject FacebookBtn;
	public GameObject TwitterBtn;
	public GameObject EmailBtn;
	
	public GameObject NextLevelBtn; 
	public GameObject ReplayBtn;
	public GameObject MenuBtn;
	
	public AudioClip LevelClearedSoundFX;
	
	public GameObject LevelManagerGO;
	public LevelManager ScriptLevelManager;
	
	private RootGameManager RootManagerScript;
	private GameObject RootManagerGO;
	
	public Vector3 LoadingIconPosition;
	protected Vector3 shakeValue;
	
	public GameObject PauseScreenForgroundPrefab;
	private GameObject PauseScreenFGGO;
	private Vector3 PauseScreenFGPos;
	
	public RaycastHit hit;
	
	void Start () {
	
		LevelManagerGO = GameObject.FindWithTag("LevelManagerTag");
		ScriptLevelManager = LevelManagerGO.GetComponent<LevelManager>();
		
		RootManagerGO = GameObject.FindWithTag("RootGameManagerTag");
		RootManagerScript = RootManagerGO.GetComponent<RootGameManager>();
		
		//save the current score and trys
		if(ScriptLevelManager.CheckScoreTrys()){
			ScriptLevelManager.SaveScoreAndTrys();
		}
		
		//start coroutine for refreshing scores at root so it does it in background
		RootManagerScript.StartRefreshScore();
		
		StageNumText.text = ("" + ScriptLevelManager.CurrentStage);
		LevelNumText.text = ("" + ScriptLevelManager.CurrentLevel);
		TriesText.text = ("" + ScriptLevelManager.Trys);
		
		// The score text shows the total TabulatePoints computes from Score and Trys, while the
		// time text shows the raw Score.
		int TabulatedTotal = ScriptLevelManager.TabulatePoints(ScriptLevelManager.Score,ScriptLevelManager.Trys);
		ScoreText.text = ("" + TabulatedTotal);
		TimeText.text = ("" + ScriptLevelManager.Score);
		
		// PlayerPrefs keeps these values after this scene is unloaded.
		PlayerPrefs.SetInt("CurrentTabulatedScore", TabulatedTotal);
		
		PlayerPrefs.SetInt("CurrentCompleteLevel", ScriptLevelManager.CurrentLevel);
		PlayerPrefs.SetInt("CurrentCompleteStage", ScriptLevelManager.CurrentStage);
		
		shakeValue = new Vector3(0.4f,0.4f,0.0f);
		
		if(!RootGameManager.SoundFXMuted){
	     	audio.PlayOneShot(LevelClearedSoundFX);
		}
		
		// Instantiate uses z -2.5, but ShowPauseForground then moves the copy to z -2.
		PauseScreenFGPos = new Vector3(0.0f,0.0f,-2.5f);
		
		ShowPauseForground();
		
		// Cleared once here; each navigation button sets it back to true before its animation
		// starts.
		PauseBridge.TriggerPause = false;
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				//next level
				if(hit.transform.name == NextLevelBtn.name)
				{
					PauseBridge.TriggerPause = true;
					iTween.ColorTo(NextLevelBtn, iTween.Hash("r", 15.0f,
										 			    	"g", 3.0f,
										 			       "time", 0.3f,
										 			       "easetype", "easeOutCubic"));
					
					// iTween calls LoadNextLevel on this object when the 0.1 s shake ends; these
					// tweens do not set ignoretimescale.
					iTween.ShakeScale(NextLevelBtn, iTween.Hash("amount",shakeValue, 
										 					 "time", 0.1f,
										 					 "oncomplete", "LoadNextLevel",
										 					 "oncompletetarget", gameObject));
					
					// Only when the level manager reports NextLevel as 1 is NextBgAudio turned off
					// before the load.
					if(ScriptLevelManager.NextLevel == 1){
						RootGameManager.NextBgAudio = false;
					}
					
				}
				//replay level
				else if(hit.transform.name == ReplayBtn.name)
				{
					PauseBridge.TriggerPause = true;
					iTween.ColorTo(ReplayBtn, iTween.Hash("r", 15.0f,
										 			    	"g", 3.0f,
										 			       "time", 0.3f,
										 			       "easetype", "easeOutCubic"));
					
					iTween.ShakeScale(ReplayBtn, iTween.Hash("amount",shakeValue, 
										 					 "time", 0.1f,
										 					 "oncomplete", "ReloadLevel",
										 					 "oncompletetarget", gameObject));
				}
				//menu
				else if(hit.transform.name == MenuBtn.name)
				{
					PauseBridge.TriggerPause = true;
					iTween.ColorTo(MenuBtn, iTween.Hash("r", 15.0f,
										 			    	"g", 3.0f,
										 			       "time", 0.3f,
										 			       "easetype", "easeOutCubic"));
					
					iTween.ShakeScale(MenuBtn, iTween.Hash("amount",shakeValue, 
										 					 "time", 0.1f,
										 					 "oncomplete", "LoadMainMenu",
										 					 "oncompletetarget", gameObject)); 
				}
				//facebook
				else if(hit.transform.name == FacebookBtn.name)
				{
					// ColorFrom starts at the tint and eases back to the current colour. There is
					// no completion callback, so these buttons give only visual feedback.
					iTween.ColorFrom(FacebookBtn, iTween.Hash("r", 15.0f,
										 			    	"g", 3.0f,
										 			       "time", 0.3f,
										 			       "easetype", "easeOutCubic"));
					
					iTween.ShakeScale(FacebookBtn, iTween.Hash("amount",shakeValue, 
										 					 "time", 0.1f)); 
				}
				//twitter
				else if(hit.transform.name == TwitterBtn.name)
				{
					iTween.ColorFrom(TwitterBtn, iTween.Hash("r", 15.0f,
										 			    	"g", 3.0f,
										 			       "time", 0.3f,
										 			       "easetype", "easeOutCubic"));
					
					iTween.ShakeScale(TwitterBtn, iTween.Hash("amount",shakeValue, 
										 					 "time", 0.1f)); 
				}
				//email
				else if(hit.transform.name == EmailBtn.name)
				{
					iTween.ColorFrom(EmailBtn, iTween.Hash("r", 15.0f,
										 			    	"g", 3.0f,
										 			       "time", 0.3f,
										 			       "easetype", "easeOutCubic"));
					
					iTween.ShakeScale(EmailBtn, iTween.Hash("amount",shakeValue, 
										 					 "time", 0.1f)); 
				}
				
				
			}
		}
	
	}
	
	
	private void ShowPauseForground(){
		
		//instatiate prefab
		PauseScreenFGGO = Instantiate(PauseScreenForgroundPrefab, PauseScreenFGPos, Quaternion.identity) as GameObject;
		PauseScreenFGGO.transform.position = new Vector3(0.0f,0.0f,-2f);
	
		// Only alpha is tweened, to 0.5 over 0.2 s, so the scene stays visible behind the overlay.
		iTween.ColorTo(PauseScreenFGGO, iTween.Hash("a", 0.5f,
													"time", 0.2,
													"easetype", "linear"));
	}
	
	
   /// <summary>
   /// Runs as the menu shake's completion callback.
   /// </summary>
   private void LoadMainMenu(){
		
		ScriptLevelManager.GotoMainMenu();
	}
	
	
	/// <summary>
	/// Runs as the replay shake's completion callback.
	/// </summary>
	private void ReloadLevel(){
		
		ScriptLevelManager.ResetLevel();
	}
	
	
	/// <summary>
	/// Runs as the next-level shake's completion callback.
	/// </summary>
	private void LoadNextLevel(){
		
		ScriptLevelManager.GotoNextLevel();
		
	}
	
	
}
