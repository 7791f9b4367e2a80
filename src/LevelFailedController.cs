/*
 * Drives the level-failed screen. On start it finds the level manager by tag, shows stage and
 * level with a fixed time-expired reason and plays the failure sound. It also freezes the tagged
 * player and fades in a half-transparent foreground. A left click on replay or menu spawns a
 * loading icon and tints and shakes the button. The shake's completion callback then resets the
 * level or opens the main menu through the level manager.
 */
using UnityEngine;

public class LevelFailedController : MonoBehaviour {
	
	public TextMesh StageText;
	public TextMesh LevelText;
	public TextMesh FailReasonText;
	
	
	public GameObject LoadingIconPrefab;
	public GameObject ReplayBtn;
	public GameObject MenuBtn;
	
	
	public AudioClip LevelFailedSoundFX;
	
	public GameObject LevelManagerGO;
	public LevelManager ScriptLevelManager;
	
	public Vector3 LoadingIconPosition;
	protected Vector3 shakeValue;
	
	public GameObject PauseScreenForgroundPrefab;
	private GameObject PauseScreenFGGO;
	private Vector3 PauseScreenFGPos;
	private GameObject PlayerGO;
	public RaycastHit hit;
	
	void Start () {
	
		LevelManagerGO = GameObject.FindWithTag("LevelManagerTag");
		ScriptLevelManager = LevelManagerGO.GetComponent<LevelManager>();
		
		StageText.text = ("" + ScriptLevelManager.CurrentStage);
		LevelText.text = ("" + ScriptLevelManager.CurrentLevel);
		FailReasonText.text = (" TIME HAS EXPIRED!");
		
		shakeValue = new Vector3(0.4f,0.4f,0.0f);
		
		audio.PlayOneShot(LevelFailedSoundFX);
		
		PlayerGO = GameObject.FindWithTag("Player");
		// A kinematic rigidbody stops physics from moving the player while this screen is up.
		PlayerGO.rigidbody.isKinematic = true;
			
		ShowPauseForground();
		
		// Cleared once at start.
		PauseBridge.TriggerPause = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				//replay level
				if(hit.transform.name == ReplayBtn.name)
				{
					// Each click on a button instantiates another loading icon at
					// LoadingIconPosition.
					Instantiate(LoadingIconPrefab,LoadingIconPosition, Quaternion.identity);
					
					iTween.ColorTo(ReplayBtn, iTween.Hash("r", 15.0f,
										 			    	"g", 3.0f,
										 			       "time", 0.3f,
										 			       "easetype", "easeOutCubic"));
					
					// iTween calls ReloadLevel on this object when the 0.1 s shake ends.
					iTween.ShakeScale(ReplayBtn, iTween.Hash("amount",shakeValue, 
										 					 "time", 0.1f,
										 					 "oncomplete", "ReloadLevel",
										 					 "oncompletetarget", gameObject));
				}
				//menu
				else if(hit.transform.name == MenuBtn.name)
				{
					Instantiate(LoadingIconPrefab,LoadingIconPosition, Quaternion.identity);
					
					iTween.ColorTo(MenuBtn, iTween.Hash("r", 15.0f,
										 			    	"g", 3.0f,
										 			       "time", 0.3f,
										 			       "easetype", "easeOutCubic"));
					
					iTween.ShakeScale(MenuBtn, iTween.Hash("amount",shakeValue, 
										 					 "time", 0.1f,
										 					 "oncomplete", "LoadMainMenu",
										 					 "oncompletetarget", gameObject)); 
				}
				
			}
		}
	}
	
	private void ShowPauseForground(){
		 
		//instatiate prefab
		PauseScreenFGGO = Instantiate(PauseScreenForgroundPrefab, PauseScreenFGPos, Quaternion.identity) as GameObject;
		// PauseScreenFGPos is not assigned in this class, so Instantiate gets the zero vector;
		// this line then sets z to -2.
		PauseScreenFGGO.transform.position = new Vector3(0.0f,0.0f,-2f);
	
		// Fades alpha to 0.5 over 0.2 s.
		iTween.ColorTo(PauseScreenFGGO, iTween.Hash("a", 0.5f,
													"time", 0.2,
													"easetype", "linear"));
	}
	
   private void LoadMainMenu(){
		
		ScriptLevelManager.GotoMainMenu();
	}
	
	
	private void ReloadLevel(){
		ScriptLevelManager.ResetLevel();
	}
}
