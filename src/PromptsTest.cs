using UnityEngine;

public class PromptsTest : MonoBehaviour {
	
	RaycastHit hit;
	GameObject _object;
	
	
	
	GameObject thisGameObject;
	
	/// <summary>
	/// Replaced in Start with the component from the spawned prefab.
	/// </summary>
	public PackedSprite PromptSprite;
	//PromptGOfromPrefab
	GameObject PromptGOfromPrefab;
	
	//PauseBtnScripts prefab we load
	public GameObject PrefabObject; //the btn 
	
	public static bool pauseVisible;
	
	/*
	PackedSprite will be gettable but object wont - as its jsut got the one single atlas for the moment

    prefab. PrefabObject is the screen pause object..the next object instantiated because it doens;t need batching at the moment.
    */
	
	void Start () {
		
		//this gameObject ref
		thisGameObject = gameObject;
		
		
		//make the instance
		PromptGOfromPrefab = Instantiate(PrefabObject, new Vector3(0.3887961f, 5.046556f, -1.635858f), Quaternion.identity) as GameObject;
			//obtain atlas manager script
		PromptSprite = PromptGOfromPrefab.GetComponent(typeof(PackedSprite)) as PackedSprite;
		
		}
	
	// Update is called once per frame
	void Update () {
		
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		// Each click replays "error" and starts another MoveTo on the same object.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100) && hit.transform.name == thisGameObject.name ){
			
         
			print("intance");
			
			PromptSprite.PlayAnim("error");
			
			
			// Ping-pongs on y between 5.046556 and -1.046556, taking one second per leg, and never
			// ends.
			iTween.MoveTo(PromptGOfromPrefab, iTween.Hash("position", new Vector3(0.3887961f, -1.046556f, -1.635858f), "time", 1, "delay", 0, "looptype", "pingpong"));
			
			
		}//end click
		
	} //end update
	
}
