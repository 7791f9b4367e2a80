/*
 * Enables one of two camera objects at startup, depending on whether DeviceType reports an iPhone,
 * and logs the screen size it read.
 */
using UnityEngine;
[System.Serializable]
public class CameraSwitch : MonoBehaviour
{
	public GameObject CameraiPhone;
	public GameObject CameraiPad;
	public int Height;
	public int Width;
	public void Start()
	{
		Height = Screen.height;
		Width = Screen.width;
		Debug.Log(" The Resultion is: Height =" + Height + " And width is:" + Width);
		if (DeviceType.IsDeviceTypeiPhone())
		{
			CameraUseIphone(true);
			Debug.Log("Using Phone Camera");
		}
		else
		{
			CameraUseIphone(false);
			Debug.Log("Using Tablet Camera");
		}
	}
	/// <summary>
	/// Keeps exactly one camera active: true enables the phone camera and disables the tablet one,
	/// and false does the reverse.
	/// </summary>
	public void CameraUseIphone(bool UseiPhoneCamera)
	{
		if (UseiPhoneCamera)
		{
			CameraiPhone.active = true;
			CameraiPad.active = false;
		}
		else
		{
			CameraiPhone.active = false;
			CameraiPad.active = true;
		}
	}
}
