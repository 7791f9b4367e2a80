using UnityEngine;

/// <summary>
/// On the tutorial pop-up: shows the numbered tutorial on its sprite.
/// </summary>
public class TutorialScreenController : MonoBehaviour {
	
	public void LoadCorrectTutorial(int number){
		PackedSprite TutorialSprite = GetComponent<PackedSprite>();
		TutorialSprite.PlayAnim("Tutorial" + number);
	}
}
