/*
 * Turns this object's rigidbody about z while the mouse is held on one of two buttons. Each
 * physics step with the button down casts a ray from the mouse. A hit on the left button applies a
 * positive angle, a hit on the right button a negative angle, at RotationSpeed degrees per second.
 */
using UnityEngine;


public class MultiDirectionLeverRB : MonoBehaviour {
	
	protected GameObject LevarMultiGO;
	public GameObject LeftLeverBtn;
	public GameObject RightLeverBtn;
	public float RotationSpeed;
	protected float RotateValue;
	protected RaycastHit hit;
	protected Ray ray;
	
	private bool ButtonHeldDown;
	private bool ClockWise;
	
	// Use this for initialization
	void Start () {
		ButtonHeldDown = false;
		ClockWise =false;
		
		LevarMultiGO = gameObject;
	}
	
	
	void FixedUpdate () {
		if(Input.GetMouseButton(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				if(hit.transform.name == LeftLeverBtn.name)
				{
					print("left btn held down");
					ClockWise = false;
					ButtonHeldDown = true;
				}
				else if(hit.transform.name == RightLeverBtn.name)
				{
					print("right btn held down");
					ClockWise = true;
					ButtonHeldDown = true;
				}
				else
				{
					// Any other hit stops rotation. A miss skips the whole block, so nothing turns
					// either way.
					ButtonHeldDown = false;			
				}
				
				if(ButtonHeldDown)
				{
					if (ClockWise)
					{
						// In FixedUpdate, deltaTime is the fixed step, e.g. 0.02 s × 90 = 1.8
						// degrees per step in the negative direction.
						RotateValue = Time.deltaTime * RotationSpeed * -1.0f;
					}
					else
					{
						RotateValue = Time.deltaTime * RotationSpeed;
					}
					
					Quaternion deltaRotation = Quaternion.Euler(0, 0, RotateValue);
					// The delta is composed onto the current rotation, and MoveRotation moves it
					// through physics.
					LevarMultiGO.rigidbody.MoveRotation(LevarMultiGO.rigidbody.rotation * deltaRotation);
				}
			}
		}
	}
}
