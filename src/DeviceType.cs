/*
 * Classifies the device as iPhone unless its model string exactly equals "iPad", logging the model
 * first.
 */
using System;

[Serializable]
public class DeviceType : UnityEngine.MonoBehaviour
{
	public static bool isDeviceiPhone = true;

	public static bool IsDeviceTypeiPhone()
	{
		UnityEngine.Debug.Log("Device type = " + UnityEngine.iPhoneSettings.model);
		return UnityEngine.iPhoneSettings.model != "iPad";
	}
}
