using UnityEngine;

/// <summary>
/// Moves this object by (Xpos, Ypos) with iTween when a left click's raycast hits one of the two
/// slider buttons, and back to where it started on the next such click.
/// </summary>
public class SliderMultiMoveBy : MonoBehaviour {

private GameObject SliderGO;
	
	
	
	protected Vector3 MoveSliderTo;

	
	protected RaycastHit hit;
	

	public GameObject LeftButtonGO;
	public GameObject RightButtonGO;
	
	public float Xpos;
	public float Ypos;
	private float ConstantZPos;
	
	public bool ReturnToOrigin;
	
	protected bool SliderAtOriginalPosition;
	protected Vector3 OriginalPostion;
	
	
	
	protected  bool ColourChange;
	
	public float MoveTime;
	public float ReturnMoveTime;
  
   void Start () {
		
	 SliderGO = this.gameObject;
	
		
		ColourChange = true;
		
		SliderAtOriginalPosition = true;
		
	 	OriginalPostion = SliderGO.transform.position;
		
		ConstantZPos = SliderGO.transform.position.z;
		
		MoveSliderTo = new Vector3(Xpos, Ypos, 0.0f );
		
		// Any ReturnMoveTime under 1.0, including 0 left in the inspector, is replaced by
		// MoveTime.
		if(ReturnMoveTime < 1.0f){
		ReturnMoveTime = MoveTime;
		}

    }//START
   
   // Update is called once per frame
   void Update () {
	 
	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
				
	//single mouse down action
		if(Input.GetMouseButtonDown(0))
		
		{
		
			// The ray only reaches 100 units from the camera.
			if (Physics.Raycast(ray, out hit, 100))
			{
				//create a raycast from the mouse pointer to x world coords
				print ("Hit name Right Btn |"+hit.transform.name);
					if(hit.transform.name == LeftButtonGO.name){
				
					//MoveLargeSliderBtns in pos x animation on click
					if(SliderAtOriginalPosition){
						// From its original position the slider moves by the offset; from anywhere
						// else it returns to the original position.
						iTween.MoveBy(SliderGO, iTween.Hash("x",Xpos, "y",Ypos, "time", MoveTime));
					SliderAtOriginalPosition = false;
					}else{
						iTween.MoveTo(SliderGO, iTween.Hash("position",OriginalPostion, "time", ReturnMoveTime));
					SliderAtOriginalPosition = true;
					}
			
				}else if(hit.transform.name == RightButtonGO.name){
				
					if(SliderAtOriginalPosition){
						// The right button negates only X; Y moves by +Ypos as for the left
						// button.
						iTween.MoveBy(SliderGO, iTween.Hash("x",-Xpos, "y",Ypos, "time", MoveTime));
						SliderAtOriginalPosition = false;
					}else{
						iTween.MoveTo(SliderGO, iTween.Hash("position",OriginalPostion, "time",ReturnMoveTime));
						SliderAtOriginalPosition = true;
					}
					
				}//BTN CHECKER
		 	}//RAYCAST END
			
		}//SINGLE CLICK
		
		
	}//UPDATE
	
	/// <summary>
	/// ColourChangeStart clears ColourChange when the colour tween starts and ColourChangeEnd sets
	/// it again, so a second call during the tween gives only the punch.
	/// </summary>
	void AnimateButton()
	{
		Vector3 punchAmount  = new Vector3(0,5,5);
		iTween.PunchScale(this.gameObject,iTween.Hash("amount",punchAmount, "time", 1.0f));
		
		if(ColourChange == true)
		{
			// Starts with red and green at 3.0 and fades linearly to the current colour over 0.5
			// s.
			iTween.ColorFrom(this.gameObject, iTween.Hash("r", 3.0f,"g", 3.0f,"time", 0.5f, "onstart","ColourChangeStart", "oncomplete","ColourChangeEnd", "easetype", "linear"));
		}
		
	}//ANIMATE
		
		
		void ColourChangeStart()
		{
			ColourChange = false;
		}//COLOUR CHANGE START
		
		void ColourChangeEnd()
		{
			ColourChange = true;
			//the function called by the slider change color so that the button is prepared for another action
		}//COLOUR CHANGE END
   
}//CLASS
