/*
 * Pushes the tagged player with a constant force while it is inside this invisible trigger volume.
 * Entering sets PushNow and leaving clears it. Each physics step then adds force along x, y or
 * both, chosen by CurrentAxis. Start also sets the shared sound type to bubbles and sends the
 * sound-effects message unless sound is muted.
 */
using UnityEngine;

public class PushBubbles : MonoBehaviour {

	protected Rigidbody PrefabRigidBody;
	protected GameObject BlowFishPrefab;
	public float PushAmount;
	public float PushYAmount;
	public bool PushNow;
	public enum AxisOfEffect { Xaxis, Yaxis, BothXandY };
	public AxisOfEffect CurrentAxis;
	
	void Awake(){
		// Hidden so that only its collider acts during play.
		renderer.enabled = false;
		PushNow = false;
	}
	
	void Start () {
		AudioController.SoundType = "bubbles";
		
		BlowFishPrefab = GameObject.FindWithTag("Player");
		
		PrefabRigidBody = BlowFishPrefab.GetComponent<Rigidbody>();
		
		if(!RootGameManager.SoundFXMuted){
			Messenger<bool>.Invoke("SoundFXController", false);
		}
	
		// A PushYAmount below 1 falls back to PushAmount, e.g. 0.5 becomes PushAmount, so
		// BothXandY then pushes equally on both axes.
		if(PushYAmount < 1){
			PushYAmount = PushAmount;	
		}
	}
	
	
	void FixedUpdate () {
		
		if(PushNow){
			
			if(CurrentAxis == PushBubbles.AxisOfEffect.Xaxis){
				PrefabRigidBody.rigidbody.AddForce(PushAmount,0.0f,0.0f);
			}
			else if(CurrentAxis == PushBubbles.AxisOfEffect.Yaxis){
				PrefabRigidBody.rigidbody.AddForce(0.0f,PushAmount,0.0f);
			}
			else{
				// BothXandY pushes by PushAmount on x and PushYAmount on y.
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

}
