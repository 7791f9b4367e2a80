using UnityEngine;

public class LevelManager : MonoBehaviour {
	
	//serialized fields for levelnam and score
	public int Score;
	public int CurrentStage;
	public int CurrentLevel;
	// 1 when the next level opens a new stage
	public int NextLevel;
	//Target to Adjust Text Field on
	public TextMesh ScoreText;
	public TextMesh TrysText;
	
	//global vars
	//level score and timer
	private float Timer = 0;
	//trys text string
	public int Trys = 0;

	
	
	// Use this for initialization
	void Start () {
		// a reset after a death takes back the score and trys it carried over
		if(PersistScoreTrys.Persist){
			Score = PersistScoreTrys.Score;
			Trys = PersistScoreTrys.Trys;
			PersistScoreTrys.Persist = false;
		}
		//set time as the score!
		Timer = Score;
		TrysText.text = "Trys : " + Trys;
		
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
	
	
	// more points for time left, fewer for more trys
	public int TabulatePoints(int score, int trys) {
		return score * 100 / (trys + 1);
	}
	
	
	// true when this run beats the best saved for this stage and level
	public bool CheckScoreTrys() {
		return TabulatePoints(Score, Trys) > PlayerPrefs.GetInt("Stage_" + CurrentStage + "_Level_" + CurrentLevel + "_Score");
	}
	
	
	public void SaveScoreAndTrys() {
		PlayerPrefs.SetInt("Stage_" + CurrentStage + "_Level_" + CurrentLevel + "_Score", TabulatePoints(Score, Trys));
		PlayerPrefs.SetInt("Stage_" + CurrentStage + "_Level_" + CurrentLevel + "_Trys", Trys);
	}
	
	
	public void GotoNextLevel() {
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	
	public void GotoMainMenu() {
		Application.LoadLevel("MainScene");
	}
	
	
	// after a death (Persist set) the try is counted and the score and trys are carried over
	public void ResetLevel() {
		if(PersistScoreTrys.Persist){
			InCrementTrys();
			PersistScoreTrys.Score = Score;
			PersistScoreTrys.Trys = Trys;
		}
		Application.LoadLevel(Application.loadedLevel);
	}
	
	
}
