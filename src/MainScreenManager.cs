/*
 * Loads scene index 1 when the left mouse button is pressed over this object.
 */
using UnityEngine;

public class MainScreenManager : MonoBehaviour {
	
	RaycastHit hit;
	GameObject _object;
	
	GameObject thisGameObject;

	
	
	
	
    void Start () {
	
		//this gameObject ref
		thisGameObject = gameObject;
		
		
	}
	
	void Update () {
		
		
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Matches by name within 100 units, so any same-named object also triggers the load.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100) && hit.transform.name == thisGameObject.name ){
           
	        //LoadNextLevel
            Application.LoadLevel(1);
			
		
		
 
		} //end if click
		
		
		
	}
	
}
