// The player stand-in has global state: no test runs in parallel with another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Tests that drive the player loop; each calls PlayerHost.Reset first.</summary>
    [Xunit.CollectionDefinition("Player")]
    public class PlayerCollection
    {
        /// <summary>Before any test: the player saves in a folder of this run, never in the user's saves.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void KeepSavesApart()
        {
            UnityEngine.PlayerHost.Reset();
        }
    }
}
