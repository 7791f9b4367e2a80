/*
 * When an object named exactly "bomb" hits this one, both are destroyed; any other collision is
 * ignored.
 */
using UnityEngine;
[System.Serializable]
public class TargetGoal : MonoBehaviour
{
	public void Update()
	{
	}
	public void OnCollisionEnter(Collision theObject)
	{
		if (theObject.gameObject.name == "bomb")
		{
			GameObject bomb = theObject.gameObject;
			Object.Destroy(bomb);
			Object.Destroy(gameObject);
		}
	}
}
