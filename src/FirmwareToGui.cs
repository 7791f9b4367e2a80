/*
 * Fills the assigned GUIText once at start with the looked-up firmware string.
 */
using UnityEngine;

public class FirmwareToGui : MonoBehaviour {
  	public GUIText Firmwaretext;
	void Update ()
	{
	}

	void Start ()
	{
		Firmwaretext.text = "Firmware : " + GetiPhoneVersion.StartFirmwareLookup ();
	}
}
