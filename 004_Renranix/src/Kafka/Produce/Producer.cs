using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renranix.Kafka.Network;
using Renranix.Kafka.Protocol;
using Renranix.Kafka.Protocol.Metadata;
using Renranix.Kafka.Protocol.Produce;
using Renranix.Kafka.Protocol.Serialization;
using Renranix.Kafka.ThirdParty;

namespace Renranix.Kafka.Produce
{
    /// <summary>
	/// Represents the exception that is thrown during the producer operations.
    /// </summary>
    internal class ProducerException : Exception
    {
        /// <summary>
		/// Initializes a new instance of the ProducerException class with a specified error message.
        /// </summary>
		/// <param name="message">The message that describes the error.</param>
		public ProducerException(string message)
			: base(message)
        {
        }

		/// <summary>
		/// Initializes a new instance of the ProducerException class with a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The inner exception.</param>
		public ProducerException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
    }

	/// <summary>
	/// Represents a producer that writes the specified message to the appropriate partition of the topic.
	/// It manages metadata, connections, retries, batching, and load balancing in this class.
	/// </summary>
	internal class Producer : IProducer
    {
		private readonly ProducerSettings _settings; 
        private readonly RequestFactory _requestFactory;
		private readonly IMetadataManager _metadataManager;
		private readonly IConnectionManager _connectionManager;
		private readonly Dictionary<string, Dictionary<int, Queue<Batch>>> _inQueuesByKeyByTopic = new Dictionary<string, Dictionary<int, Queue<Batch>>>();
		private readonly Dictionary<string, Dictionary<int, Queue<Batch>>> _outQueuesByKeyByTopic = new Dictionary<string, Dictionary<int, Queue<Batch>>>();
		private readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0);
		private readonly DoSendDelegate _doSendDelegate;
		private int _thereAreInFlightTransmissions;
        private int _correlationId;
		private int _failureOccurred;

		private delegate void DoSendDelegate();

		/// <summary>
		/// Initializes a new instance of the Producer class.
		/// </summary>
		/// <param name="settings">Settings of the producer.</param>
		/// <param name="metadataManager">An initialized metadata manager.</param>
		/// <param name="connectionManager">An initialized connection manager.</param>
		public Producer(ProducerSettings settings, IMetadataManager metadataManager, IConnectionManager connectionManager)
		{
			_metadataManager = metadataManager;
			_connectionManager = connectionManager;
		    // Settings are cloned so later changes by the caller do not affect a running producer;
		    // the client id is read from the original before any such change.
		    _settings = (ProducerSettings) settings.Clone();
            _requestFactory = new RequestFactory(settings.ClientId);
			_doSendDelegate = DoSend;
		}

		/// <summary>
		/// Initializes a new instance of the Producer class.
		/// </summary>
		/// <param name="settings">Settings of the producer.</param>
		/// <param name="sendTimeout">This property is used to configure synchronous communication.</param>
		/// <param name="receiveTimeout">This property is used to configure synchronous communication.</param>
		public Producer(ProducerSettings settings, int sendTimeout, int receiveTimeout)
			: this(settings, new ConnectionFactory { SendTimeout = sendTimeout, ReceiveTimeout = receiveTimeout })
		{
		}

		/// <summary>
		/// Initializes a new instance of the Producer class.
		/// </summary>
		/// <param name="settings">Settings of the producer.</param>
		/// <param name="sendTimeout">This property is used to configure synchronous communication.</param>
		/// <param name="receiveTimeout">This property is used to configure synchronous communication.</param>
		/// <param name="proxyHost">The host name of the proxy.</param>
		/// <param name="proxyPort">The port number of the proxy.</param>
		public Producer(ProducerSettings settings, int sendTimeout, int receiveTimeout, string proxyHost, int proxyPort)
			: this(settings, new ConnectionFactory(proxyHost, proxyPort) { SendTimeout = sendTimeout, ReceiveTimeout = receiveTimeout })
		{
		}

		private Producer(ProducerSettings settings, IConnectionFactory connectionFactory)
			: this(settings, 
				new MetadataManager(new MetadataManagerSettings { Bootstrap = settings.Bootstrap, ClientId = settings.ClientId}, connectionFactory), 
				new ConnectionManager(connectionFactory))
		{ }

		/// <summary>
		/// Asynchronously sends the specified message to Kafka.
		/// </summary>
		/// <param name="topic">The topic to send the message to.</param>
		/// <param name="key">The key of the message.</param>
		/// <param name="value">The value of the message.</param>
		/// <param name="callback">An optional asynchronous callback, to be called when the sending is complete.</param>
		/// <param name="state">A user-provided object that distinguishes this particular asynchronous send request from other requests.</param>
		/// <returns>An IAsyncResult that references the asynchronous send.</returns>
		public IAsyncResult BeginSend(string topic, byte[] key, byte[] value, AsyncCallback callback, object state)
		{
			// Once any unhandled error has failed all queued batches the queues are cleared, so
			// new sends are refused rather than mixed into that state.
			if (_failureOccurred == 1)
			{
				throw new ProducerException("Internal state of this producer instance might be corrupted due to an error has occurred. You can try to get the results of the async operations that have been completed before the error occurred. Uncompleted async operations that had not been completed before the error occurred can be never completed.");
			}

			ProduceAsyncResult asyncResult = new ProduceAsyncResult(state, callback);

			// Get metadata of the topic to determine how many partition there are and which broker hosts those partition
			_metadataManager.BeginGetTopicMetadata(
                new[] { topic },
				ar => BeginSendCallback(ar, topic, key, value, 0),
                asyncResult);

            return asyncResult;
        }

		private void BeginSendCallback(IAsyncResult asyncResult, string topic, byte[] key, byte[] value, int retry)
        {
			ProduceAsyncResult produceAsyncResult = (ProduceAsyncResult)asyncResult.AsyncState;

			try
			{
				Message message = new Message(GetCurrentTimestamp(), key, value);

				TopicMetadata topicMetadata = null;
				Exception exception = null;

				try
				{
					topicMetadata = _metadataManager.EndGetTopicMetadata(asyncResult)[0];
				}
				catch (ConnectionException ce)
				{
					exception = ce;
				}

				if (exception != null || topicMetadata.TopicErrorCode != (short)ErrorCode.NoError)
				{
					// Metadata lookups are retried up to Retries times by re-issuing the async
					// request with the counter raised; the same async result is passed on so the
					// caller's handle is completed only once.
					if (retry < _settings.Retries)
					{
						_metadataManager.BeginGetTopicMetadata(new[] { topic }, ar => BeginSendCallback(ar, topic, key, value, retry + 1), produceAsyncResult);                        
                        return;
                    }
					else
					{
						// Raising the counter past Retries makes the check below complete the
						// caller with the metadata error or exception instead of queueing the
						// message.
						retry++;
					}
				}

				if (retry > _settings.Retries)
				{
					produceAsyncResult.ProduceResult = exception == null ? new ProduceResult(topicMetadata.TopicErrorCode) : new ProduceResult(exception);
					produceAsyncResult.Complete(produceAsyncResult.Callback, false);
					return;
				}
				
				lock (_inQueuesByKeyByTopic)
				{
					Dictionary<int, Queue<Batch>> inQueuesByKey;
					if (!_inQueuesByKeyByTopic.TryGetValue(topic, out inQueuesByKey))
					{
// ReSharper disable once UseObjectOrCollectionInitializer
						inQueuesByKey = _inQueuesByKeyByTopic[topic] = new Dictionary<int, Queue<Batch>>();
					}

					// The partition key is the key's CRC32 modulo the partition count at enqueue
					// time, e.g. CRC 1000 with 3 partitions gives key 1; equal keys land in the
					// same queue while the count is unchanged; a message without a key takes key 0.
					// An empty partition list makes this throw, which fails the whole producer.
					int partitionKey = (int)((key == null ? 0 : Crc32.Compute(key)) % topicMetadata.PartitionMetadata.Length);

					Queue<Batch> inQueue;
					if (!inQueuesByKey.TryGetValue(partitionKey, out inQueue))
					{
// ReSharper disable once UseObjectOrCollectionInitializer
						inQueue = inQueuesByKey[partitionKey] = new Queue<Batch>();
					}

					Batch batch = inQueue.LastOrDefault();

					// Use an estimation for batch size check
					// This prevents the cost of serializing the message
					if (batch == null ||
                        batch.Size + MessageSet.OverheadPerMessage + MessageSerializer.MessageOverhead + value.Length + (key == null ? 0 : key.Length) > _settings.BatchSize)
					{
						batch = new Batch(partitionKey);
						inQueue.Enqueue(batch);
					}

					batch.Append(message, produceAsyncResult);
				}
			}
			catch (Exception ex)
			{
				HandleFailAll(ex);
				produceAsyncResult.SetException(ex, produceAsyncResult.Callback, false);
			}

			//send batch to kafka
			if (asyncResult.CompletedSynchronously)
			{
				ThreadPool.QueueUserWorkItem(state => _doSendDelegate());
			}
			else
			{
				DoSend();
			}
		}

		/// <summary>
		/// Handles the ending of an asynchronous send.
		/// <exception cref="System.ArgumentNullException">Thrown when result is null.</exception> 
		/// <exception cref="System.ArgumentException">Thrown when result was not obtained by calling the BeginSend method</exception>
		/// <exception cref="ProducerException">Thrown when an unhandled exception has be occurred in the previously invoked asynchronous operation.</exception>
		/// </summary>
		/// <param name="result">An IAsyncResult that references the asynchronous send you wish to end.</param>
		/// <returns>The ProduceResult that describes the status of the send operation.</returns>
		public ProduceResult EndSend(IAsyncResult result)
        {
            // EndSend blocks until the result is completed; a failed producer may never complete
            // sends still pending, so this wait can last forever.
            ProduceAsyncResult produceAsyncResult = (ProduceAsyncResult)result;
            result.AsyncWaitHandle.WaitOne();

            if (produceAsyncResult.UnhandledException != null)
            {
                throw new ProducerException("An unhandled exception occured during sending the message.", produceAsyncResult.UnhandledException);
            }

			return produceAsyncResult.ProduceResult;
        }

		private void DoSend()
		{
			do
			{
				// Only one thread at a time can transmit message batches
				if (Interlocked.Exchange(ref _thereAreInFlightTransmissions, 1) == 1)
				{
					break;
				}

				try
				{
					Enqueue();

					Dictionary<int, Dictionary<string, Dictionary<int, Batch>>> chunksByTopicByPartitionByRoutingKey = new Dictionary<int, Dictionary<string, Dictionary<int, Batch>>>();
					Dictionary<int, Request<ProduceRequestMessage>> requestsByRoutingKey;

					string[] topics = _outQueuesByKeyByTopic.Keys.ToArray();

					IList<TopicMetadata> topicMetadataByTopic;
					try
					{
						topicMetadataByTopic = _metadataManager.GetTopicMetadata(topics);
					}
					catch (ConnectionException e)
					{
						foreach(string topic in topics)
						{
							HandleRetryTopic(topic, e); 
						}
						// The flag must be cleared before continue, because continue jumps to the
						// loop condition and the next pass re-acquires it; leaving it set would
						// stop all later sends.
						_thereAreInFlightTransmissions = 0;
						continue;
					}
					
					foreach (TopicMetadata topicMetadata in topicMetadataByTopic)
					{
						if (topicMetadata.TopicErrorCode != (short)ErrorCode.NoError)
						{
							HandleRetryTopic(topicMetadata.TopicName, topicMetadata.TopicErrorCode);
							continue;
						}

						List<PartitionMetadata> sortedPartitionMetadata = topicMetadata.PartitionMetadata.OrderBy(x => x.PartitionId).ToList();
						Dictionary<int, Queue<Batch>> outQueuesByKey = _outQueuesByKeyByTopic[topicMetadata.TopicName];

						foreach (KeyValuePair<int, Queue<Batch>> pair in outQueuesByKey)
						{
							int partitionKey = pair.Key;
							Queue<Batch> outQueue = pair.Value;

							// The stored key is mapped onto partitions sorted by id, and taken
							// modulo again so a key stays in range if the partition count shrank
							// after enqueueing, e.g. key 4 with 3 partitions goes to the partition
							// at index 1.
							PartitionMetadata partition = sortedPartitionMetadata[partitionKey % sortedPartitionMetadata.Count];

							Dictionary<string, Dictionary<int, Batch>> chunksByTopicByPartition;
							if (!chunksByTopicByPartitionByRoutingKey.TryGetValue(partition.Leader, out chunksByTopicByPartition))
							{
								chunksByTopicByPartition = chunksByTopicByPartitionByRoutingKey[partition.Leader] = new Dictionary<string, Dictionary<int, Batch>>();
							}

							Dictionary<int, Batch> chunksByPartition;
							if (!chunksByTopicByPartition.TryGetValue(topicMetadata.TopicName, out chunksByPartition))
							{
								chunksByPartition = chunksByTopicByPartition[topicMetadata.TopicName] = new Dictionary<int, Batch>();
							}
							
							// Only the head batch of each out queue is sent; it stays queued until
							// DequeueBatch removes it, so a retried batch is resent on the next
							// loop pass.
							Batch chunk = outQueue.Peek();
							chunk.Assign(partition.PartitionId, partition.Leader);
							chunksByPartition.Add(partition.PartitionId, chunk);
						}
					}

					requestsByRoutingKey = new Dictionary<int, Request<ProduceRequestMessage>>();
					foreach (KeyValuePair<int, Dictionary<string, Dictionary<int, Batch>>> chunksByRoutingKey in chunksByTopicByPartitionByRoutingKey)
					{

						List<TopicProduceData> topicProduceData = new List<TopicProduceData>(chunksByRoutingKey.Value.Count);
						foreach (KeyValuePair<string, Dictionary<int, Batch>> chunksByTopicByPartition in chunksByRoutingKey.Value)
						{
							List<TopicProducePartitionData> topicProducePartitionData = new List<TopicProducePartitionData>(chunksByTopicByPartition.Value.Count);
							foreach (KeyValuePair<int, Batch> chunksByPartition in chunksByTopicByPartition.Value)
							{
								topicProducePartitionData.Add(new TopicProducePartitionData(chunksByPartition.Key, chunksByPartition.Value.MessageSet));
							}

							topicProduceData.Add(new TopicProduceData(chunksByTopicByPartition.Key, topicProducePartitionData));
						}

						if (topicProduceData.Count > 0)
						{
							requestsByRoutingKey.Add(chunksByRoutingKey.Key,
								_requestFactory.CreateProduceRequest(topicProduceData, _correlationId++, _settings.Acks, _settings.Timeout));							
						}
					}

					foreach (KeyValuePair<int, Request<ProduceRequestMessage>> requestsByBroker in requestsByRoutingKey)
					{
						Broker broker = _metadataManager.GetBroker(requestsByBroker.Key);

						IConnection connection = _connectionManager.GetConnection(broker);

						Response<ProduceResponseMessage> responseMessage;
						try
						{
							responseMessage = connection.Send(requestsByBroker.Value);
							
						}
						catch (ConnectionException e)
						{
							// A failed send to one broker invalidates every topic routed to it and
							// counts a retry on each of its batches; other brokers in the same
							// pass are still sent to.
							foreach (KeyValuePair<string, Dictionary<int, Batch>> chunksByTopic in chunksByTopicByPartitionByRoutingKey[requestsByBroker.Key])
							{
								string topic = chunksByTopic.Key;

								_metadataManager.InvalidateTopic(topic);

								Dictionary<int, Batch> chunksByPartition = chunksByTopic.Value;
								foreach (Batch batch in chunksByPartition.Values)
								{
									batch.SetException(e);
									HandleRetryBatch(topic, batch);
								}
							}
							continue;
						}

						foreach (TopicProduceResponseEntry topic in responseMessage.Message.Entries)
						{
							foreach (TopicProduceResponsePartitionEntry partition in topic.Partitions)
							{
								Batch batch = chunksByTopicByPartitionByRoutingKey[requestsByBroker.Key][topic.TopicName][partition.PartitionId];

								// Error codes in the ignored set are reported as success and the
								// batch is removed like a normal success.
								if (partition.ErrorCode == (short)ErrorCode.NoError || ErrorSet.Ignored.Contains(partition.ErrorCode))
								{
									batch.SetSuccess();
									DequeueBatch(topic.TopicName, batch);
								}
								else
								{
									batch.SetError(partition.ErrorCode);

									// All retriable errors are considered as though they are encountered receiving the response in order to simplify the implementation
									if (ErrorSet.Retriable.Contains(partition.ErrorCode))
									{
										HandleRetryBatch(topic.TopicName, batch);
									}
									else
									{
										DequeueBatch(topic.TopicName, batch);
									}

									// Errors that signal stale routing invalidate the topic's
									// metadata so the next pass looks up the leaders again.
									if (ErrorSet.StaleMetadata.Contains(partition.ErrorCode))
									{
										_metadataManager.InvalidateTopic(topic.TopicName);
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					HandleFailAll(ex);

					// If an unhandled exception occurs, just ends this thread
					break;
				}

				_thereAreInFlightTransmissions = 0;
			}
			while (ThereAreUnsentMessages());
		}

		private bool ThereAreUnsentMessages()
		{
			if (_outQueuesByKeyByTopic.Count > 0)
			{
				return true;
			}

			lock (_inQueuesByKeyByTopic)
			{
				if (_inQueuesByKeyByTopic.Count > 0)
				{
					return true;
				}
			}

			return false;
		}

		private void HandleFailAll(Exception causingException)
		{
			// Only the first failure drains the queues and completes their results with the
			// exception; later failures return here so no result is completed twice.
			if (Interlocked.Exchange(ref _failureOccurred, 1) == 1)
			{
				return;
			}

			// DequeueBatch changes the out queues under their own lock and Enqueue under the in
			// queues' lock, so both are held while the queues are drained.
			List<Batch> allBatches;
			lock (_outQueuesByKeyByTopic)
			lock (_inQueuesByKeyByTopic)
			{
				allBatches = _outQueuesByKeyByTopic.SelectMany(x => x.Value.SelectMany(y => y.Value.ToList())).ToList();

				// Union removes duplicates, because a batch moved to an out queue is no longer in
				// its in queue but the two sets are combined without assuming that.
				allBatches = allBatches.Union(_inQueuesByKeyByTopic.SelectMany(x => x.Value.SelectMany(y => y.Value.ToList()))).ToList();

				foreach (Batch batch in allBatches)
				{
					foreach (ProduceAsyncResult asyncResult in batch.BoundAsyncResults)
					{
						asyncResult.SetException(causingException, asyncResult.Callback, false);
					}
				}

				_outQueuesByKeyByTopic.Clear();
				_inQueuesByKeyByTopic.Clear();
			}
		}

		private void HandleRetryTopic(string topic, short errorCode)
		{
			if (_outQueuesByKeyByTopic.ContainsKey(topic))
			{
				List<Queue<Batch>> queues = _outQueuesByKeyByTopic[topic].Select(x => x.Value).ToList();
				foreach(Queue<Batch> queue in queues)
				{
					foreach (Batch batch in queue.ToList())
					{
						batch.SetError(errorCode);
						HandleRetryBatch(topic, batch);
					}
				}
			}
		}

		private void HandleRetryTopic(string topic, ConnectionException exception)
		{
			if (_outQueuesByKeyByTopic.ContainsKey(topic))
			{
				List<Queue<Batch>> queues = _outQueuesByKeyByTopic[topic].Select(x => x.Value).ToList();
				foreach (Queue<Batch> queue in queues)
				{
					foreach (Batch batch in queue.ToList())
					{
						batch.SetException(exception);
						HandleRetryBatch(topic, batch);
					}
				}
			}
		}

		private void HandleRetryBatch(string topic, Batch batch)
		{
			// A batch within its retry budget stays at the head of its out queue and is resent on
			// the next pass; only once Retry exceeds Retries is it removed and its callers given
			// the last error.
			if (batch.Retry > _settings.Retries)
			{
				DequeueBatch(topic, batch);
			}
		}

		private void DequeueBatch(string topic, Batch batch)
		{
			lock (_outQueuesByKeyByTopic)
			{
				Dictionary<int, Queue<Batch>> outQueuesByKey;

				if (_outQueuesByKeyByTopic.TryGetValue(topic, out outQueuesByKey))
				{
					Queue<Batch> outQueue;

					if (outQueuesByKey.TryGetValue(batch.Key, out outQueue))
					{
						outQueue.Dequeue();

						if (outQueue.Count == 0)
						{
							outQueuesByKey.Remove(batch.Key);

							if (outQueuesByKey.Count == 0)
							{
								_outQueuesByKeyByTopic.Remove(topic);
							}
						}
					}
				}
			}

			ProduceResult result = new ProduceResult(batch);
			foreach (ProduceAsyncResult asyncResult in batch.BoundAsyncResults)
			{
				// Each async result must be completed exactly once; finding one already completed
				// means a batch was resolved twice, which is reported as an error.
				if (asyncResult.IsCompleted)
				{
					throw new InvalidOperationException("The async result is already completed.");
				}

				asyncResult.ProduceResult = result;
				asyncResult.Complete(asyncResult.Callback, false);
			}
		}

		private void Enqueue()
		{
			lock (_inQueuesByKeyByTopic)
			{
				List<KeyValuePair<object[], Queue<Batch>>> inQueuesToBeRemovedByTopicByKey = new List<KeyValuePair<object[], Queue<Batch>>>();
				string[] topics = _inQueuesByKeyByTopic.Keys.ToArray();
				foreach(string topic in topics)
				{
					string currentTopic = topic;
					Dictionary<int, Queue<Batch>> inQueuesByKey = _inQueuesByKeyByTopic[currentTopic];

					foreach (KeyValuePair<int, Queue<Batch>> inQueuesByKeyPair in inQueuesByKey)
					{
						int partitionKey = inQueuesByKeyPair.Key;
						Queue<Batch> inQueue = inQueuesByKeyPair.Value;
						Dictionary<int, Queue<Batch>> outQueuesByKey;
						if (!_outQueuesByKeyByTopic.TryGetValue(currentTopic, out outQueuesByKey))
						{
							outQueuesByKey = _outQueuesByKeyByTopic[currentTopic] = new Dictionary<int, Queue<Batch>>();
						}

						Queue<Batch> outQueue;
						if (!outQueuesByKey.TryGetValue(partitionKey, out outQueue))
						{
							if (inQueue.Count > 0)
							{
								outQueue = outQueuesByKey[partitionKey] = new Queue<Batch>();
							}
							else
							{
								continue;
							}
						}

						// At most one batch per partition key is moved out at a time, and only
						// once the previous one has been dequeued, so batches for a key are sent
						// in order and each out queue holds at most one entry.
						if (outQueue.Count == 0)
						{
							outQueue.Enqueue(inQueue.Dequeue());
							if (inQueue.Count == 0)
							{
								// Emptied in queues are collected and removed after the loop,
								// since the dictionaries being enumerated cannot be changed inside
								// it.
								inQueuesToBeRemovedByTopicByKey.Add(new KeyValuePair<object[], Queue<Batch>>(new object[] { currentTopic, inQueuesByKeyPair.Key }, inQueue));
							}
						}
					}
				}
				
				foreach (KeyValuePair<object[], Queue<Batch>> inQueuesToBeRemovedByTopicByKeyPair in inQueuesToBeRemovedByTopicByKey)
				{
					string topic = (string) inQueuesToBeRemovedByTopicByKeyPair.Key[0];
					int key = (int) inQueuesToBeRemovedByTopicByKeyPair.Key[1];
					_inQueuesByKeyByTopic[topic].Remove(key);

					if(_inQueuesByKeyByTopic[topic].Count == 0)
					{
						_inQueuesByKeyByTopic.Remove(topic);
					}
				}
			}
		}

		private long GetCurrentTimestamp()
		{
			// Timestamps are milliseconds since the Unix epoch in UTC, as the message timestamp
			// field expects.
			return (long)(DateTime.UtcNow - _epoch).TotalMilliseconds;
		}

		private class ProduceAsyncResult : ManualResetEventAsyncResult
		{
			public ProduceResult ProduceResult { get; set; }
			public AsyncCallback Callback { get; private set; }

			public ProduceAsyncResult(object asyncState, AsyncCallback callback)
				: base(asyncState)
			{
				Callback = callback;
			}
		}
    }
}
