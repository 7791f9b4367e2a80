/*
 * At Awake, casts one ray from the mouse and draws a debug line to any hit.
 */
using UnityEngine;

public class example : MonoBehaviour {
	
	 public RaycastHit hit;
	 public Ray ray;
	
	
	public void Awake() {
		
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if (Physics.Raycast (ray, out hit, 100)) {
			Debug.DrawLine (ray.origin, hit.point);
			
			
			}
		
		
		}
	}
