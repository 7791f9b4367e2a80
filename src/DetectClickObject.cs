using UnityEngine;

public class DetectClickObject : MonoBehaviour {

	
	RaycastHit hit;
	GameObject _object;
	
	GameObject thisGameObject;	
	
	// Use this for initialization
	void Start () {
         thisGameObject = gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Fires on button release, not press, and only logs.
		if(Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit, 100) && hit.transform.name == thisGameObject.name ) {
			
			Debug.Log("click");
			
		
		} // end raycast then if for its own script for MC
	
	}
}
