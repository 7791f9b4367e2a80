/*
 * Closes the help screen when this object is clicked. A left-click ray from the mouse that hits an
 * object named like this one plays a press sound, then tints and shakes the button. When the shake
 * ends, its callback asks the root game manager to remove the help screen.
 */
using UnityEngine;

public class HelpScreenController : MonoBehaviour {
	
	protected GameObject HelpBtnGO;
	protected RaycastHit hit;
	protected Vector3 shakeValue;
	
	
	// Use this for initialization
	void Start () {
		
		// Adds an AudioSource at runtime so the audio property used by PlaySoundClip has a source.
		gameObject.AddComponent("AudioSource");
		audio.minDistance = 400;
		HelpBtnGO = gameObject;
		shakeValue = new Vector3(0.4f,0.4f,0.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				if(hit.transform.name == HelpBtnGO.name)
				{
					
					PlaySoundClip("Sound/menupress");
					// Both tweens ignore time scale, so they still run if the game is paused.
					iTween.ColorTo(HelpBtnGO, iTween.Hash("r", 15.0f,
										 			    	"g", 3.0f,
										 			       "time", 0.3f,
										 			       "easetype", "easeOutCubic",
										 			       "ignoretimescale", true));
					
					// iTween invokes CloseHelpScreen on this object when the 0.1 s shake finishes,
					// so the screen closes only after the feedback has played.
					iTween.ShakeScale(HelpBtnGO, iTween.Hash("amount",shakeValue, 
										 					 "time", 0.1f,
										 					 "oncomplete", "CloseHelpScreen",
										 					 "oncompletetarget", HelpBtnGO,
										 					 "ignoretimescale", true)); 
				}
			}
		}
	}
	
	private void CloseHelpScreen(){
		
		TellRootCloseHelp();
	}
	
	public void PlaySoundClip(string clipName)
	{
	     AudioClip HelpSound= Resources.Load(clipName) as AudioClip;
	     audio.PlayOneShot(HelpSound);
		
		}
	
	private void TellRootCloseHelp(){
		GameObject RootGameManagerGO = GameObject.FindWithTag("RootGameManagerTag");
		RootGameManager RootManagerScript = RootGameManagerGO.GetComponent<RootGameManager>();
		RootManagerScript.RemoveHelpScreen();
	}
}
