using UnityEngine;

/// <summary>
/// The switch that draws the particles of this object's particle system in: sceneCtl_combat turns
/// it off while a burst scatters and on again to pull the particles back. It has no settings.
/// </summary>
public class ParticleAttraction : MonoBehaviour {
}
