/*
 * Stops this object's particle emission one second after any script sets the shared static flag,
 * then clears the flag; Start resets it.
 */
using UnityEngine;
using System.Collections;

public class StopEmittingAfterDelay : MonoBehaviour {
    
    /// <summary>
    /// Static, so one flag is shared by every instance.
    /// </summary>
    public static bool StartParticleDelete;
	
	// Use this for initialization
	void Start () {
        StartParticleDelete = false;
	}
	
	// Update is called once per frame
	void Update () {
        
        if (StartParticleDelete){
             StartCoroutine(stopEmit());         
        } 
        	
	}
    
    
    public IEnumerator stopEmit() {
		float delay = 1.0f;
		yield return new WaitForSeconds (delay);
		particleEmitter.emit = false;
        StartParticleDelete = false;
	
	}
}
