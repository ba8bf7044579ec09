using UnityEngine;

/// <summary>
/// Marks the HUD camera; DriveScript looks it up on "Hud Camera".
/// </summary>
public class HudCameraScript : MonoBehaviour {
}
