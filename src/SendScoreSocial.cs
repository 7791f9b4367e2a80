/*
 * Turns a left click on this object into a score share on the service chosen by soctype. Update
 * raycasts from the mouse, matches the hit by name, clears PauseBridge.TriggerPause and hands off
 * to the Facebook, Twitter or email sender. Each sender reads stage, level and score from
 * PlayerPrefs, so those keys must be saved before the click.
 */
using UnityEngine;

public class SendScoreSocial : MonoBehaviour {
	public enum Commands {
			facebook,
			twitter,
			email
		};
	private RaycastHit hit;
	
		GameObject thisGameObject;
	
		
		//Since its an enum you can directly choose the name without the dot notation from the inspector
	public Commands soctype;
	
	
	/// <summary>
	/// Refreshed on each Facebook or Twitter click; in Start it still holds its default false.
	/// </summary>
	bool isLoggedIn;
		
	
	
		void Start() {
			thisGameObject = this.gameObject;
			
			// Email has no case here, so it logs nothing.
			switch(soctype){
			case Commands.facebook:
				Debug.Log( "Facebook Login status attempt" + isLoggedIn);
					break;
			case Commands.twitter:
				Debug.Log( "Twitter Login status attempt" + isLoggedIn);
					break;
			}

		}

		void Update() {
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
				
	
		if(Input.GetMouseButtonDown(0))
	
		{
	
			// Range is 100 units, and the hit matches this object by name only, so another object
			// with the same name also triggers the share.
			if (Physics.Raycast(ray, out hit, 100))
		{
			//create a raycast from the mouse pointer to x world coords
				if(hit.transform.name == this.gameObject.transform.name){
					
					
					switch(soctype){
					case Commands.facebook:
						print ("Facebook");
						PauseBridge.TriggerPause = false;
				
					isLoggedIn = FacebookAndroid.isSessionValid();
					
					SendMessageFB(isLoggedIn);
					
						break;
						
					case Commands.twitter:
						print ("Twitter");
						PauseBridge.TriggerPause = false;
						
						
					isLoggedIn = TwitterAndroid.isLoggedIn();
					
					SendMessageTwitter(isLoggedIn);
					
						break;
						
					case Commands.email:
						print ("Email");
						PauseBridge.TriggerPause = false;
						SendMessageEmail();					
						break;
						
					default:
						print ("No command");
						break;
						
					}//END SOCIAL
					
				}//SWITCH
		
		}//END RAYCAST
		
		
	}//END MOUSEINPUT
}//END UPDATE


		void SendMessageFB(bool LogInStatus){
			// PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved run shares level 0,
			// stage 0, score 0.
			int CurrentStage = PlayerPrefs.GetInt("CurrentCompleteStage");
			int LevelCompleted = PlayerPrefs.GetInt("CurrentCompleteLevel");
			
			//savescoreformat
			int CurrentPlayerScore = PlayerPrefs.GetInt("CurrentTabulatedScore");
			
	
	// With stage 2, level 3 and score 1500 the text holds "Level 3 In Stage 2" and "Score of
	// 1500".
	string msgsend = "Hey everyone just finished Level "+LevelCompleted+ " In Stage "+ CurrentStage +" of Banzai Blowfish with a Score of "+CurrentPlayerScore+" !!!!, try to beat that";
				// Both branches open the same post dialog, so the login status does not change
				// what is shown.
				if(LogInStatus){
				
				FacebookAndroid.showPostMessageDialogWithOptions("http://www.game-site.example/index.php?id=RD", "Banzai Blowfish", "http://www.studio.example/banzai/banzai.png", msgsend);
					
				}else{
					
					FacebookAndroid.showPostMessageDialogWithOptions("http://www.game-site.example/index.php?id=RD", "Banzai Blowfish", "http://www.studio.example/banzai/banzai.png", msgsend);
					
				}
		
		}
		
		void SendMessageTwitter(bool LogInStatus){
			int CurrentStage = PlayerPrefs.GetInt("CurrentCompleteStage");
			int LevelCompleted = PlayerPrefs.GetInt("CurrentCompleteLevel");
			
			//savescoreformat
			int CurrentPlayerScore = PlayerPrefs.GetInt("CurrentTabulatedScore");
			
			
			
			string msgsend = "Playing @examplegame on Level:"+LevelCompleted +" - Stage:"+CurrentStage+" Score:"+CurrentPlayerScore+" Banzai Blowfish - http://www.game-site.example/index.php?id=RD";
				// Only a valid login posts; otherwise the login dialog opens and nothing is
				// posted, so the user must click again.
				if(LogInStatus){
					
					TwitterAndroid.postUpdate( "Playing @examplegame on Level:"+LevelCompleted +" - Stage:"+CurrentStage+" Score:"+CurrentPlayerScore+" Banzai Blowfish - http://www.game-site.example/index.php?id=RD" );
					
				}else{
					
					TwitterAndroid.showLoginDialog();			
					
				}
		
		}
		
		
		void SendMessageEmail(){
					int CurrentStage = PlayerPrefs.GetInt("CurrentCompleteStage");
					int LevelCompleted = PlayerPrefs.GetInt("CurrentCompleteLevel");
					int CurrentPlayerScore = PlayerPrefs.GetInt("CurrentTabulatedScore");
				
					EtceteraAndroid.showEmailComposer (string.Empty, "Try beating my score in Banzai Blowfish!!:", "Check out my score: "+CurrentPlayerScore+" on Level "+LevelCompleted+" In Stage "+CurrentStage, true);
		
		}
		
	
	
	
} //end class
