// Stand-in for Unity's ParticleSystem: no particles; Play and Stop do nothing.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public bool loop { get; set; } = true;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }
}
