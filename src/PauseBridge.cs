/*
 * Holds one static pause flag, true by default, readable without any instance.
 */
using System;

[Serializable]
public class PauseBridge : UnityEngine.MonoBehaviour
{
	public static bool TriggerPause = true;
}
