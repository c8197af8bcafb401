/*
 * Awake sets the static Instance so any code can emit a burst from the assigned emitter.
 */
using UnityEngine;

public class EmitShineParticles : MonoBehaviour {

    public static EmitShineParticles Instance;
    public EllipsoidParticleEmitter emitter;

    void Awake()
    {
        Instance = this;
    }

    public void EmitTheParticles()
    {
        emitter.Emit();
    }
}
