using UnityEngine;

/// <summary>
/// Holds the shared life bar flag that bar and bar2 reset when they start.
/// </summary>
public class CharterScript : MonoBehaviour {
	public static bool lifeBarChecker = false;
}
