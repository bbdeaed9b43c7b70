// Stand-in for UnityEngine.WWW: real HTTP through HttpClient, started at once; a coroutine
// that yields it waits until it is done. As in Unity, error is null on success, "<code> <reason>" for
// an HTTP error status (the body stays readable), the failure's message when no answer came; the
// response headers carry "STATUS" = "HTTP/1.1 <code> <reason>".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient client = new HttpClient();

        private readonly object gate = new object();
        private volatile bool done;
        // As in Unity, a request is never done in the frame that made it, however fast the answer.
        private readonly int startFrame = Time.frameCount;
        private byte[] responseBytes = new byte[0];
        private string responseError;
        private Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A POST when there is data, else a GET; the headers go with it.</summary>
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            var request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
                request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            }
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    if (request.Content != null && header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    {
                        request.Content.Headers.Remove(header.Key);
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    else
                    {
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
            }
            Task.Run(() => Send(request));
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return done && Time.frameCount > startFrame; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        public string error
        {
            get
            {
                lock (gate)
                {
                    return done ? responseError : null;
                }
            }
        }

        public byte[] bytes
        {
            get
            {
                lock (gate)
                {
                    return done ? responseBytes : new byte[0];
                }
            }
        }

        /// <summary>The body as UTF-8 text (a leading byte order mark dropped).</summary>
        public string text
        {
            get
            {
                byte[] body = bytes;
                int start = body.Length >= 3 && body[0] == 0xEF && body[1] == 0xBB && body[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(body, start, body.Length - start);
            }
        }

        /// <summary>A new texture from the body (PNG or JPG) at each call, as in Unity.</summary>
        public Texture2D texture
        {
            get
            {
                var result = new Texture2D(2, 2);
                result.LoadImage(bytes);
                return result;
            }
        }

        public Dictionary<string, string> responseHeaders
        {
            get
            {
                lock (gate)
                {
                    return done ? new Dictionary<string, string>(headers, StringComparer.OrdinalIgnoreCase) : new Dictionary<string, string>();
                }
            }
        }

        public static string EscapeURL(string s)
        {
            return EscapeURL(s, Encoding.UTF8);
        }

        /// <summary>Spaces become "+", other reserved characters %xx in lower-case hex, as Unity writes them.</summary>
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null)
            {
                return null;
            }
            var result = new StringBuilder();
            foreach (byte b in e.GetBytes(s))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || "-_.!*'()".IndexOf(c) >= 0)
                {
                    result.Append(c);
                }
                else if (c == ' ')
                {
                    result.Append('+');
                }
                else
                {
                    result.Append('%').Append(b.ToString("x2"));
                }
            }
            return result.ToString();
        }

        private async Task Send(HttpRequestMessage request)
        {
            byte[] body = new byte[0];
            string failure = null;
            var received = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    int code = (int)response.StatusCode;
                    string reason = string.IsNullOrEmpty(response.ReasonPhrase)
                        ? System.Text.RegularExpressions.Regex.Replace(response.StatusCode.ToString(), "(?<=[a-z])(?=[A-Z])", " ")
                        : response.ReasonPhrase;
                    foreach (var header in response.Headers.Concat(response.Content.Headers))
                    {
                        received[header.Key] = string.Join(", ", header.Value);
                    }
                    received["STATUS"] = "HTTP/1.1 " + code + " " + reason;
                    if (code >= 400)
                    {
                        failure = code + " " + reason;
                    }
                }
            }
            catch (Exception e)
            {
                body = new byte[0];
                failure = e.InnerException != null ? e.InnerException.Message : e.Message;
            }
            lock (gate)
            {
                responseBytes = body;
                responseError = failure;
                headers = received;
                done = true;
            }
        }
    }
}
