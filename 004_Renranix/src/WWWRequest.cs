/*
 * Builds a request fluently with Make and the setters, then sends it when the caller runs the Send
 * coroutine. Each setter returns the same instance, so calls chain. Nothing goes out until Send's
 * enumerator is first advanced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

namespace Renranix
{
    /// <summary>
    /// A GET request, or a POST once post data is set. A response with an error goes to the error
    /// handlers, any other to the receive handlers.
    /// </summary>
    internal class WWWRequest : IWWWRequest
    {
        private readonly string url;
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        private byte[] postData;
        private Action<WWW> onReceive;
        private Action<WWW> onError;

        private WWWRequest(string url)
        {
            this.url = url;
        }

        public static IWWWRequest Make(string url)
        {
            return new WWWRequest(url);
        }

        public IWWWRequest SetHeaders(params KeyValuePair<string, string>[] headers)
        {
            foreach (var header in headers)
            {
                // A repeated key overwrites, so the last value set wins.
                this.headers[header.Key] = header.Value;
            }
            return this;
        }

        public IWWWRequest SetJsonPostData(object data)
        {
            // Serialized by Json.NET with default settings and encoded as UTF-8; a later call
            // replaces the body.
            postData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
            return this;
        }

        public IWWWRequest OnRawReceive(Action<WWW> onReceive)
        {
            // Handlers are combined, so each registered one runs, in order of registration.
            this.onReceive += onReceive;
            return this;
        }

        public IWWWRequest OnRequestErrorRaw(Action<WWW> onError)
        {
            this.onError += onError;
            return this;
        }

        public IEnumerator Send()
        {
            var www = new WWW(url, postData, headers);
            yield return www;

            // A null or empty error counts as success; when no handler is registered for the
            // outcome, the response is dropped.
            if (!string.IsNullOrEmpty(www.error))
            {
                if (onError != null)
                {
                    onError(www);
                }
            }
            else if (onReceive != null)
            {
                onReceive(www);
            }
        }
    }
}
