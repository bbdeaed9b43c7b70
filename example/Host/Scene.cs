// The scene the host builds: the game's objects as blank placeholders (none yet; later issues add them).
namespace Host
{
    public static class Scene
    {
        /// <summary>Builds the placeholder objects; args are the host's command line.</summary>
        public static void Build(string[] args)
        {
        }
    }
}
