/*
 * Lazily created single shared instance holding one public boolean state that starts false;
 * GetState only reads it.
 */
using UnityEngine;

public class EControl
{
	private static EControl Instance;
	public bool state = false;
	private EControl ()
	{
	}

	public static EControl GetInstance ()
	{
			
		if (Instance == null)
				Instance = new EControl ();
		return Instance;
	}

	public bool GetState ()
	{
		return state;
	}

	public void Update ()
	{
	}
}
