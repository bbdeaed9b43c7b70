/*
 * Sends a keyed byte message to a topic; EndSend gives the call's ProduceResult.
 */
using System;

namespace Renranix.Kafka.Produce
{
    internal interface IProducer
    {
        IAsyncResult BeginSend(string topic, byte[] key, byte[] value, AsyncCallback callback, object state);
        ProduceResult EndSend(IAsyncResult result);
    }
}
