/*
 * Plays the chosen UI sound on particle collisions, once per callback, until the play count
 * reaches the system's current particle count; the count never resets.
 */
using UnityEngine;

public class particle_sound : MonoBehaviour
{
    public audio_manager.SoundList sound;
    private int _numberOfParticles = 0;
    private bool alreadyCollision = false;

    
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnParticleCollision(GameObject other)
    {
        if (particleSystem.particleCount > _numberOfParticles)
        {
            audio_manager.playUISoundClip(sound);
            _numberOfParticles++;
        }
    }
}
