using UnityEngine;
using System.Collections;

/// <summary>
/// The root object that lives through level loads: the shared sound flags, the stage score total
/// and the help screen.
/// </summary>
public class RootGameManager : MonoBehaviour {
	
	public GameObject HelpScreen;
	
	public static bool NextBgAudio = true;
	
	// One mute flag with the bridge that the other scripts read.
	public static bool SoundFXMuted {
		get { return SoundFxToggleBridge.BridgeSoundFXMuted; }
		set { SoundFxToggleBridge.BridgeSoundFXMuted = value; }
	}
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
	
	public void StartRefreshScore(){
		StartCoroutine(RefreshScore());
	}
	
	// Totals the saved level scores of the current stage, one level a frame.
	IEnumerator RefreshScore(){
		int Stage = PlayerPrefs.GetInt("CurrentStage");
		int StageTotal = 0;
		
		for(int Level = 1; PlayerPrefs.HasKey("Stage_"+Stage+"_Level_"+Level+"_Score"); Level++){
			StageTotal += PlayerPrefs.GetInt("Stage_"+Stage+"_Level_"+Level+"_Score");
			yield return null;
		}
		
		PlayerPrefs.SetInt("Stage_"+Stage+"_Score", StageTotal);
	}
	
	public void RemoveHelpScreen(){
		Destroy(HelpScreen);
	}
}
