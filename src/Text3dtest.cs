using UnityEngine;

public class Text3dtest : MonoBehaviour {
 	public int count;

	
	// Update is called once per frame
	void Update () {
		TextMesh txt = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
		
		// Post-increment shows the value before adding one, so the first frame shows the Inspector
		// count.
		txt.text = "" + count++;
	}
}
