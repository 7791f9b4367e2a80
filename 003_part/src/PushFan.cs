using UnityEngine;

public class PushFan : MonoBehaviour {
	
    private Rigidbody PrefabRigidBody;
	protected GameObject BlowFishPrefab;
	public float PushAmount;
	public bool PushNow;

	
	/// <summary>
	/// The fan volume is hidden, and pushing stays off until the player enters.
	/// </summary>
	void Awake() {
		gameObject.renderer.enabled = false;
		PushNow = false;
	}
	// Use this for initialization
	void Start () {
		//refer to object by tag to obtaion script to call out
		BlowFishPrefab = GameObject.FindWithTag("Player");
		// Needs an object tagged Player in the scene at Start.
		PrefabRigidBody = BlowFishPrefab.GetComponent(typeof(Rigidbody)) as Rigidbody;
	}//end Start
	
	// Update is called once per frame
	void FixedUpdate () {
	
		if(PushNow) {
			// Pushes along world x on every physics step while PushNow is true.
			PrefabRigidBody.rigidbody.AddForce(PushAmount,0,0);
		}
		
	}//end FixedUpdate()
	
	
	
	void OnTriggerEnter (Collider theObject) {
      if ( theObject.gameObject.tag == "Player"){
      print("hey there " + theObject.gameObject.name);
		
      PushNow = true;
	  
        }
    
 	} //end onTrigger
	
	
	void OnTriggerExit(Collider other){
		
		// Any collider leaving clears the push, whether tagged Player or not.
		PushNow = false;
	}
}
