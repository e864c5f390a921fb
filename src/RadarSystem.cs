using UnityEngine;

/// <summary>
/// The radar display that the fighter and each car switch on and off; only its enabled state is
/// used.
/// </summary>
public class RadarSystem : MonoBehaviour {
}
