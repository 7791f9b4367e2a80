using UnityEngine;

public class TutorialScreenTrigger : MonoBehaviour {
	public int TutorialScreenNumber;
	public GameObject TutorialScreenPrefab; 
	private GameObject TutorialScreenGO;
	
	private TutorialScreenController ScriptTutorialScreenGO;
	
	private Vector3 TutorialScreenPos;

	public float Xpos;
	public float Ypos;
	
/// <summary>
/// Adds an AudioSource at runtime so PlaySoundClip has a source to play through; minDistance 400
/// keeps the clip at full volume within 400 units.
/// </summary>
void Start () {
		this.gameObject.AddComponent(typeof(AudioSource));
		this.audio.minDistance = 400.0f;	
}

// Update is called once per frame
void Update () {
	
		
	}

void OnTriggerEnter(Collider theObject){
	if(theObject.gameObject.tag == "Player"){
		print ("Trigger with the "+theObject.gameObject.tag);
	PlaySoundClip("Sound/hit2");	
		
		
		// Only X and Y come from the inspector; every pop-up gets the same fixed Z of -0.849692.
		TutorialScreenPos = new Vector3(Xpos, Ypos, -0.849692f);
		
			
		TutorialScreenGO = Instantiate(TutorialScreenPrefab, TutorialScreenPos, Quaternion.identity)as GameObject;
		TutorialScreenGO.name = this.gameObject.name +"_TutBox";
		// Grows the pop-up from half size to the prefab's own scale over 0.3 s.
		iTween.ScaleFrom(TutorialScreenGO, iTween.Hash("x",0.5f, "y",0.5f, "time",0.3f, "easetype","easeOutCubic"));
				
		ScriptTutorialScreenGO = TutorialScreenGO.GetComponent<TutorialScreenController>();
		ScriptTutorialScreenGO.LoadCorrectTutorial(TutorialScreenNumber);
		
	}//TAGCHECK
}//COLLIDER
 
void OnTriggerExit(Collider theObject){
	if(theObject.gameObject.tag == "Player"){
		if(TutorialScreenGO != null)
		{//ACTIVE CHECK
			// Shrinks the pop-up to zero over 0.3 s, then iTween sends PopOffHelper to this
			// object with that pop-up, which it destroys.
			iTween.ScaleTo(TutorialScreenGO , iTween.Hash("x",0f, "y",0f,  "time",0.3f  ,"easetype","easeOutCubic", "oncomplete", "PopOffHelper","oncompletetarget", this.gameObject, "oncompleteparams", TutorialScreenGO));
		}//TAG
	}//COLLIDER
		
}//COLLIDER
	
void PopUpHelper(){
	
}

void PopOffHelper(GameObject PopUpGO){
	Destroy(PopUpGO);
}

void OnDrawGizmos() {
    // Draw a red wire sphere at the transform's position
    Gizmos.color = Color.red;
    Gizmos.DrawWireSphere (transform.position, 0.5f);
}
	
	
	
	public void PlaySoundClip(string clipName){
		// The path is relative to a Resources folder and has no file extension.
		AudioClip clipToPlay = Resources.Load(clipName) as AudioClip;
		audio.PlayOneShot(clipToPlay);
		
	}
}
