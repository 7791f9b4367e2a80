using UnityEngine;

/// <summary>
/// Stage-select screen: page 1 is the first, GlobalAmountOfStages + 1 the last.
/// </summary>
public class StageLevelSelectManager : MonoBehaviour {
	
	public static int GlobalCurrentPage = 1;
	public static int GlobalAmountOfStages;
	
	public int AmountOfStages;
	
	void Awake () {
		GlobalAmountOfStages = AmountOfStages;
		GlobalCurrentPage = 1;
	}
}
