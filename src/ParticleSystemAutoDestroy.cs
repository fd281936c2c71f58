using UnityEngine;

/// <summary>
/// Destroys its object once its particle system has played out: the system's duration plus the
/// lifetime of the last particles it emitted.
/// </summary>
public class ParticleSystemAutoDestroy : MonoBehaviour {

	void Start () {
		ParticleSystem ps = transform.GetComponent<ParticleSystem>();
		Destroy(transform.gameObject, ps.duration + ps.startLifetime);
	}
}
