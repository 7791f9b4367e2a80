/*
 * Applies one torque of 200 about the world z axis at start, and none after that.
 */
using UnityEngine;
[System.Serializable]
public class TurnStyleTorque : MonoBehaviour
{
	public void Start()
	{
		rigidbody.AddTorque(0f, 0f, 200f);
	}
	public void Update()
	{
	}
}
