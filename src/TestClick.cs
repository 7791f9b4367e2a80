/*
 * On click, starts a ten-second ping-pong move of the object named PusherBambooUp toward x 3,
 * after a one-second delay.
 */
using UnityEngine;

public class TestClick : MonoBehaviour {
	void OnMouseDown () {
		
		print("Click Menu new");
		
		GameObject PusherBambooUp = GameObject.Find("PusherBambooUp"); 
       	iTween.MoveTo(PusherBambooUp, iTween.Hash("x", 3, "time", 10, "delay", 1, "looptype", "pingpong"));
	}
    
    // Update is called once per frame
	
	void Update () {
		
	}
}
