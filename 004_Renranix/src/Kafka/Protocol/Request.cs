/*
 * Carries the request header fields together with a typed message body for serialization.
 */
namespace Renranix.Kafka.Protocol
{
    internal class Request<T>
    {
        public ApiKey ApiKey { get; set; }
        public ApiVersion ApiVersion { get; set; }
        public int CorrelationId { get; set; }
        public string ClientId { get; set; }
        public T Message { get; set; }
    }
}
