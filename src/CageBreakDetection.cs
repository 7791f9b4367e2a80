/*
 * Prints a message when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class CageBreakDetection : MonoBehaviour {
	
	void OnTriggerEnter (Collider theObject) {
      if ( theObject.gameObject.tag == "Player")
         print("CAGE BREAK");
      
 	}
	
}
