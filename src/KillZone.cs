using UnityEngine;
using System.Collections;

public class KillZone : MonoBehaviour {
	
	public GameObject PlayersObject;
	public GameObject PrefabObject;
	public LevelManager LevelManagerObject;
	
	//position on player at start of scene
	//for when the player does die..
	private Vector3 PlayerOrginalPosition;
	private Quaternion PlayerOrginalRotation;
	//refernce to the script on the mnager object to reset the players score!
	private LevelManager ScriptOnLevelManager;
	
	//refernce to the players trail on player
	private TrailRenderer TrailRenderOnPlayer;
	
	/// <summary>
	/// Awake stores the start pose before any Start or physics step moves the player.
	/// </summary>
	void Awake() {

		PlayerOrginalPosition = PlayersObject.transform.position;
		PlayerOrginalRotation = PlayersObject.transform.rotation;
	}

	
	
	void OnTriggerEnter (Collider theObject) {
     
		if ( theObject.gameObject.tag == "Player"){
			StartCoroutine(KillPlayer(theObject));
         }
 	}
	
	
	/// <summary>
	/// Hides the player and makes its collider a trigger for 2 seconds, then returns it to its
	/// start position with zero velocity.
	/// </summary>
	public IEnumerator KillPlayer (Collider CollidedObj) {
		
		//give private var scope
		GameObject CollidedGameObject = null;
		//set private var
		CollidedGameObject = CollidedObj.gameObject;
		
		CollidedGameObject.renderer.enabled = false;
		//disable even collider!
		CollidedGameObject.collider.isTrigger = true;
	 
		
		// WaitForSeconds uses scaled time, so respawn waits while the game is paused.
		yield return new WaitForSeconds(2);

		//SET THE VELOCITY TO ZERO IN ALL DIMENSIONS!
		CollidedGameObject.rigidbody.velocity = this.transform.TransformDirection (new Vector3(0,0,0));
		// Velocity is cleared first so the player does not keep its fall speed after the move.
		CollidedGameObject.transform.position = PlayerOrginalPosition;
		CollidedGameObject.renderer.enabled = true;

		//fix bug where he needs another trip before he dies! dies.
		CollidedGameObject.collider.isTrigger = false;
		
	}//end IEnumerator
	
}
