using UnityEngine;

public class SliderMultiTrigger : MonoBehaviour {
	
 protected GameObject SliderMultiBtnGO;//accesses the gameobject slider one btn
	protected RaycastHit hit;
	public BtnDirection SelectedDirection;
	
	/// <summary>
	/// Each instance is set to one direction in the inspector.
	/// </summary>
	public enum BtnDirection{
		LeftBtn,
		RightBtn
	}
	// Use this for initialization
	void Start () {
		
		SliderMultiBtnGO = this.gameObject;
		
	}//END START
	
	// Update is called once per frame
	void Update () {
	
	Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);	
	
	//FIRST TOUCH
	if(Input.GetMouseButtonDown(0))
		{
			if (Physics.Raycast(ray, out hit, 100))
			{
			//create a raycast from the mouse pointer to x world coords
				
				print ("Hit name:"+hit.transform.name);
					// Matching is by name, so a click on any object sharing this object's name
					// also triggers this instance.
					if(hit.transform.name == SliderMultiBtnGO.name){
					
						if(SelectedDirection == BtnDirection.LeftBtn)
						{
							print ("Left btn click");
						}else if(SelectedDirection == BtnDirection.RightBtn){
							
							print ("Right btn click");
						}//IF ELSE LEFT, RIGHT
						
					}//IF MULTI-BTN == THIS
					
					
			 }//RAYCAST END
				
		}//GETMOUSE BUTTON
		
		
	}//END UPDATE
}//END CLASS
