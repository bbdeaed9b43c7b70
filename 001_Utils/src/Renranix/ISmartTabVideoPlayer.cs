/*
 * Contract for a URL-driven video player that can be initialised, played, stopped, paused and
 * resumed.
 */
namespace Renranix
{
    public interface ISmartTabVideoPlayer
    {
        void Init();
        void Play(string url);
        void Stop();
        void Pause();
        void Unpause();
    }
}
