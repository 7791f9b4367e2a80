/*
 * Tracks whether the slider sits at its start position. A left click whose raycast, within 100
 * units, hits an object named like either button flips that flag. Start records the start position
 * and depth and sets the flags. AnimateButton punches the scale and flashes the colour only while
 * no flash is running, with iTween callbacks clearing and restoring that guard.
 */
using UnityEngine;

public class SliderMultiPointTriggerOld : MonoBehaviour {
   
	private GameObject SliderGO;
	
	protected RaycastHit hit;
	
	public GameObject LeftButtonGO;
	public GameObject RightButtonGO;
	
	
	
	public Vector3[] PointsLeft;
	public Vector3[] PointsRight;
	
		private float ConstantZPos;
		public bool ReturnToOrigin;
		
		protected bool SliderAtOriginalPosition;
		protected Vector3 OriginalPostion;
		
		protected  bool ColourChange;
		
		public float MoveTime;
		public float ReturnMoveTime;
   
	// Use this for initialization
   void Start () {

		SliderGO = this.gameObject;
		
		ColourChange = true;
		
		SliderAtOriginalPosition = true;
		
	 	OriginalPostion = SliderGO.transform.position;
		
		ConstantZPos = SliderGO.transform.position.z;
				
		// A return time under one second falls back to MoveTime, so 0.5 becomes MoveTime.
		if(ReturnMoveTime < 1.0f){
		ReturnMoveTime = MoveTime;
		}

    }//START
   

   void Update () {
	 
	
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
				
	//single mouse down action
		if(Input.GetMouseButtonDown(0))
		
		{
		
			if (Physics.Raycast(ray, out hit, 100))
			{
				    //create a raycast from the mouse pointer to x world coords
				
					if(hit.transform.name == LeftButtonGO.name){
					
					if(SliderAtOriginalPosition){
						
					SliderAtOriginalPosition = false;
					}else{
						
					SliderAtOriginalPosition = true;
					}
					
				}else if(hit.transform.name == RightButtonGO.name){
				
					if(SliderAtOriginalPosition){
						SliderAtOriginalPosition = false;
					}else{
						
						SliderAtOriginalPosition = true;
					}
					
				}//BTN CHECKER
		 	}//RAYCAST END
			
		}//SINGLE CLICK
		
		
	}//UPDATE
	
	void AnimateButton()
	{
		Vector3 punchAmount  = new Vector3(0,5,5);
		iTween.PunchScale(this.gameObject,iTween.Hash("amount",punchAmount, "time", 1.0f));
		
		// ColourChangeStart clears this when the flash begins, so a second call within the 0.5 s
		// flash only punches the scale.
		if(ColourChange == true)
		{
			iTween.ColorFrom(this.gameObject, iTween.Hash("r", 3.0f,"g", 3.0f,"time", 0.5f, "onstart","ColourChangeStart", "oncomplete","ColourChangeEnd", "easetype", "linear"));
		}
		
	}

		
		void ColourChangeStart()
		{
			ColourChange = false;
		}
		
		void ColourChangeEnd()
		{
			// Set again by the oncomplete callback, which lets the next AnimateButton flash.
			ColourChange = true;
		}

}
