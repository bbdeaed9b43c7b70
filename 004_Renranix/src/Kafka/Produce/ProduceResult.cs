/*
 * Holds the outcome of producing one batch: its partition, node, error code and exception taken
 * from a Batch, or only an exception or an error code.
 */
using System;

namespace Renranix.Kafka.Produce
{
    internal class ProduceResult
    {
        public ProduceResult(Batch batch)
        {
            this.PartitionId = batch.PartitionId;
            this.NodeId      = batch.NodeId;
            this.ErrorCode   = batch.ErrorCode;
            this.Exception   = batch.Exception;
        }

        /// <summary>
        /// PartitionId, NodeId and ErrorCode keep their default of 0 here.
        /// </summary>
        public ProduceResult(Exception exception)
        {
            this.Exception = exception;
        }

        public ProduceResult(short errorCode)
        {
            this.ErrorCode = errorCode;
        }

        public Exception Exception { get; private set; }

        public short ErrorCode { get; private set; }
        public int   NodeId    { get; private set; }
        public int   PartitionId { get; private set; }

        /// <summary>
        /// Both checks must pass, so ErrorCode 0 with a non-null Exception still counts as failed.
        /// </summary>
        public bool Succeeded { get { return this.Exception == null && this.ErrorCode == 0; } }
    }
}
