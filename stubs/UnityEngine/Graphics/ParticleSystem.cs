// Stand-in for Unity's ParticleSystem: no particles; it keeps whether it plays.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        private bool playing;

        public bool loop { get; set; } = true;

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}
