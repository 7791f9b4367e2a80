/*
 * Rotates the rigidbody through MoveRotation by eulerAngleVelocity degrees per second in local
 * space; the default turns 2 degrees about y per 0.02 s step.
 */
using UnityEngine;
[System.Serializable]
public class TurnStyleCombinedMesh : MonoBehaviour
{
	public Vector3 eulerAngleVelocity = new Vector3(0f, 100f, 0f);
	private Quaternion deltaRotation;
	public void FixedUpdate()
	{
		deltaRotation = Quaternion.Euler(eulerAngleVelocity * Time.deltaTime);
		rigidbody.MoveRotation(rigidbody.rotation * deltaRotation);
	}
}
