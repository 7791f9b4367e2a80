/*
 * Pushes the tagged player with a constant force while it is inside this invisible trigger volume.
 * It works like the bubble pusher but sets the shared sound type to fan. PlaySoundClip can loop a
 * clip on this object's AudioSource.
 */
using UnityEngine;

public class PushFan : MonoBehaviour {

	protected Rigidbody PrefabRigidBody;
	protected GameObject BlowFishPrefab;
	public float PushAmount;
	public float PushYAmount;
	public bool PushNow;
	public enum AxisOfEffect { Xaxis, Yaxis, BothXandY };
	public AxisOfEffect CurrentAxis;
	
	void Awake(){
		renderer.enabled = false;
		PushNow = false;
	}
	
	void Start () {
		AudioController.SoundType = "fan";
		
		if(!RootGameManager.SoundFXMuted){
			// Sent only when RootGameManager.SoundFXMuted is false.
			Messenger<bool>.Invoke("SoundFXController", false);
		}
		
		
		
		
		BlowFishPrefab = GameObject.FindWithTag("Player");
		
		PrefabRigidBody = BlowFishPrefab.GetComponent<Rigidbody>();
		
		// A PushYAmount below 1 falls back to PushAmount, e.g. 0.5 becomes PushAmount.
		if(PushYAmount < 1){
			PushYAmount = PushAmount;	
		}
	}

	
	
	void FixedUpdate () {
		
		if(PushNow){
			
			// Force is added each physics step, so the push builds up over time for as long as the
			// player stays inside.
			if(CurrentAxis == PushFan.AxisOfEffect.Xaxis){
				PrefabRigidBody.rigidbody.AddForce(PushAmount,0.0f,0.0f);
			}
			else if(CurrentAxis == PushFan.AxisOfEffect.Yaxis){
				PrefabRigidBody.rigidbody.AddForce(0.0f,PushAmount,0.0f);
			}
			else{
				PrefabRigidBody.rigidbody.AddForce(PushAmount, PushYAmount,0.0f);
			}			
		}
	}
	
	void Update () {
	
	}

	
	void OnTriggerEnter(Collider theObject){
		if( 	theObject.gameObject.tag == "Player" ){
			 print("hey there " + theObject.gameObject.name);
			 PushNow = true;
		}
		
	}
	
	
	
	void OnTriggerExit(Collider other){
		if( other.gameObject.tag == "Player" ){
			PushNow = false;
		}
	}
	
	
	/// <summary>
	/// Loads the clip from Resources and sets it on this object's AudioSource with min distance 300
	/// and volume 0.3.
	/// </summary>
	public void PlaySoundClip(string clipName)
	{
	     AudioSource FanAudio = gameObject.GetComponent<AudioSource>();
	     AudioClip SoundFile = Resources.Load(clipName) as AudioClip;
		 FanAudio.clip = SoundFile;
		 
		 FanAudio.minDistance = 300;
		 FanAudio.volume = 0.3f;
		 
		 // The clip loops until stopped, and it plays only if
		 // SoundFxToggleBridge.BridgeSoundFXMuted is false, a different flag from the one Start
		 // checks.
		 audio.loop = true;
		 
		if(!SoundFxToggleBridge.BridgeSoundFXMuted){
		     audio.Play();	
		}  
	     
		
		}
	

}
