using UnityEngine;

public class examplRot : MonoBehaviour {

// Use this when rotating objects with rigidbody
//rigidbody equipped example
void FixedUpdate () {
	
	// Turns -300 degrees per second about Z; in FixedUpdate, Time.deltaTime is the fixed timestep.
	Quaternion deltaRotation = Quaternion.Euler(0f, 0f, -300f * Time.deltaTime);
	
	// Putting the delta on the right applies it about the body's own Z axis.
	rigidbody.MoveRotation(rigidbody.rotation * deltaRotation);
	
	
}


}
