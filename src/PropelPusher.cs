/*
 * Launches a kinematic body with a fixed velocity when PropelPusherFunct is called, lets it travel
 * for StopAfter seconds, holds it for timerToRetract seconds, then snaps it back to its start
 * position and makes it kinematic again. FixedUpdate runs this as a small state machine over
 * PusherActivated, PusherReachedEnd and PusherAtStart.
 */
using UnityEngine;
[System.Serializable]
public class PropelPusher : MonoBehaviour
{
	private Rigidbody ThisRigidBody;
	private bool PusherActivated;
	private bool PusherReachedEnd;
	public bool PusherAtStart = true;
	private TriggerPusher ScriptOnPusherButton;
	public GameObject GUIObject;
	public float timer;
	public float timerToRetract;
	public int ForceAmount;
	public float StopAfter;
	public bool PushVertically = true;
	public float TraverseForwardCount;
	private float TraverseBackCount;
	private Vector3 OrginialPosition;
	public float dist;
	public void Start()
	{
		ThisRigidBody = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
		ScriptOnPusherButton = (TriggerPusher)GUIObject.GetComponent(typeof(TriggerPusher));
		ThisRigidBody.isKinematic = true;
		OrginialPosition = gameObject.transform.position;
	}
	public void FixedUpdate()
	{
		if (PusherActivated)
		{
			if (!PusherReachedEnd)
			{
				TraverseForwardCount += Time.deltaTime;
			}
			// Once past StopAfter, the count stops growing but stays above it, so this branch
			// keeps running the retract timer each step; with StopAfter 0.5 and timerToRetract 1,
			// the body moves for about 0.5 s and then waits 1 s.
			if (TraverseForwardCount > StopAfter)
			{
				ThisRigidBody.rigidbody.velocity = transform.TransformDirection(new Vector3(0f, 0f, 0f));
				timer += Time.deltaTime;
				PusherReachedEnd = true;
				if (timer >= timerToRetract)
				{
					print("retract");
					// Time.time is at least 1 after the first second, which makes this Lerp land
					// on the original position, to within float rounding.
					transform.position = Vector3.Lerp(gameObject.transform.position, OrginialPosition, Time.time);
					timer = 0f;
					PusherActivated = false;
					PusherReachedEnd = false;
					// Clearing PusherAtStart lets the idle branch below detect the return home and
					// reset the counters and kinematic state on the next step.
					PusherAtStart = false;
				}
			}
		}
		else
		{
			if (!PusherAtStart)
			{
				TraverseBackCount += Time.deltaTime;
			}
			dist = Vector3.Distance(OrginialPosition, gameObject.transform.position);
			// Within a small tolerance counts as home, as the snap above may land one rounding step off.
			if (dist <= 0.001f && !PusherAtStart)
			{
				ThisRigidBody.rigidbody.velocity = transform.TransformDirection(new Vector3(0f, 0f, 0f));
				PusherAtStart = true;
				TraverseBackCount = 0f;
				TraverseForwardCount = 0f;
				ThisRigidBody.isKinematic = true;
			}
		}
	}
	/// <summary>
	/// ForceAmount becomes a velocity along the local up or right axis; kinematic mode is turned
	/// off first so that the velocity has an effect.
	/// </summary>
	public void PropelPusherFunct()
	{
		ThisRigidBody.isKinematic = false;
		if (PushVertically)
		{
			ThisRigidBody.rigidbody.velocity = transform.TransformDirection(new Vector3(0f, ForceAmount, 0f));
		}
		else
		{
			ThisRigidBody.rigidbody.velocity = transform.TransformDirection(new Vector3(ForceAmount, 0f, 0f));
		}
		PusherReachedEnd = false;
		PusherActivated = true;
	}
}
