/*
 * Each physics step pushes the body up with a force of 8 times its mass, which gives an upward
 * acceleration of 8 whatever the mass.
 */
using UnityEngine;
[System.Serializable]
public class GravityAffect : MonoBehaviour
{
	public void FixedUpdate()
	{
		Vector3 upwardForce = new Vector3(0f, 8f, 0f);
		rigidbody.AddForce(upwardForce * rigidbody.mass);
	}
}
