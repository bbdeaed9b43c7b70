/*
 * Sends engagement records through a StatApiClient to an in-process Kafka broker and checks what
 * lands there. StatBroker starts the broker and points the client at the broker's port. Each
 * finished send raises the client's Done event, which releases a semaphore. Received waits on that
 * semaphore, then decodes every MessagePack message on a topic into a map. Each test class builds
 * its own StatBroker and disposes it, so the client counters and the stored messages start empty
 * for every test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using KafkaBroker;
using Renranix.API.Model;
using Renranix.Kafka.Produce;
using Renranix.StatApi.Client;
using Renranix.StatApi.Models;
using Renranix.Statistics;
using Xunit;

namespace Tests.Renranix
{
    /// <summary>
    /// A StatApiClient on the broker replacement, and what arrives there.
    /// </summary>
    internal sealed class StatBroker : IDisposable
    {
        public const string AssetUid = "0b5c2c1e-3d4f-4a5b-8c6d-7e8f9a0b1c2d";
        public const string SpotUid = "4c5537b8-7b6a-4c52-8854-3c64dca5b3f5";
        public const string SessionUid = "9e8d7c6b-5a49-4837-a625-14f3e2d1c0b9";

        /// <summary>
        /// The broker is given port 0, and the client is pointed at whatever Broker.Port reports
        /// once the broker has started.
        /// </summary>
        public readonly Broker Broker = new Broker(0).Start();
        public readonly StatApiClient Client;
        /// <summary>
        /// Starts at zero and gains one count for each finished send, whether it succeeded or
        /// failed, so Received can wait for a given number of sends.
        /// </summary>
        private readonly SemaphoreSlim sent = new SemaphoreSlim(0);

        public static readonly SessionInfo Session = new SessionInfo { Uid = SessionUid, IpAddr = "127.0.0.1" };

        public static readonly AssetInfo Asset = new AssetInfo { Uid = AssetUid, CampaignUid = "c0ffee00-1111-4222-8333-944455556666", AdvertiserUid = "" };

        public StatBroker()
        {
            var settings = new ProducerSettings { ClientId = "renranix_unity_sdk" };
            settings.Bootstrap.Servers.Add("127.0.0.1:" + Broker.Port);
            Client = new StatApiClient(settings, new StaticData
            {
                Game = Guid.Parse("11111111-2222-4333-8444-555555555555"),
                Sex = 'f',
                Age = 30,
                Os = "Linux",
                Mobile = false,
                Version = "1.0",
                DeviceId = "device"
            });
            Client.Done += () => sent.Release();
        }

        /// <summary>
        /// Waits for count more sends to end and gives the maps that arrived on the topic.
        /// </summary>
        public List<Dictionary<object, object>> Received(string topic, int count = 1)
        {
            for (var i = 0; i < count; i++)
            {
                // Each send gets ten seconds; a send that never raises Done fails the test here
                // instead of hanging it.
                Assert.True(sent.Wait(10000), "the send does not end");
            }

            lock (Broker.Messages)
            {
                // Returns every message on the topic since the broker started, not only those of
                // the awaited sends, so a later call also includes earlier messages.
                return Broker.Messages.Where(m => m.Topic == topic)
                    .Select(m => global::MessagePack.MessagePackSerializer.Deserialize<Dictionary<object, object>>(m.Value))
                    .ToList();
            }
        }

        public void Dispose()
        {
            Broker.Stop();
        }
    }

    public class StatApiClientTests : IDisposable
    {
        private readonly StatBroker stat = new StatBroker();

        public void Dispose()
        {
            stat.Dispose();
        }

        [Fact]
        public void EngagementArrivesAsAMapOfItsFields()
        {
            var data = StatApiBridge.CreateEngagementData(StatBroker.Asset, Guid.Parse(StatBroker.SpotUid), StatBroker.Session, "smarttab", 12);
            stat.Client.Send(data);

            var map = Assert.Single(stat.Received("engagement"));
            Assert.Equal(1, stat.Client.SucceedCount);
            // 24 is the whole field count of the map, so an added or dropped field fails here even
            // when the checked fields still match.
            Assert.Equal(24, map.Count);
            Assert.Equal("smarttab", map["action"]);
            Assert.Equal(12L, Convert.ToInt64(map["duration"]));
            Assert.Equal(0L, Convert.ToInt64(map["price"]));
            Assert.Equal(StatBroker.AssetUid, map["asset"]);
            Assert.Equal(StatBroker.SpotUid, map["spot"]);
            Assert.Equal(StatBroker.SessionUid, map["session"]);
            Assert.Equal("c0ffee00-1111-4222-8333-944455556666", map["campaign"]);
            // No advertiser and no developer: sent as nil rather than as an all-zero uid.
            Assert.Null(map["advertiser"]);
            Assert.Null(map["developer"]);
            // Sex travels as the numeric code of the char. The integer fields are widened with
            // Convert so the test does not depend on which integer type each value decodes to.
            Assert.Equal((long)'f', Convert.ToInt64(map["sex"]));
            Assert.Equal(30L, Convert.ToInt64(map["age"]));
            // StaticData sets only Mobile, yet desktop arrives true beside mobile false.
            Assert.Equal(false, map["mobile"]);
            Assert.Equal(true, map["desktop"]);
            Assert.Equal(false, map["generic"]);
            Assert.Equal("127.0.0.1", map["ip_addr"]);
            // created is in Unix seconds and must fall within the minute before this check.
            Assert.InRange(Convert.ToInt64(map["created"]), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        }

        [Fact]
        public void ABrokerErrorIsCountedAndTheNextSendArrives()
        {
            // The broker fails one request with this code. The first Send's Done still fires,
            // nothing reaches the topic and ErrorCount becomes 1.
            stat.Broker.FailCode = 6;
            stat.Broker.FailCount = 1;
            var data = StatApiBridge.CreateEngagementData(StatBroker.Asset, Guid.Empty, StatBroker.Session, "video", 3);

            stat.Client.Send(data);
            Assert.Empty(stat.Received("engagement"));
            Assert.Equal(1, stat.Client.ErrorCount);

            // The same data is sent again and the broker now accepts it. The failed send left no
            // message, so Received finds a single one.
            stat.Client.Send(data);
            var map = Assert.Single(stat.Received("engagement"));
            Assert.Equal(1, stat.Client.SucceedCount);
            Assert.Equal("video", map["action"]);
            // An unknown spot is sent as nil.
            Assert.Null(map["spot"]);
        }
    }
}
