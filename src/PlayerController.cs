/*
 * Handles the player's death and size effects. Start caches the player's components and finds the
 * level manager by tag. Each death call starts a coroutine that hides, freezes or animates the
 * player, waits a fixed delay, sets PersistScoreTrys.Persist and then asks the level manager to
 * reset the level. BanzaiBlowup plays an animation and tweens the sphere collider's radius.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	
	
	private GameObject PlayerGO;
	
	private Vector3 PlayerOrginalPosition;
	private Quaternion PlayerOrginalRotation;
	
	private SphereCollider PlayerCollider;
	private Rigidbody PlayerRigidBody;
	
	private PackedSprite BanzaiBlowfishSprite;
	
	
	private GameObject LevelManagerObject;
	protected LevelManager ScriptOnLevelManager;
	
	// Use this for initialization
	void Start () {
	
		PlayerGO = gameObject;
		
		PlayerOrginalPosition = PlayerGO.transform.position;
		PlayerOrginalRotation = PlayerGO.transform.rotation;
		
		PlayerCollider = PlayerGO.GetComponent<SphereCollider>();
		PlayerRigidBody = PlayerGO.GetComponent<Rigidbody>();
		
		BanzaiBlowfishSprite = PlayerGO.GetComponent<PackedSprite>();
		
		LevelManagerObject = GameObject.FindWithTag("LevelManagerTag");
		ScriptOnLevelManager = LevelManagerObject.GetComponent<LevelManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	
	public void KillPlayerCall(){
		
		StartCoroutine(KillPlayer());
		
	}
	
	IEnumerator KillPlayer(){
		
		
		PlayerGO.renderer.enabled = false;
		// As a trigger, the hidden player no longer collides physically during the 2 s wait.
		PlayerGO.collider.isTrigger = true;
		 
		
		yield return new WaitForSeconds(2.0f);
		
		// Every death coroutine sets this flag just before ResetLevel.
		PersistScoreTrys.Persist = true;
		ScriptOnLevelManager.ResetLevel();
	}
	
	public void LavaBurnPlayerCall(){
		
		// Made kinematic first, so physics stops moving the player before the rotation tween and
		// burn animation.
		PlayerRigidBody.isKinematic = true;
		StartCoroutine(LavaBurnPlayer());
		
	}
	
	IEnumerator LavaBurnPlayer(){
		
		Vector3 RotateBack = new Vector3(0,0,0);	
		// Turns the player back to zero rotation over 0.1 s before the burn animation.
		iTween.RotateTo(PlayerGO, iTween.Hash("rotation", RotateBack, 
					      								"time", 0.1,
					      								"easetype", "linear"));
		
		BanzaiBlowfishSprite.PlayAnim("BanzaiBurn");
		
		yield return new WaitForSeconds(1.0f);
		
		PersistScoreTrys.Persist = true;
		ScriptOnLevelManager.ResetLevel();
		
	}
	
	
	/// <summary>
	/// ResetAngle is the rotation the player is tweened to over 0.1 s before the squash animation.
	/// </summary>
	public void FlattenPlayerCall(Vector3 ResetAngle){
		
		PlayerRigidBody.isKinematic = true;
		StartCoroutine(FlattenPlayer(ResetAngle));
		
	}
	
	IEnumerator FlattenPlayer(Vector3 AngleToReset){
		
		
		iTween.RotateTo(PlayerGO, iTween.Hash("rotation", AngleToReset, 
					      								"time", 0.1,
					      								"easetype", "linear"));
		
		BanzaiBlowfishSprite.PlayAnim("BanzaiSquash");
		
		yield return new WaitForSeconds(1.0f);
		
		PersistScoreTrys.Persist = true;
		ScriptOnLevelManager.ResetLevel();
	}
		
		
		
		
		
		public void SpikePopPlayerCall(){
		
		StartCoroutine(SpikePopPlayer());
	}
		
	IEnumerator SpikePopPlayer(){
		
		Vector3 RotateBack = new Vector3(0,0,0);
		Vector3 Pos1 = new Vector3(0,30,0);
		
		iTween.RotateTo(PlayerGO, iTween.Hash("rotation", RotateBack, 
					      								"time", 0.05f,
					      								"easetype", "linear"));
		
		BanzaiBlowfishSprite.PlayAnim("Balloon");
		// With its collider destroyed, the player stops colliding while the tween below moves it.
		Destroy(PlayerGO.collider);
		
		// For floats, Random.Range can return both ends, so the final x lies between -5 and 10.
		float rand = Random.Range(-5.0f, 10.0f);
	
		iTween.MoveTo(PlayerGO, iTween.Hash("y", -7f,
											"x", rand,
								 	  		"time", 3f,
					      	  				"delay", 0.0f,
					      	  				"easetype", "linear"));
		
		// The wait is 2 s and the move 3 s, so the reset starts while the player is still moving.
		yield return new WaitForSeconds(2.0f);
		
		PersistScoreTrys.Persist = true;
		ScriptOnLevelManager.ResetLevel();
		
	}
		
		
		public void BanzaiBlowup(){
		BanzaiBlowfishSprite.PlayAnim("Banzaiblowup");
		// Tweens a value from 0.29 to 0.54 over 0.01 s, passing each step to ScaleColliderSize. It
		// names RevertColliderSize as the completion callback.
		Hashtable ScaleTo = iTween.Hash("from", 0.29f,
										"to", 0.54f,
										"time", 0.01f,
										"onupdate", "ScaleColliderSize",
										"onComplete", "RevertColliderSize");
		
		iTween.ValueTo(PlayerGO, ScaleTo);

		
	}
	
	/// <summary>
	/// Receives each interpolated value from ValueTo and applies it as the collider radius.
	/// </summary>
	private void ScaleColliderSize(float newValue){
		PlayerCollider.radius = newValue;
	}
	
	private void RevertColliderSize(){
		
		// The reverse tween, 0.54 back to 0.29 in 0.01 s, through the same update callback.
		Hashtable ScaleTo = iTween.Hash("from", 0.54f,
										"to", 0.29f,
										"time", 0.01f,
										"onupdate", "ScaleColliderSize");
		
		iTween.ValueTo(PlayerGO, ScaleTo);
		
	}
}
