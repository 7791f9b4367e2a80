using UnityEngine;

/// <summary>
/// Lets OnGUI run in the editor too, so the inset follows changes while editing.
/// </summary>
[ExecuteInEditMode]
public class AdjustGUIOnScreenScript : MonoBehaviour {
	public float texWidth; //Width of the Gui
	public float texHeight; //Height of the Gui
    private float _scaleRelationX; //Needed to recalculate
    private float _scaleRelationY; //Needed to recalculate
    public float nativeScreenHeight = 450.0f; //The screen height you as a developer wanted it to be displayed ["design height"]
    public float nativeScreenWidth = 800.0f; //The screen width you as a developer wanted it to be displayed ["design width"]
     
    public void Start () 
    {
        guiTexture.texture.wrapMode = TextureWrapMode.Clamp; //Make sure its not going to be used with repeat
        if(texHeight == 0 || texWidth == 0)
            print ("Warning: texture width and height should be greater than 0");
    }
         
    /// <summary>
    /// Example: at 1600x900 with the 800x450 design size both ratios are 2, so a 100x50 texture
    /// gets an inset of (-100, -50, 200, 100), centred on the object.
    /// </summary>
    public void OnGUI () {
        //Calculate the value of how many times the screen is bigger than the design screen height ["design height" -> "current height"] (Same for Width)
        _scaleRelationX = Screen.width / nativeScreenWidth;
        // Screen.height is an int, but dividing by a float keeps the fractional ratio.
        _scaleRelationY = Screen.height / nativeScreenHeight;
        
        //Reposition the gui for the amount the gui with is bigger than we wanted (div/2) [+-]
       
        
        
        
        guiTexture.pixelInset = new Rect(-texWidth*_scaleRelationX/2,-texHeight*_scaleRelationY/2,texWidth*_scaleRelationX,texHeight*_scaleRelationY);
        //Reposition and also resize the display by the amount we want
    }
	
	
}
