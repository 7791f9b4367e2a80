using UnityEngine;

/// <summary>
/// Both this class and its Update are empty, so it does nothing each frame.
/// </summary>
public class TestDetect : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}

}
