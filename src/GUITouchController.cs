using System;
using UnityEngine;


/// <summary>
/// This script is completely optional, but does make using the iPhone GUI easier.
///
/// Since there is only one touch, the iPhone can use the mouse button functionality to detect clicking
/// on GUI buttons. However, if you want all of the callbacks that UnityGUI provides, this script will
/// let you get them. GUI elements that want to use the extra functionality must send the OnMouseEnter,
/// OnMouseExit, OnMouseDown, and OnMouseUp messages (like the legacy GUIText does). The
/// GUITouchController script automatically does this, using the iPhone device functionality, as if it were
/// a mouse.
///
/// If the detectOnMouseOver property is set to false (default), GUI behavior is to ignore onMouseOver
/// calls. This is because an iPhone doesn't have a cursor to hover with, so you touch the control or you don't
/// touch it. The script will never send the OnMouseExit message to an element until it receives an
/// OnMouseDown message first. This is more like an actual button, and not what an onRollover or similar
/// effect is made for. If you need a mouse over effect, set detectOnMouseOver to true (enabled). This pretends
/// that the finger is above touching a clickable control whenever it is on screen.
/// </summary>
public class GUITouchController : MonoBehaviour {
	/// If enabled, the script pretends that a touch is hovering over a GUIElement
	/// even when the touch isn't there.
	public bool detectOnMouseOver = false; 
	
	/// Tracks last Update() cycle, so it can tell whether touch was down then.
	private bool wasMouseDownInPrevFrame = false;
	
	/// Tracks last Update() cycle, so it can tell whether mouse was over an element
	/// in that previous cycle.
	private bool wasMouseOverInPrevFrame = false;
	
	/// We remember which onMouseDown element came along on the previous frame so that we can send OnMouseUp to it later.
	private GUIElement prevFrameElement = null;
	
	/// Finds the first matching GUIElement at a given mousePosition and the given camera.
	/// 
	///`camera`
// The camera that the GUI layer will be rendered from.
	///
	///`mousePosition`
//The mouse position that will be used to check for the GUIElement under it.	
	private GUIElement FindGUIElement(Camera camera, Vector3 mousePosition) {
		// If the mousePosition isn't within the camera's pixelRect, skip iterating through it.
		if (!camera.pixelRect.Contains(mousePosition))
			return null;
		
		
		// We need to look for all GUILayers attached to the camera, and then look at the GUIElements
		// in those very scripts.
		GUILayer guiLayer;
		
		// GetComponent returns null when the camera has no GUILayer, and the check below then ends
		// the search.
		guiLayer = (GUILayer) camera.GetComponent(typeof(GUILayer));
	
		// No GUI layers to search for.
		if (!guiLayer)
			return null;
		
		// Returns null when no GUIElement lies under the position.
		return guiLayer.HitTest(mousePosition);
	}
	
    void Start() {
    }
	
	void Update() {
		// Two modes: with hover detection the element under the pointer is checked every frame;
		// without it, only on the press frame.
		if (detectOnMouseOver) {
			// Detect if the mouse is over a GUIElement. If it is, don't do the regular in-game projection check.
        	GUIElement element = FindGUIElement(Camera.main, Input.mousePosition);
        	
			// A Unity object tests false when it is null or destroyed.
			if (element) {
				
				// Moving straight onto another element ends the hover on the previous one first.
				if (wasMouseOverInPrevFrame && element != prevFrameElement) {
					prevFrameElement.SendMessage("OnMouseExit", null, SendMessageOptions.DontRequireReceiver);
					wasMouseOverInPrevFrame = false;
				}
				
				// If the script didn't know about it, send the OnMouseOver message now, setting
				// the wasMouseOver flag for the next check.
				if (!wasMouseOverInPrevFrame) {
					wasMouseOverInPrevFrame = true;
					// DontRequireReceiver means elements with no OnMouseOver handler are passed
					// over without an error.
					element.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
				}
	            
				// Check to see if mouse is down over this element. If it is over the element, but wasn't the last
				// control clicked, the SendMessage within this block won't do anything.
	            if (Input.GetMouseButtonDown(0)) {
					// GetMouseButtonDown is true only on the press frame, and the flag stops a
					// second OnMouseDown before the release.
					if (!wasMouseDownInPrevFrame) {
						wasMouseDownInPrevFrame = true;
						element.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
					}	            	
	            } else if (wasMouseDownInPrevFrame && !Input.GetMouseButton(0)) {
					// We check second to see if this mouse is released; in which case send the
					// OnMouseUp method to the element under the mouse (and not just the last element the
					// mouse held down on).
					element.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
					wasMouseDownInPrevFrame = false;
	            }
				
				// Remember to send SendMessage calls to this element if the mouse goes down in the next frame, but isn't over an element.
				// We have to do this since we don't know the specific element to send a message to when the mouse button is verified as down
				// or released in subsequent frames.
				prevFrameElement = element;
			} else if (wasMouseOverInPrevFrame) {
				// Since the mouse isn't over an element, this might not be the first frame it isn't over since it was last
				// found over an element. If the mouse was found over an element last time, however, we have to send the
				// mouse exit method.
				prevFrameElement.SendMessage("OnMouseExit", null, SendMessageOptions.DontRequireReceiver);
				// wasMouseOverInPrevFrame only becomes true in the branch that also sets
				// prevFrameElement, so prevFrameElement is non-null here.
				wasMouseOverInPrevFrame = false;
			}
			// A release off every element goes to the element the pointer was last over.
			if (!element && wasMouseDownInPrevFrame && !Input.GetMouseButton(0)) {
				prevFrameElement.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
				wasMouseDownInPrevFrame = false;
			}
		} else {
			// If detectOnMouseOver is not on, Input.GetMouseButtonDown() is used instead.
			if (Input.GetMouseButtonDown(0)) {
				GUIElement element = FindGUIElement(Camera.main, Input.mousePosition);
				
				// A press that hits no element leaves prevFrameElement as it was.
				if (element && !wasMouseDownInPrevFrame) {
					wasMouseDownInPrevFrame = true;
					element.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
					
					// Remembered so that it can receive a mouse up later.
					prevFrameElement = element;
				}
			} else if (wasMouseDownInPrevFrame && !Input.GetMouseButton(0)) {
				// Send the OnMouseUp message to the last GUIElement remembered as "clicked".
				// This is because the common case of this script (without detectOnMouseOver) is to send an OnMouseUp message even if the button lifts
				// off the GUIElement itself.
				prevFrameElement.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);	
				// The flag only becomes true together with prevFrameElement being set, so the
				// OnMouseUp target above is non-null.
				wasMouseDownInPrevFrame = false;
			}
		}
	}
}
