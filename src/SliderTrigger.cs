/*
 * Moves a separate slider object when that slider is clicked. A ray hit on an object with the
 * slider's name punches and tints this object. It then tweens the slider to (Xpos, Ypos) at the
 * slider's own z. With ReturnToOrigin set, clicks alternate between that target and the recorded
 * start position; otherwise each click sends the slider to the target again.
 */
using UnityEngine;

public class SliderTrigger : MonoBehaviour {

	public GameObject SliderGO;
	protected Vector3 MoveSliderTo;
	public float Xpos;
	public float Ypos;
	protected RaycastHit hit;
	public bool ReturnToOrigin;
	
	protected bool SliderAtOriginalPosition;
	protected Vector3 OriginalPostion;
	protected bool ColourChange;
	public float MoveTime;
	public float ReturnMoveTime;
	
	
	void Start () {
	
		ColourChange = true;
		SliderAtOriginalPosition = true;
		OriginalPostion = SliderGO.transform.position;
		// Keeps the slider's z, so the move stays in its plane.
		MoveSliderTo = new Vector3(Xpos,Ypos,SliderGO.transform.position.z);
		
		// A ReturnMoveTime under 1 second falls back to MoveTime, e.g. 0.5 becomes MoveTime.
		if(ReturnMoveTime < 1){
			ReturnMoveTime = MoveTime;
		}
		
		
	}
	
	void Update () {
	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
			
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				if(hit.transform.name == SliderGO.name)
				{
					AnimateButton();
					
					if(ReturnToOrigin){
						if(SliderAtOriginalPosition){
							iTween.MoveTo(SliderGO, iTween.Hash("position", MoveSliderTo,
																"time", MoveTime));
							// The flag flips when the tween starts, not when it ends, so a click
							// during the move heads back toward the other position.
							SliderAtOriginalPosition = false;
							PlaySoundClip("Sound/slider");
							
						}
						else{
							iTween.MoveTo(SliderGO, iTween.Hash("position", OriginalPostion,
																"time", ReturnMoveTime));
							SliderAtOriginalPosition = true;
							PlaySoundClip("Sound/slider");
						}
					}
					else{
						iTween.MoveTo(SliderGO, iTween.Hash("position", MoveSliderTo,
																"time", MoveTime));
						PlaySoundClip("Sound/slider");
					}
				}
			}
		}
	}
	
	private void AnimateButton(){
	
		//scale up
		Vector3 ScaleAmount = new Vector3(0,5,5);
		// Punches y and z scale by 5 and lets them spring back over 1 s.
		iTween.PunchScale(gameObject,iTween.Hash("amount",(ScaleAmount),
													 "time",1f)); 
		
		//colour
		if(ColourChange){
			iTween.ColorFrom(gameObject, iTween.Hash("r", 3f,
													"g", 3f,
													"time", 0.5f,
													"onstart", "ColourChangeStart",
													"oncomplete", "ColourChangeEnd",
													"easetype", "linear"));
		}
	}
	
	private void ColourChangeStart(){
		ColourChange = false;
	}
	
	private void ColourChangeEnd(){
		ColourChange = true;
	}
	
	
	public void PlaySoundClip(string clipName)
	{	
		// The clip plays only when RootGameManager.SoundFXMuted is false.
		if(!RootGameManager.SoundFXMuted){
		     AudioClip HelpSound= Resources.Load(clipName) as AudioClip;
		     audio.PlayOneShot(HelpSound);
		}
		
	}
}
