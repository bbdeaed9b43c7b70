/*
 * Builds Kafka producers from one fixed ProducerSettings. Each producer gets the send and receive
 * timeouts as they stand when Create is called, so later changes affect only producers created
 * afterwards.
 */
using Renranix.Kafka.Produce;

namespace Renranix.StatApi.Client
{
    internal class ProducerFactory : IProducerFactory
    {
        private readonly ProducerSettings _producerSettings;
        public ProducerSettings ProducerSettings { get { return _producerSettings; } }
        public int SendTimeout { get; set; }
        public int ReceiveTimeout { get; set; }

        public ProducerFactory(ProducerSettings producerSettings)
        {
            _producerSettings = producerSettings;
        }

        #region IProducerFactory implementation

        public IProducer Create()
        {
            return new Producer(_producerSettings, SendTimeout, ReceiveTimeout);
        }

        #endregion
    }
}
