/*
 * Moves the object along y by MovebyAmount over intime seconds when PropelPusherTween is called,
 * then MoveBack returns it to its recorded start in 0.1 s.
 */
using Boo.Lang;
using UnityEngine;
[System.Serializable]
public class TweenPusher : MonoBehaviour
{
	private Rigidbody ThisRigidBody;
	private TriggerPusherTween ScriptOnPusherButton;
	private Vector3 OrginialPosition;
	public float intime;
	public float MovebyAmount;
	public bool PostionPushed;
	public GameObject GUIObject;
	public bool PushVertically = true;
	public ParticleEmitter DustParticle;
	public void Start()
	{
		ThisRigidBody = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
		ScriptOnPusherButton = (TriggerPusherTween)GUIObject.GetComponent(typeof(TriggerPusherTween));
		ThisRigidBody.isKinematic = true;
		OrginialPosition = gameObject.transform.position;
	}
	public void PropelPusherTween()
	{
		// Stopping running tweens and snapping home first means a press in mid-move restarts from
		// the start instead of adding offsets.
		iTween.Stop(gameObject, true);
		transform.position = OrginialPosition;
		Hash hash = new Hash();
		hash.Add("y", MovebyAmount);
		hash.Add("time", intime);
		hash.Add("onComplete", "MoveBack");
		hash.Add("easetype", "linear");
		iTween.MoveBy(gameObject, hash);
	}
	public void MoveBack()
	{
		Hash hash = new Hash();
		hash.Add("position", OrginialPosition);
		hash.Add("time", 0.1f);
		hash.Add("easetype", "linear");
		iTween.MoveTo(gameObject, hash);
		print("over now");
	}
}
