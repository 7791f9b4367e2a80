using UnityEngine;

/// <summary>
/// Turns mouse input into SendMessage calls on the GUIElement under the pointer, using
/// Camera.main's GUILayer.
/// </summary>
public class GUITouchControllerJS : MonoBehaviour{
    //this script can convert Mouse inputs to GUI Mouse Events
    //The Script does not create any Touch Events
    public bool detectOnMouseOver = false;
    
    public bool wasMouseDownInPrevFrame = false;
    public bool wasMouseOverInPrevFrame = false;
    
    GUIElement prevFrameElement;
    
    
//returns the topmost GUIELement that the touch overlaps to
  public virtual GUIElement FindGUIElement(Camera camera,Vector3 mousePosition) {
           // Returns null for points outside the camera's pixel rect or when the camera has no
           // GUILayer.
           if (!camera.pixelRect.Contains(mousePosition))
              return null;
            GUILayer guiLayer = camera.GetComponent(typeof(GUILayer)) as GUILayer; 
            return guiLayer ? guiLayer.HitTest(mousePosition) : null;
       }
    
	public virtual  void Update() {
      if (detectOnMouseOver) {
          GUIElement guiElement = FindGUIElement(Camera.main , Input.mousePosition);
           if (guiElement) {
               
               // Moving straight onto another element ends the hover on the previous one first.
               if (wasMouseOverInPrevFrame && guiElement != prevFrameElement) {
                  prevFrameElement.SendMessage("OnMouseExit",null,SendMessageOptions.DontRequireReceiver);
                  wasMouseOverInPrevFrame = false;
               }
               
               // OnMouseOver is sent once on entry, not every frame.
               if (! wasMouseOverInPrevFrame) {
                  wasMouseOverInPrevFrame = true;
                  guiElement.SendMessage("OnMouseOver",null,SendMessageOptions.DontRequireReceiver);
               }
               
               //other events must be called manualy
               
               if (Input.GetMouseButtonDown(0)) {
                  // OnMouseDown is sent once until the button is released.
                  if (! wasMouseDownInPrevFrame) {
                     wasMouseDownInPrevFrame = true;
                     guiElement.SendMessage("OnMouseDown",null,SendMessageOptions.DontRequireReceiver); 
                  }
               }
               else if (wasMouseDownInPrevFrame && !Input.GetMouseButton(0)) {
                   // OnMouseUp goes to the element under the pointer at release.
                   guiElement.SendMessage("OnMouseUp",null,SendMessageOptions.DontRequireReceiver);
                   wasMouseDownInPrevFrame = false;
               } 
             
               
               prevFrameElement = guiElement;
         }
         else {
             
               if (wasMouseOverInPrevFrame) {
                   // OnMouseExit goes to the last hovered element, because guiElement is null
                   // here.
                   prevFrameElement.SendMessage("OnMouseExit",null,SendMessageOptions.DontRequireReceiver);  
                  wasMouseOverInPrevFrame = false;
               }
               // A release off every element goes to the element the pointer was last over.
               if (wasMouseDownInPrevFrame && !Input.GetMouseButton(0)) {
                   prevFrameElement.SendMessage("OnMouseUp",null,SendMessageOptions.DontRequireReceiver);
                   wasMouseDownInPrevFrame = false;
               }
         }
      }
      else {
            // Without hover detection, only Down and Up are sent.
            if (Input.GetMouseButtonDown(0)) {
               
                   var  hitElement = FindGUIElement(Camera.main , Input.mousePosition);
                   if (hitElement && !wasMouseDownInPrevFrame) {
                       hitElement.SendMessage("OnMouseDown",null,SendMessageOptions.DontRequireReceiver);
                       wasMouseDownInPrevFrame = true;
                       prevFrameElement = hitElement;
                    }
                    
            }
            else if (wasMouseDownInPrevFrame && !Input.GetMouseButton(0)) {
                // Up goes to the pressed element even if the pointer has moved off it.
                prevFrameElement.SendMessage("OnMouseUp",null,SendMessageOptions.DontRequireReceiver);
                wasMouseDownInPrevFrame = false;
            }
      }
   }
	
}
