namespace Renranix.Statistics
{
    /// <summary>
    /// Called by the camera processor just before and just after the render it does for this
    /// subscriber.
    /// </summary>
    internal interface ICameraSubscriber
    {
        void OnPreRender(ICameraProcessorInfo info);

        void OnPostRender(ICameraProcessorInfo info);
    }
}
