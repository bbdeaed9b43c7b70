/*
 * Creates the IProducer that callers send messages through.
 */
namespace Renranix.Kafka.Produce
{
    internal interface IProducerFactory
    {
        IProducer Create();
    }
}
