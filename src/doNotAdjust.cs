using UnityEngine;

/// <summary>
/// Marker: adjustToMatchBackground leaves the position and scale of an object carrying it as they
/// are.
/// </summary>
public class doNotAdjust : MonoBehaviour {
}
