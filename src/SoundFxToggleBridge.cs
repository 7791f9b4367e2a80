/*
 * Holds one static sound-effects mute flag, false by default, readable without any instance.
 */
using System;

[Serializable]
public class SoundFxToggleBridge : UnityEngine.MonoBehaviour
{
	public static bool BridgeSoundFXMuted;
}
