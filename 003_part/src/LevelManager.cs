using UnityEngine;

public class LevelManager : MonoBehaviour {
	
	//serialized fields for levelnam and score
	public int Score;
	public int CurrentStage;
	public int CurrentLevel;
	//Target to Adjust Text Field on
	public TextMesh ScoreText;
	public TextMesh TrysText;
	
	//global vars
	//level score and timer
	private float Timer = 0;
	//trys text string
	private int Trys = 0;

	
	
	// Use this for initialization
	void Start () {
		//set time as the score!
		Timer = Score;
		TrysText.text = "Trys : 0";
		
		iTween.MoveBy(gameObject, iTween.Hash("y", 0.5f, "time", 0.1f, "easetype", "linear" ,"delay", 0.1f));
		
		// Saves the Inspector values at level start, before any countdown.
		PlayerPrefs.SetInt("CurrentStage", CurrentStage);
		PlayerPrefs.SetInt("CurrentLevel", CurrentLevel);
		
		//save out score from level to singleton
		PlayerPrefs.SetInt("Score", Score);
		
	
	}
	
	// Update is called once per frame
	void Update () {
		//call score decrementer
		DecrementScore();
	} //end update
	
	void FixedUpdate () {
		
	} //end fixedUpdate
	
	
	public void InCrementTrys() {
	
		Trys = Trys + 1;
		TrysText.text = "Trys : " + Trys;
	
	}//end InCrementTrys
	
	
	public void DecrementScore() {
	
		//count down
		
		Timer -= Time.deltaTime; // the time it takes to execute last frame.  The -= += *= /= operators work just like regular math, minus/plus/multiply/divide and set to variable.
		
		// The cast truncates toward zero: 12.7 gives 12, and -0.5 gives 0.
		Score = (int)Timer;
		
		// Once Score goes negative the text stops updating and stays at "Score : 0".
		if(Score>=0) {
			
			ScoreText.text = "Score : "+ Score;
		}
	}
	
	
	
}
