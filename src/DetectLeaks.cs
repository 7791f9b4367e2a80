using UnityEngine;

/// <summary>
/// Start has no body, so adding this component changes nothing at runtime.
/// </summary>
public class DetectLeaks : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
}
