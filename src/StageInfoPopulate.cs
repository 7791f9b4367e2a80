using UnityEngine;

public class StageInfoPopulate : MonoBehaviour {

public TextMesh CurrentStageText;
	
	
	public TextMesh LevelsUnlocked;
	public TextMesh StageScore;
	
	
	
	public string Stage;
	
	
	void Start () {
		// The text is written once in Start, so later changes to Stage are not shown.
		CurrentStageText.text = "STAGE: "+Stage;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
