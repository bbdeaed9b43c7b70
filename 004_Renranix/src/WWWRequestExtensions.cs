using System;
using Newtonsoft.Json;

namespace Renranix
{
    internal static class WWWRequestExtensions
    {
        private static readonly IDeserializeErrorHandler deserializeErrorHandler = new DefaultDeserializeErrorHandler();

        public static IDeserializeErrorHandler DeserializeErrorHandler
        {
            get { return deserializeErrorHandler; }
        }

        /// <summary>
        /// Reads the response text as JSON of T; text that does not read goes to onDeserializeError
        /// with the text, and onReceive is then not called.
        /// </summary>
        public static IWWWRequest DeserializeOnReceive<T>(this IWWWRequest request, Action<T> onReceive, Action<Exception, string> onDeserializeError)
        {
            return request.OnRawReceive(www =>
            {
                T result;
                try
                {
                    result = JsonConvert.DeserializeObject<T>(www.text);
                }
                catch (Exception e)
                {
                    onDeserializeError(e, www.text);
                    return;
                }
                onReceive(result);
            });
        }
    }
}
