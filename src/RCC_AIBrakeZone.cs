using UnityEngine;

/// <summary>
/// Brake zones containing target speed. AI vehicle will try to reach this speed in this zone.
/// </summary>

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/Brake Zone")]
public class RCC_AIBrakeZone : MonoBehaviour {

    /// <summary>
    /// Per-zone value; the default 50 applies until changed in the inspector.
    /// </summary>
    public float targetSpeed = 50f;

}
