// Stands in for Particle Playground's particle system (ParticlePlayground.PlaygroundParticlesC): keeps its emit
// and loop switches; no particles are made.
using UnityEngine;

namespace ParticlePlayground
{
    public class PlaygroundParticlesC : MonoBehaviour
    {
        public bool emit = true;
        public bool loop = true;
    }
}
