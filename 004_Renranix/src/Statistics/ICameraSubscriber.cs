namespace Renranix.Statistics
{
    /// <summary>
    /// Called around each render the camera processor makes for it.
    /// </summary>
    internal interface ICameraSubscriber
    {
        void OnPreRender(ICameraProcessorInfo info);

        void OnPostRender(ICameraProcessorInfo info);
    }
}
