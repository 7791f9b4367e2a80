/*
 * Clickable button for a SwingArm: a left click whose ray from the main camera hits an object
 * named like this one plays the swingarm sound, animates the button and calls LaunchSwingArm on
 * the SwingArm of SwingArmGameObj.
 */
using Boo.Lang;
using UnityEngine;
[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class TriggerSwingArm : MonoBehaviour
{
	private RaycastHit hit;
	private GameObject _object;
	private GameObject thisGameObject;
	private SwingArm ScriptOnSwingArm;
	public GameObject SwingArmGameObj;
	private Rigidbody PrefabRigidBody;
	private bool ColourChange;
	public void Start()
	{
		ColourChange = true;
		thisGameObject = gameObject;
		ScriptOnSwingArm = (SwingArm)SwingArmGameObj.GetComponent(typeof(SwingArm));
	}
	public void Update()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100f) && hit.transform.name == thisGameObject.name)
		{
			print("hey" + thisGameObject.name);
			PlaySoundClip("Sound/swingarm");
			AnimateButton();
			ScriptOnSwingArm.LaunchSwingArm();
		}
	}
	public void AnimateButton()
	{
		Hash hash = new Hash();
		hash.Add("amount", new Vector3(0f, 5f, 5f));
		hash.Add("time", 1f);
		iTween.PunchScale(thisGameObject, hash);
		// The tint is skipped while a previous one is running; ColourChangeStart and
		// ColourChangeEnd, named as iTween callbacks, toggle the flag.
		if (ColourChange)
		{
			Hash colourHash = new Hash();
			colourHash.Add("r", 3);
			colourHash.Add("g", 3);
			colourHash.Add("time", 0.5f);
			colourHash.Add("onstart", "ColourChangeStart");
			colourHash.Add("oncomplete", "ColourChangeEnd");
			colourHash.Add("easetype", "linear");
			iTween.ColorFrom(thisGameObject, colourHash);
		}
	}
	public void ColourChangeStart()
	{
		ColourChange = false;
	}
	public void ColourChangeEnd()
	{
		ColourChange = true;
	}
	/// <summary>
	/// Loads the clip from Resources by path on every press and plays it alongside any sound
	/// already on this AudioSource, only while the shared mute flag is off.
	/// </summary>
	public void PlaySoundClip(string clipName)
	{
		if (!SoundFxToggleBridge.BridgeSoundFXMuted)
		{
			AudioClip audioClip = Resources.Load(clipName) as AudioClip;
			audio.PlayOneShot(audioClip);
		}
	}
}
