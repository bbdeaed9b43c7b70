/*
 * Central constants for the SDK: timing intervals, Kafka and API endpoints, shader names and the
 * render texture size.
 */
using System;
using System.Collections.Generic;

namespace Renranix
{
    class SDKConfig
    {
        public const float StatCalculationFrequencySeconds = 1f;
        public const float AdSpotTrackerFrequencySeconds = 0.15f;
        public const uint StatDataSendingFrequencySeconds = 5;
        public const float MinNumOfPixelsAccauntedAsVisible = 6;

        /// <summary>
        /// A comma-separated RENRANIX_KAFKA_SERVERS value replaces the built-in list and is read
        /// once, when the class is first used. Split does not trim, so "a, b" yields "a" and " b".
        /// </summary>
        public static readonly ICollection<string> KafkaServers = Environment.GetEnvironmentVariable("RENRANIX_KAFKA_SERVERS")?.Split(',') ?? new string[] { "kafka1-prod.service.example", "kafka2-prod.service.example" };
        /// <summary>
        /// Unlike KafkaServers, this re-reads the environment on every access.
        /// </summary>
        public static string ApiUrl => Environment.GetEnvironmentVariable("RENRANIX_API_URL") ?? "https://api.service.example/api/v1/";

        public const string KafkaClientId = "renranix_unity_sdk";

        public const string RenranixStatCalculationShaderName = "Custom/RenranixReplacementShader";
        public const string RenranixAdSpotTrackerShaderName = "Custom/RenranixAdSpotTracker";

        public const string HelpBaseURL = "http://docs.service.example/articles/";

        public const int RenderTextureWidth = 128;
        public const int RenderTextureHeight = 64;
    }
}
