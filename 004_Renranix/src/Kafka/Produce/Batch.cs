/*
 * Groups messages bound for one partition into a MessageSet, together with the IAsyncResult of
 * each appended message, and tracks the outcome of sending them. Assign records the target
 * partition and node. SetSuccess, SetError or SetException records the result, and the two failure
 * setters count attempts in Retry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renranix.Kafka.Protocol;

namespace Renranix.Kafka.Produce
{
    internal class Batch
    {
        #region Fields

        private readonly int _key;
        private readonly MessageSet _messageSet = new MessageSet();

        /// <summary>
        /// Holds one entry per appended message, in the same order as the message set.
        /// </summary>
        private readonly List<IAsyncResult> _boundAsyncResults = new List<IAsyncResult>();

        #endregion

        #region Constructors/Destructors

        public Batch(int key)
        {
            _key = key;
        }

        #endregion

        public int Key
        {
            get { return _key; }
        }

        public MessageSet MessageSet
        {
            get { return _messageSet; }
        }

        public ICollection<IAsyncResult> BoundAsyncResults
        {
            // Returns a copy, so callers can iterate while the batch keeps growing and cannot
            // change the internal list.
            get { return _boundAsyncResults.ToList(); }
        }

        public int PartitionId { get; private set; }
        public int NodeId { get; private set; }

        public int Retry { get; private set; }

        public bool Succeeded { get; private set; }
        public Exception Exception { get; private set; }
        public short ErrorCode { get; private set; }

        public int Size
        {
            get { return MessageSet.Size; }
        }

        public void Append(Message message, IAsyncResult boundAsyncResult)
        {
            _messageSet.Append(message);
            _boundAsyncResults.Add(boundAsyncResult);
        }

        public void SetSuccess()
        {
            Succeeded = true;

            Exception = null;
            ErrorCode = 0;
        }

        public void SetError(short errorCode)
        {
            // An error cannot follow success, and code 0 is reserved for success, which SetSuccess
            // records.
            if (Succeeded)
                throw new InvalidOperationException("The batch has been already marked as successfully handled.");
            if (errorCode == 0)
                throw new ArgumentException("None error can not be used with this method.", "errorCode");
            
            Exception = null;
            ErrorCode = errorCode;
            Retry++;
        }

        public void SetException(Exception exception)
        {
            if (exception == null) throw new ArgumentNullException("exception");

            // Clears any earlier error code, so only the exception describes the latest failure.
            ErrorCode = 0;
            Exception = exception;
            Retry ++;
        }

        public void Assign(int partitionId, int nodeId)
        {
            PartitionId = partitionId;
            NodeId = nodeId;
        }
    }
}
