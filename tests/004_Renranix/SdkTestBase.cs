using System;
using System.IO;
using System.Reflection;
using AdPlatform;
using KafkaBroker;
using Renranix;
using Renranix.Logging;
using UnityEngine;

namespace Tests.Sdk
{
    /// <summary>
    /// Runs the player against the AdPlatform and KafkaBroker stand-ins on loopback ports (one of
    /// each for the test run; the SDK reads the broker's address once). The platform's data folder
    /// is a copy of the sample one plus a spot whose file is broken.
    /// Standard output (where the SDK logs, and the broker from its own thread) is kept: see Log.
    /// </summary>
    public abstract class SdkTestBase : IDisposable
    {
        protected const string SampleAssetUid = "7bcdec13-9449-4dbe-9e49-fff34ad7fba0";
        protected const string BrokenSpotUid = "0b5e7e3c-2f51-4c1e-9d0a-7a51c0a4e6b2";

        /// <summary>The platform's data folder, a copy made for the test run.</summary>
        protected static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "adplatform-" + Guid.NewGuid().ToString("N"));
        protected static readonly Server Platform;
        protected static readonly Broker Broker;

        private readonly StringWriter log = new StringWriter();
        private readonly TextWriter synchronizedLog;
        private readonly TextWriter stdout = Console.Out;

        static SdkTestBase()
        {
            foreach (var file in Directory.GetFiles(Server.SampleDataFolder, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(DataFolder, Path.GetRelativePath(Server.SampleDataFolder, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            File.WriteAllBytes(Path.Combine(DataFolder, "files", "broken.selvirio"), new byte[] { 1, 2, 3, 4, 5 });
            File.WriteAllText(Path.Combine(DataFolder, "spots", BrokenSpotUid + ".json"),
                "{\"uid\": \"5d0c1a6e-0f6e-4c57-a3a4-0c2a4b7e9f10\", \"id\": 2, \"file_standalone\": \"files/broken.selvirio\"}");

            Platform = new Server(DataFolder).Start();
            Broker = new Broker(0).Start();
            Environment.SetEnvironmentVariable("RENRANIX_KAFKA_SERVERS", "127.0.0.1:" + Broker.Port);
        }

        protected SdkTestBase()
        {
            Environment.SetEnvironmentVariable("RENRANIX_API_URL", Platform.BaseUrl);
            PlayerHost.Reset();
            // The manager's singleton counts its destruction by Reset as the game quitting.
            var singleton = typeof(global::Utils.MonoBehaviourSingleton<RenranixManager, LoggerFactory>);
            singleton.GetField("applicationIsQuitting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            singleton.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            synchronizedLog = TextWriter.Synchronized(log);
            Console.SetOut(synchronizedLog);
            PlayerHost.Start();
        }

        public virtual void Dispose()
        {
            PlayerHost.Reset();
            Console.SetOut(stdout);
        }

        /// <summary>
        /// What standard output got so far, read under the lock its writers take.
        /// </summary>
        protected string Log
        {
            get
            {
                lock (synchronizedLog)
                {
                    return log.ToString();
                }
            }
        }

        internal static GameSessionResolver Resolver(RenranixManager manager)
        {
            return (GameSessionResolver)typeof(RenranixManager)
                .GetField("gameSessionResolver", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
        }
    }
}
