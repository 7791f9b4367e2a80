using UnityEngine;

/// <summary>
/// Carries the score and tries through a level reset after a death; LevelManager takes them back
/// in Start.
/// </summary>
public class PersistScoreTrys {
	
	public static bool Persist;
	public static int Score;
	public static int Trys;
}
