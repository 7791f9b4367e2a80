/*
 * Moves the object back and forth, along x when MoverType is "Horizontal" and along y for any
 * other value, between its starting coordinate and StopPos at MoveSpeed units per second, in
 * physics steps.
 */
using UnityEngine;
[System.Serializable]
public class Mover : MonoBehaviour
{
	public bool MoverActivated = true;
	public string MoverType;
	public float TransformPos;
	public float MoveSpeed;
	private float StartPos;
	public float StopPos;
	/// <summary>
	/// Position on the moving axis; the transform is set from this value each step rather than read
	/// back.
	/// </summary>
	private float CurrentPosDelta;
	public bool ReverseFlag;
	public void Start()
	{
		if (MoverType == "Horizontal")
		{
			StartPos = gameObject.transform.position.x;
			CurrentPosDelta = gameObject.transform.position.x;
		}
		else
		{
			StartPos = gameObject.transform.position.y;
			CurrentPosDelta = gameObject.transform.position.y;
		}
	}
	public void FixedUpdate()
	{
		if (MoverType == "Horizontal")
		{
			TransformPos = gameObject.transform.position.x;
		}
		else
		{
			TransformPos = gameObject.transform.position.y;
		}
		if (!MoverActivated)
		{
			return;
		}
		// StopPos is an absolute coordinate, not an offset: with start 0, StopPos 5 and MoveSpeed
		// 2, the object rises for about 2.5 s, overshoots 5 by at most one step, then ReverseFlag
		// sends it back until it passes below 0.
		if (ReverseFlag)
		{
			if (CurrentPosDelta >= StartPos)
			{
				CurrentPosDelta -= Time.deltaTime * MoveSpeed;
				if (MoverType == "Horizontal")
				{
					transform.position = new Vector3(CurrentPosDelta, gameObject.transform.position.y, gameObject.transform.position.z);
				}
				else
				{
					transform.position = new Vector3(gameObject.transform.position.x, CurrentPosDelta, gameObject.transform.position.z);
				}
			}
			else
			{
				ReverseFlag = false;
			}
		}
		else if (CurrentPosDelta <= StopPos)
		{
			CurrentPosDelta += Time.deltaTime * MoveSpeed;
			if (MoverType == "Horizontal")
			{
				transform.position = new Vector3(CurrentPosDelta, gameObject.transform.position.y, gameObject.transform.position.z);
			}
			else
			{
				transform.position = new Vector3(gameObject.transform.position.x, CurrentPosDelta, gameObject.transform.position.z);
			}
		}
		else
		{
			ReverseFlag = true;
		}
	}
}
