using UnityEngine;

/// <summary>
/// Listens for "SoundFXController": not muted loops the sound of SoundType, muted stops it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioController : MonoBehaviour {
	
	public static string SoundType;
	
	// Registered in Awake so the zones' Start calls find the listener.
	void Awake () {
		Messenger<bool>.AddListener("SoundFXController", SoundFXController);
	}
	
	void SoundFXController(bool Muted){
		if(Muted){
			audio.Stop();
		}else{
			audio.clip = Resources.Load("Sound/" + SoundType) as AudioClip;
			audio.loop = true;
			audio.Play();
		}
	}
}
