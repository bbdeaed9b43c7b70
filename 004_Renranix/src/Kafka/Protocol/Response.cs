/*
 * Pairs a decoded response body with the correlation id read from the response.
 */
namespace Renranix.Kafka.Protocol
{
    internal class Response<T>
    {
        public Response(int correlationId, T message)
        {
            CorrelationId = correlationId;
            Message = message;
        }
        public int CorrelationId { get; set; }
        public T Message { get; set; }
    }
}
