/*
 * When a Player-tagged object collides, plays the springFront animation and a sound unless sound
 * effects are muted; contacts while the animation is running are ignored.
 */
using UnityEngine;
[System.Serializable]
public class SpringDetect : MonoBehaviour
{
	public Animation AnimateSpring;
	public AudioClip PushSound;
	public void Update()
	{
	}
	public void OnCollisionEnter(Collision theObject)
	{
		if (theObject.gameObject.tag == "Player" && !AnimateSpring.isPlaying)
		{
			AnimateSpring.Play("springFront");
			if (!SoundFxToggleBridge.BridgeSoundFXMuted)
			{
				audio.PlayOneShot(PushSound);
			}
		}
	}
}
