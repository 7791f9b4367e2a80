/*
 * Swings a hinged arm with its joint motor: LaunchSwingArm drives it at SwingTargetVelocity with
 * SwingForceVelocity, and after StopAfter seconds FixedUpdate sets the motor to +1600 with force
 * 50 to pull it back.
 */
using UnityEngine;
[System.Serializable]
public class SwingArm : MonoBehaviour
{
	public Vector3 eulerAngleVelocity = new Vector3(0f, 0f, 100f);
	private Rigidbody ThisRigidBody;
	public bool PusherActivated;
	private bool PusherReachedEnd;
	public float SwingForceVelocity;
	public float SwingTargetVelocity;
	public Quaternion OrginialRotation;
	public float dist;
	public float StopAfter;
	public float TraverseForwardCount;
	public void Start()
	{
		ThisRigidBody = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
		ThisRigidBody.isKinematic = true;
		OrginialRotation = gameObject.transform.rotation;
		if (SwingForceVelocity < 1f)
		{
			SwingForceVelocity = 100f;
		}
		// The default target velocity is negative, so only a value under 1 either way is unset.
		if (Mathf.Abs(SwingTargetVelocity) < 1f)
		{
			SwingTargetVelocity = -1600f;
		}
	}
	public void FixedUpdate()
	{
		if (PusherActivated)
		{
			TraverseForwardCount += Time.deltaTime;
			if (TraverseForwardCount >= StopAfter)
			{
				transform.hingeJoint.useMotor = true;
				// JointMotor is a struct, so each change takes effect only once the copy is
				// assigned back to the joint.
				JointMotor motor = transform.hingeJoint.motor;
				motor.targetVelocity = 1600;
				transform.hingeJoint.motor = motor;
				motor = transform.hingeJoint.motor;
				motor.force = 50;
				transform.hingeJoint.motor = motor;
				PusherActivated = false;
				// Resetting the count lets a later LaunchSwingArm time a fresh swing.
				TraverseForwardCount = 0f;
			}
		}
	}
	public void LaunchSwingArm()
	{
		// The body must stop being kinematic for the motor to move it; nothing here makes it
		// kinematic again.
		ThisRigidBody.isKinematic = false;
		transform.hingeJoint.useMotor = true;
		JointMotor motor = transform.hingeJoint.motor;
		motor.targetVelocity = SwingTargetVelocity;
		transform.hingeJoint.motor = motor;
		motor = transform.hingeJoint.motor;
		motor.force = SwingForceVelocity;
		transform.hingeJoint.motor = motor;
		PusherActivated = true;
		PusherReachedEnd = false;
	}
}
