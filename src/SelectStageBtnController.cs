using UnityEngine;

/// <summary>
/// Moves the stage pages one page width to show the previous or the next page.
/// </summary>
public class SelectStageBtnController : MonoBehaviour {
	
	public GameObject StagePages;
	public float PageWidth;
	
	public void ScrollLeft(){
		StageLevelSelectManager.GlobalCurrentPage--;
		iTween.MoveBy(StagePages, iTween.Hash("x", PageWidth));
	}
	
	public void ScrollRight(){
		StageLevelSelectManager.GlobalCurrentPage++;
		iTween.MoveBy(StagePages, iTween.Hash("x", -PageWidth));
	}
}
