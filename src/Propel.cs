using UnityEngine;

public class Propel : MonoBehaviour {
	
	public GameObject myPrefab;
	
		public float intime;
	
	public float MovebyZ;
	public float MovebyY;
	
	public bool PostionPushed;
	
	// Use this for initialization

	void Start () {
		
		// Moves to x = 3 over 4 s after a 1 s delay, then ping-pongs forever; iTween sends
		// myUpdateFunction to this object on every update.
		iTween.MoveTo (gameObject, iTween.Hash("x", 3, "time", 4, "delay", 1, "onupdate", "myUpdateFunction",  "looptype", iTween.LoopType.pingPong));
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
