using System;

namespace Renranix.Statistics
{
    /// <summary>
    /// Tells once when a registered ad spot is first seen.
    /// </summary>
    internal interface IAdSpotVisibilityTracker
    {
        void RegisterAdSpot(AdSpot adSpot, Action onBecameVisible);

        void UnRegisterAdSpot(AdSpot adSpot);
    }
}
