using UnityEngine;
using System.Collections;

//the pause game btn script triggers the pause item to drag the pause menu in and out
//oh as well as turning the Time.timeScale to 0 ( pausing the game )
public class PauseGameBtnScript : MonoBehaviour {

	RaycastHit hit;
	GameObject _object;
	
	GameObject thisGameObject;
	
	//PauseBtnScripts prefab we load
	public GameObject PrefabObject; //the btn 
	
	/// <summary>
	/// Static, so it is shared by every instance and reset by each Start.
	/// </summary>
	public static bool pauseVisible;
	
	//pause btn script to call
	private GameObject ObjectToDragIn;
	public bool Instanmake = false;
	private BoxCollider PauseBtnCollider;
	private bool isIphoneCurrentDevice;
	
	
	/// <summary>
	/// Adds the AudioSource that PlaySoundClip plays through; minDistance 400 keeps one-shots at
	/// full volume near the camera.
	/// </summary>
	void Start () {
		//audio component
		gameObject.AddComponent(typeof(AudioSource));
		audio.minDistance = 400;
		
		//flipoff pausevisible bool
		pauseVisible = false;
		Instanmake = false;
		
		//this gameobject ref
		thisGameObject = gameObject;
		
		PauseBtnCollider = thisGameObject.GetComponent(typeof(BoxCollider)) as BoxCollider;
		
		isIphoneCurrentDevice = DeviceType.IsDeviceTypeiPhone();
		// On any device but iPhone, the collider is narrowed and the button is raised to y = 2.26.
		if(!isIphoneCurrentDevice){
			//custom small collider
			PauseBtnCollider.size = new Vector3(0.0f, 0.3075737f, 0.28f);
			PauseBtnCollider.center = new Vector3(0.0f, 0.0f, 0.002426403f);
			//but above the BG on iPADS - cvasting to correct deviec
			Vector3 raisedPosition = thisGameObject.transform.position;
			raisedPosition.y = 2.26f;
			thisGameObject.transform.position = raisedPosition;
			
		}
		
	}
	//if the application pause occurs make the pause menu slide in
	void OnApplicationPause()
	{
        //open up the pausemenu - but only one pause menu can be added 
		if(PauseBridge.TriggerPause && ObjectToDragIn == null)
           	StartCoroutine(PauseProcedure());
	}
	
	// Update is called once per frame
	void Update () {

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The click counts when the ray within 100 units hits any object with this object's name.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100) && hit.transform.name == gameObject.name ){
			// A new pause menu starts only while no menu instance exists.
			if(ObjectToDragIn == null){
				
				PlaySoundClip("Sound/menupress");
				AnimateButton();
				//create and pause..
				StartCoroutine(PauseProcedure());
				
			}
		}
	} //end Update()
	
	public IEnumerator PauseProcedure() {
		// The 0.3 s delay runs in scaled time, so it does not end while timeScale is 0.
		yield return new WaitForSeconds(0.3f);
		// A second tap or device pause during the delay finds the first menu already made.
		if(ObjectToDragIn != null)
			yield break;
		// The menu spawns above the view; the spring rotation ignores timescale and calls
		// PauseItNow by name when it ends.
		ObjectToDragIn = Instantiate(PrefabObject, new Vector3(0.004032508f, 5.8f, -2.5f), Quaternion.identity) as GameObject;
		//animate in pause menu
		
		iTween.RotateFrom(ObjectToDragIn, iTween.Hash("rotation", new Vector3(0,0,90),"time", 0.5f, "oncompletetarget", gameObject ,"onComplete", "PauseItNow", "easetype", "spring", "ignoretimescale", true)); //spring
	} //end pause procedure
	
	/// <summary>
	/// Called from iTween by its string name, so renaming it breaks the pause.
	/// </summary>
	public void PauseItNow() {
		print("PPPUUASE");
		Time.timeScale = 0;
	}
	
	public void AnimateButton() {
		iTween.ColorFrom(thisGameObject, iTween.Hash("r",15,"g", 3, "time", 0.3f, "easetype", "easeOutCubic", "ignoretimescale", true));
		iTween.ShakeScale(thisGameObject, iTween.Hash("amount", new Vector3(0.4f,0.4f,0), "time", 1.0f, "ignoretimescale", true));
	}
	
	//process to call bg image into pos
	public void CallitIn() {
		// Each call adds up to two 0.003 steps to x and y while x < 0.7323822; from x = 0.72,
		// three calls end at 0.735.
		for (var i =0; i<2; i++) {
			//move back until its in middle..
			if(ObjectToDragIn.transform.position.x < 0.7323822f){
				Vector3 pos = ObjectToDragIn.transform.position;
				pos.y = ObjectToDragIn.transform.position.y + 0.003f;
				ObjectToDragIn.transform.position = pos;
				pos = ObjectToDragIn.transform.position;
				pos.x = ObjectToDragIn.transform.position.x + 0.003f;
				ObjectToDragIn.transform.position = pos;


			}
		}
	}
	
	
	/// <summary>
	/// Skipped while sound effects are muted; the clip is loaded from Resources on every call.
	/// </summary>
	public void PlaySoundClip(string clipName) {
		if(SoundFxToggleBridge.BridgeSoundFXMuted != true) {
			AudioClip MC = Resources.Load(clipName) as AudioClip;
			audio.PlayOneShot(MC);
		}
	}


}
