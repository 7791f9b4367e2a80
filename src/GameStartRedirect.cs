using UnityEngine;

public class GameStartRedirect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		//Only use when you need to reset a game, this will set the default to opened.
		
		
		PlayerPrefs.SetInt("Stage_1_LockStatus_1", 1);
		
		// The stage 1 key is written before the scene change, so MainScene always finds stage 1
		// unlocked whenever this scene runs.
		Application.LoadLevel("MainScene");
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
