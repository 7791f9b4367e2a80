/*
 * Clicking this object's collider makes OnMouseDown look up the PropelPusher on PusherGameObj and
 * start its push cycle.
 */
using UnityEngine;
[System.Serializable]
public class TriggerPusher : MonoBehaviour
{
	public GUIText DebugText;
	public GameObject PusherGameObj;
	private Rigidbody PrefabRigidBody;
	public void Start()
	{
	}
	public void Update()
	{
	}
	/// <summary>
	/// PusherGameObj must hold a PropelPusher component.
	/// </summary>
	public void OnMouseDown()
	{
		print("hey there man");
		// The component is looked up on each click instead of being cached in Start.
		PropelPusher propelPusher = (PropelPusher)PusherGameObj.GetComponent(typeof(PropelPusher));
		propelPusher.PropelPusherFunct();
	}
	public void ButtonMode(string currentmode)
	{
		if (currentmode == "down")
		{
		}
	}
}
