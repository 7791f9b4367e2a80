using UnityEngine;
using System.Collections;

public class LoadingFade : MonoBehaviour {
	
	Animation mainMenuAnimation;
	
	/// <summary>
	/// Replaced in Start by a tag lookup. CameraFadeAdd must come before CameraFadeFrom; the
	/// animation starts after the one second fade.
	/// </summary>
	public GameObject MMgo;
	
	// Use this for initialization
		
	IEnumerator Start () {
		
		//get GO by tag
		MMgo = GameObject.FindWithTag("MainMenutag");
		
		//get animation comp
		mainMenuAnimation = MMgo.animation;
		
		//set up to iotween camerafades
		iTween.CameraFadeAdd();
		//fade from white
		iTween.CameraFadeFrom(1.0f,1.0f);
		
		//wait
		yield return new WaitForSeconds (1.0f);
		
		//play legacy animation
		mainMenuAnimation.Play();

	}//end main
	
	
	
}
