using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Brake zones container.
/// </summary>
[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/Brake Zones Container")]
public class RCC_AIBrakeZonesContainer : MonoBehaviour {

    public List<Transform> brakeZones = new List<Transform>();  //  Containing all brake zones.

    /// <summary>
    /// Draws gizmos for brake zones.
    /// </summary>
    private void OnDrawGizmos() {

        //  Debug for each brake zone.
        for (int i = 0; i < brakeZones.Count; i++) {

            // Draws in the zone's local space so the cube follows its position, rotation and
            // scale.
            Gizmos.matrix = brakeZones[i].transform.localToWorldMatrix;
            Gizmos.color = new Color(1f, 0f, 0f, .25f);
            // Every listed zone needs a BoxCollider, or reading its size throws.
            Vector3 size = brakeZones[i].GetComponent<BoxCollider>().size;
            Gizmos.DrawCube(Vector3.zero, size);

        }

    }

}
