using System;

namespace Renranix.Statistics
{
    /// <summary>
    /// Calls onBecameVisible when a registered spot first shows up on screen.
    /// </summary>
    internal interface IAdSpotVisibilityTracker
    {
        void RegisterAdSpot(AdSpot adSpot, Action onBecameVisible);

        void UnRegisterAdSpot(AdSpot adSpot);
    }
}
