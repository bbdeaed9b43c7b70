/*
 * Packs viewability and engagement events into MessagePack records and sends them asynchronously
 * through a Kafka producer. Each Send fills the shared fields from StaticData and the event data,
 * serializes with the shared map-based context, and starts BeginSend on the "viewability" or
 * "engagement" topic. SendAsyncCallback runs when a send ends. It counts the outcome in one of
 * three counters, logs failures, replaces the producer after an exception, and raises Done.
 * StaticData must be set before any Send, because FillCommonFields reads it.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using MsgPack.Serialization;
using Renranix.Kafka.Network;
using Renranix.Kafka.Produce;
using Renranix.StatApi.Models;
using Renranix.StatApi.Serialization;
using UnityEngine;

namespace Renranix.StatApi.Client
{
    class StatApiClient
    {
        private readonly IProducerFactory _producerFactory;
        private readonly ILogger _logger;
        /// <summary>
        /// Not readonly: SendAsyncCallback swaps in a new producer from the factory when EndSend
        /// throws.
        /// </summary>
        private IProducer _producer;
        /// <summary>
        /// Success counts results that succeeded, error counts results that reported a failure, and
        /// failed counts callbacks where an exception was thrown. They change through Interlocked
        /// because callbacks may run on other threads.
        /// </summary>
        private long _successCount;
        private long _errorCount;
        private long _failedCount;
        /// <summary>
        /// Guards only the producer replacement in SendAsyncCallback.
        /// </summary>
        private readonly object _syncObject = new object();
        private SerializationContext serializationContext = null;

        public StaticData StaticData { get; set; }
        public long SucceedCount { get { return _successCount; } }
        public long ErrorCount { get { return _errorCount; } }
        public long FailedCount { get { return _failedCount; } }

        /// <summary>
        /// Starts as an empty delegate, so it can be raised without a null check. It is raised once
        /// per completed callback, whatever the outcome.
        /// </summary>
        public event Action Done = () => { };

        public StatApiClient(IProducerFactory producerFactory, StaticData staticData, ILogger logger)
        {
            _producerFactory = producerFactory;
            _logger = logger;
            _producer = producerFactory.Create();
            StaticData = staticData;

            serializationContext = EngagementObject_ViewabilityObject_Activator.Context;
        }


        /// <summary>
        /// Convenience constructor: builds a factory with both timeouts set to 5000 and takes a
        /// logger from LoggerFactory.
        /// </summary>
        public StatApiClient(ProducerSettings producerSettings, StaticData staticData)
            : this(new ProducerFactory(producerSettings)
            {
                SendTimeout = 5000,
                ReceiveTimeout = 5000
            }, staticData, Logging.LoggerFactory.Get(typeof(StatApiClient))) { }

        public void Send(ViewabilityData data) {
			var viewabilityObject = new ViewabilityObject();
			FillCommonFields(viewabilityObject, data);
			viewabilityObject.viewability = data.Viewability;
			viewabilityObject.tick_size = data.TickSize;

            byte[] bytes = null;
            using (var ms = new System.IO.MemoryStream())
            {
                MessagePackSerializer<ViewabilityObject> serializer = MessagePackSerializer.Get<ViewabilityObject>(serializationContext);
                serializer.Pack(ms, viewabilityObject);

                bytes = ms.ToArray();
            }


            // Each message gets its own key, the UTF-8 bytes of a new GUID string in its default
            // 36-character form.
            var key = Encoding.UTF8.GetBytes(Guid.NewGuid().ToString());
            // The producer is passed as the async state, so the callback ends the send on the
            // producer that started it, even if _producer has been replaced in the meantime.
            _producer.BeginSend("viewability", key, bytes, SendAsyncCallback, _producer);
        }

        public void Send(EngagementData data)
        {
			var engagementObject = new EngagementObject();
			FillCommonFields(engagementObject, data);
			engagementObject.action = data.Action;
			engagementObject.duration = data.Duration;
			engagementObject.price = data.Price;

            byte[] bytes = null;
            using (var ms = new System.IO.MemoryStream())
            {
                MessagePackSerializer<EngagementObject> serializer = MessagePackSerializer.Get<EngagementObject>(serializationContext);
                serializer.Pack(ms, engagementObject);

                bytes = ms.ToArray();
            }

            var key = Encoding.UTF8.GetBytes(Guid.NewGuid().ToString());
            _producer.BeginSend("engagement", key, bytes, SendAsyncCallback, _producer);
        }

        private void SendAsyncCallback(IAsyncResult asyncResult)
        {
            var sentProducer = (IProducer)asyncResult.AsyncState;
            try
            {
                var result = sentProducer.EndSend(asyncResult);
                if (result.Succeeded)
                {
                    Interlocked.Increment(ref _successCount);
                }
                else
                {
                    Interlocked.Increment(ref _errorCount);
                    // A non-zero ErrorCode is logged on its own. Otherwise the result's exception
                    // describes the failure, and its inner exception message is used as the
                    // details.
                    if (result.ErrorCode != 0)
                    {
                        _logger.LogError(0, "Failed to send statistics. Error code " + result.ErrorCode);
                    }
                    else
                    {
                        var isInnerException = result.Exception.InnerException != null;
                        var message = isInnerException ? result.Exception.InnerException.Message : string.Empty;
                        var logType = LogType.Error;
                        // Connection problems are logged only as warnings. Every other inner
                        // exception is logged as an error.
                        if (isInnerException && result.Exception.InnerException is ConnectionException)
                        {
                            logType = LogType.Warning;
                        }

                        _logger.LogFormat(0, logType, "Failed to send statistics. {0} Details: {1}", result.Exception.Message, message);
                    }
                }
            }
            catch (Exception e)
            {
                Interlocked.Increment(ref _failedCount);
                _logger.LogException(e);

                // Double-checked under the lock, so only the first failing callback for a given
                // producer replaces it. Later callbacks from that same old producer no longer
                // match _producer and leave the new one alone.
                if (ReferenceEquals(_producer, sentProducer))
                {
                    lock (_syncObject)
                    {
                        if (ReferenceEquals(_producer, sentProducer))
                        {
                            _producer = _producerFactory.Create();
                        }
                    }
                }
            }
            finally
            {
                // Raised in finally, so Done fires even when logging or the producer replacement
                // throws.
                Done();
            }
        }

        /// <summary>
        /// Has DateTimeKind.Unspecified. The subtraction ignores kinds, so Created is taken as it
        /// is, with no time-zone conversion.
        /// </summary>
        static private DateTime UnixEpoch = new DateTime(1970, 1, 1);
        private void FillCommonFields(BaseObject statObject, BaseData data)
        {
            statObject.developer = ConvertGuidToString(StaticData.Developer);
            statObject.advertiser = ConvertGuidToString(data.Advertiser);
            statObject.campaign = ConvertGuidToString(data.Campaign);
            statObject.game = ConvertGuidToString(StaticData.Game);
            statObject.spot = ConvertGuidToString(data.Spot);
            statObject.asset = ConvertGuidToString(data.Asset);
            statObject.sex = StaticData.Sex;
            statObject.age = StaticData.Age;
            statObject.browser = StaticData.Browser;
            statObject.browser_ver = StaticData.BrowserVer;
            statObject.os = StaticData.Os;
            statObject.os_ver = StaticData.OsVer;
            statObject.mobile = StaticData.Mobile;
            // desktop is always the inverse of mobile.
            statObject.desktop = !StaticData.Mobile;
            statObject.country = StaticData.Country;
            statObject.ip_addr = data.IpAddr;
            // Whole seconds since 1970-01-01, cut down by the int cast. For example, 1970-01-02
            // 00:00:30.9 becomes 86430.
            statObject.created = (int)(data.Created - UnixEpoch).TotalSeconds;
            statObject.session = ConvertGuidToString(data.Session);
            statObject.device_id = StaticData.DeviceId;
            statObject.version = StaticData.Version;
            statObject.generic = data.Generic;
        }

        private string ConvertGuidToString(Guid guid)
        {
            // Guid.Empty becomes null, so ids left unset go out as null fields instead of a string
            // of zeros.
            return guid == Guid.Empty ? null : guid.ToString();
        }
    }
}
