namespace Renranix.Statistics
{
    /// <summary>
    /// Shares the offscreen camera: each subscriber gets a render every intervalSeconds of game
    /// time.
    /// </summary>
    internal interface ICameraProcessor
    {
        void Subscribe(ICameraSubscriber subscriber, float intervalSeconds);

        void Unsubscribe(ICameraSubscriber subscriber);
    }
}
