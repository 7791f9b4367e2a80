/*
 * Spins the object about its local y axis at RotationSpeed degrees per second while
 * TurnStyleActivated is set.
 */
using UnityEngine;
[System.Serializable]
public class TurnStyle : MonoBehaviour
{
	public bool TurnStyleActivated = true;
	public float StartPos;
	public float TransformRot;
	public float RotationSpeed;
	public void Start()
	{
		StartPos = gameObject.transform.position.y;
	}
	public void FixedUpdate()
	{
		// This is the y component of the rotation quaternion, between -1 and 1, not an angle in
		// degrees.
		TransformRot = gameObject.transform.rotation.y;
		if (TurnStyleActivated)
		{
			transform.Rotate(0f, Time.deltaTime * RotationSpeed, 0f);
		}
	}
}
