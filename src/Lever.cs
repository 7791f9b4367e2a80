/*
 * While the pointer is held down on this object, rotates myPrefab about its z axis each frame and
 * shows the pressed button texture; releasing stops the rotation and restores the up texture.
 */
using UnityEngine;
[System.Serializable]
public class Lever : MonoBehaviour
{
	public GameObject myPrefab;
	public Texture2D ButtonTexture_down;
	public Texture2D ButtonTexture_up;
	public float RotationSpeed;
	public bool ClockWise = true;
	private bool RotateFlag;
	public float currentRotation;
	private float RotateValue;
	public void Start()
	{
	}
	public void Update()
	{
		currentRotation = myPrefab.transform.eulerAngles.z;
		if (ClockWise)
		{
			// A negative z rotation turns clockwise; at RotationSpeed 90 and a 0.02 s frame this
			// is -1.8 degrees per frame.
			RotateValue = Time.deltaTime * RotationSpeed * -1f;
		}
		else
		{
			RotateValue = Time.deltaTime * RotationSpeed;
		}
		if (RotateFlag)
		{
			myPrefab.transform.Rotate(0f, 0f, RotateValue);
		}
	}
	public void OnMouseUp()
	{
		RotateFlag = false;
		ButtonMode("up");
	}
	public void OnMouseDown()
	{
		RotateFlag = true;
		ButtonMode("down");
	}
	public void ButtonMode(string currentmode)
	{
		if (currentmode == "down")
		{
			guiTexture.texture = ButtonTexture_down;
		}
		else
		{
			guiTexture.texture = ButtonTexture_up;
		}
	}
}
