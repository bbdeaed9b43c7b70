namespace Renranix.Statistics
{
    /// <summary>
    /// Renders the offscreen camera for its subscribers, each at its own interval.
    /// </summary>
    internal interface ICameraProcessor
    {
        void Subscribe(ICameraSubscriber subscriber, float intervalSeconds);

        void Unsubscribe(ICameraSubscriber subscriber);
    }
}
