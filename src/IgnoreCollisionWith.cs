/*
 * Turns off physics contacts between this object's collider and each listed object's collider once
 * at start; amountInArray only records the list length.
 */
using UnityEngine;

public class IgnoreCollisionWith : MonoBehaviour {
	 public GameObject[]  NoCollideArray;
	 public int amountInArray = 0;
	
	void  Start (){
		amountInArray = NoCollideArray.Length;
	
	
        for(var i=0; i<NoCollideArray.Length; i++){
           GameObject target = NoCollideArray[i];
           // Empty slots are logged and skipped.
           if(target == null) {
              Debug.Log("Ignore collision on "+gameObject.name+" Not set");
              continue;
           }
           Physics.IgnoreCollision(gameObject.collider, target.collider, true);
         }


	}
		
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
