/*
 * Collects from a finished WWW request the URL, the error text, the status parsed from the STATUS
 * header and, when the body is a JSON object, its code and detail, then formats them for the
 * network log. Everything is read once in the constructor, so the object is a snapshot. Parsing
 * failures leave defaults instead of throwing.
 */
using System;
using Newtonsoft.Json.Linq;
using Renranix.Logging;
using UnityEngine;

namespace Renranix.Api
{
    /// <summary>
    /// What went wrong with a request to the ad platform: the HTTP status, and the error body's
    /// code and detail when the platform sent one.
    /// </summary>
    internal class QueryErrorDetails
    {
        public enum ApiErrorCode
        {
            Unknown,
            NotFound,
            SpotAssetsNotFound
        }

        private static ILogger logger = LoggerFactory.Get(typeof(QueryErrorDetails));

        /// <summary>
        /// Stays Unknown, the enum's first value, unless the body names one of the two known codes.
        /// </summary>
        public ApiErrorCode Code { get; private set; }

        public string Detail { get; private set; }

        /// <summary>
        /// 0 when no response came.
        /// </summary>
        public int ResponseStatusCode { get; private set; }

        private readonly string url;
        private readonly string error;

        public QueryErrorDetails(WWW www)
        {
            url = www.url;
            error = www.error;

            string status;
            if (www.responseHeaders != null && www.responseHeaders.TryGetValue("STATUS", out status))
            {
                // e.g. "HTTP/1.1 404 Not Found"
                var parts = status.Split(' ');
                int code;
                // The second token is the number; a status line with fewer parts or a non-numeric
                // token leaves 0.
                if (parts.Length > 1 && int.TryParse(parts[1], out code))
                {
                    ResponseStatusCode = code;
                }
            }

            try
            {
                // An empty or non-JSON body makes Parse throw, which is caught below. A missing
                // key yields null for Detail and no code match.
                var body = JObject.Parse(www.text);
                Detail = (string)body["detail"];
                switch ((string)body["code"])
                {
                    case "not_found":
                        Code = ApiErrorCode.NotFound;
                        break;
                    case "spot_assets_not_found":
                        Code = ApiErrorCode.SpotAssetsNotFound;
                        break;
                }
            }
            catch (Exception)
            {
                // No error body: code and detail stay unknown.
            }
        }

        public override string ToString()
        {
            return string.Format("Request: {0}{1}Status: {2}, Error: {3}{1}Code: {4}, Detail: {5}",
                url, Environment.NewLine, ResponseStatusCode, error, Code, Detail);
        }

        /// <summary>
        /// Always logs at Error level, with the caller's message on the line before the details.
        /// </summary>
        public void LogError(string message)
        {
            logger.LogFormat(LogTag.Net, LogType.Error, "{0}{1}{2}", message, Environment.NewLine, ToString());
        }

        /// <summary>
        /// Logs the details only, at the level the caller picks.
        /// </summary>
        public void LogError(LogType logType)
        {
            logger.Log(LogTag.Net, logType, ToString());
        }
    }
}
