// Stand-in for the ad platform's REST API and file host (the platform itself is not rebuilt).
// Serves on 127.0.0.1: POST /api/v1/sessions/, GET /api/v1/spots/{uid}/asset/, POST /api/v1/coupons/,
// and every other GET from the data folder. JSON names are snake_case; errors are
// {"detail": "...", "code": "..."}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace AdPlatform
{
    /// <summary>
    /// A coupon post the server received, with the status it answered.
    /// </summary>
    public class CouponPost
    {
        public string Asset;
        public string Session;
        public int StatusCode;
    }

    public class Server
    {
        /// <summary>
        /// The spot of the sample data folder.
        /// </summary>
        public const string SampleSpotUid = "4c5537b8-7b6a-4c52-8854-3c64dca5b3f5";

        /// <summary>
        /// The developer every new session belongs to.
        /// </summary>
        public const string DeveloperUid = "2d3f6a4e-1c5b-4f7e-9a8d-6b0e5c4d3a21";

        const string ApiPrefix = "/api/v1/";

        readonly string dataFolder;
        int port;
        HttpListener listener;
        Thread thread;
        readonly object sync = new object();
        readonly List<CouponPost> coupons = new List<CouponPost>();
        readonly List<string> sessions = new List<string>();

        /// <summary>
        /// Called with a line for each request (with its Game-UID header, if any), when set.
        /// </summary>
        public Action<string> Log;

        /// <summary>
        /// The sample data folder copied beside this assembly.
        /// </summary>
        public static string SampleDataFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "AdPlatformData"); }
        }

        public Server(string dataFolder, int port = 0)
        {
            this.dataFolder = Path.GetFullPath(dataFolder);
            this.port = port;
        }

        /// <summary>
        /// Base of the files, e.g. "http://127.0.0.1:5000/".
        /// </summary>
        public string HostUrl
        {
            get { return "http://127.0.0.1:" + port + "/"; }
        }

        /// <summary>
        /// What SDKConfig.ApiUrl takes, e.g. "http://127.0.0.1:5000/api/v1/".
        /// </summary>
        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + port + ApiPrefix; }
        }

        /// <summary>
        /// Coupons posted so far, in order.
        /// </summary>
        public List<CouponPost> Coupons
        {
            get { lock (sync) { return new List<CouponPost>(coupons); } }
        }

        /// <summary>
        /// Uids of the sessions created so far, in order.
        /// </summary>
        public List<string> Sessions
        {
            get { lock (sync) { return new List<string>(sessions); } }
        }

        public Server Start()
        {
            if (port == 0)
            {
                // HttpListener takes no port 0: ask the system for a free one.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            listener = new HttpListener();
            listener.Prefixes.Add(HostUrl);
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true, Name = "AdPlatform" };
            thread.Start();
            return this;
        }

        public void Stop()
        {
            listener.Close();
            thread.Join();
        }

        void Loop()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }

                int status;
                try
                {
                    status = Answer(request, response, body);
                }
                catch (Exception e) when (!(e is HttpListenerException || e is IOException))
                {
                    status = WriteJson(response, 500, Error(e.Message, "error"));
                }

                Log?.Invoke(request.HttpMethod + " " + request.Url.AbsolutePath + " -> " + status
                    + (body.Length > 0 ? " " + body : "")
                    + (request.Headers["Game-UID"] != null ? " Game-UID: " + request.Headers["Game-UID"] : ""));
                response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is IOException || e is ObjectDisposedException)
            {
                // The caller went away or the server stopped.
            }
        }

        int Answer(HttpListenerRequest request, HttpListenerResponse response, string body)
        {
            var path = request.Url.AbsolutePath;
            var method = request.HttpMethod;

            if (!path.StartsWith(ApiPrefix))
            {
                return method == "GET" ? ServeFile(response, path) : NotFound(response);
            }

            var route = path.Substring(ApiPrefix.Length).Split('/');
            // route of "spots/{uid}/asset/" is ["spots", uid, "asset", ""].
            if (method == "POST" && path == ApiPrefix + "sessions/")
            {
                return CreateSession(request, response, body);
            }
            if (method == "POST" && path == ApiPrefix + "coupons/")
            {
                return CreateCoupon(response, body);
            }
            if (method == "GET" && route.Length == 4 && route[0] == "spots" && route[2] == "asset" && route[3] == "")
            {
                return SpotAsset(response, route[1]);
            }
            return NotFound(response);
        }

        int CreateSession(HttpListenerRequest request, HttpListenerResponse response, string body)
        {
            var session = new JsonObject
            {
                ["uid"] = Guid.NewGuid().ToString(),
                ["sex"] = null,
                ["age"] = null,
                ["country"] = null,
                ["developer_uid"] = DeveloperUid,
                ["device_id"] = null,
                ["ip_addr"] = request.RemoteEndPoint.Address.ToString(),
            };
            // The fields the caller sent (device id and the like) come back as sent.
            if (body.Length > 0)
            {
                foreach (var field in JsonNode.Parse(body).AsObject())
                {
                    if (field.Key != "uid")
                    {
                        session[field.Key] = field.Value?.DeepClone();
                    }
                }
            }

            lock (sync)
            {
                sessions.Add((string)session["uid"]);
            }
            return WriteJson(response, 201, session);
        }

        int CreateCoupon(HttpListenerResponse response, string body)
        {
            var coupon = JsonNode.Parse(body).AsObject();
            var post = new CouponPost { Asset = Text(coupon["asset"]), Session = Text(coupon["session"]) };
            lock (sync)
            {
                // A coupon for the same asset and session was saved before.
                post.StatusCode = coupons.Exists(c => c.StatusCode == 201 && c.Asset == post.Asset && c.Session == post.Session)
                    ? 409
                    : 201;
                coupons.Add(post);
            }
            if (post.StatusCode == 409)
            {
                return WriteJson(response, 409, Error("Coupon already exists.", "coupon_exists"));
            }
            return WriteJson(response, 201, coupon);
        }

        int SpotAsset(HttpListenerResponse response, string spotUid)
        {
            Guid uid;
            if (!Guid.TryParse(spotUid, out uid))
            {
                return NotFound(response);
            }

            var file = Path.Combine(dataFolder, "spots", spotUid + ".json");
            if (!File.Exists(file))
            {
                return WriteJson(response, 404, Error("No assets for this spot.", "spot_assets_not_found"));
            }

            var asset = JsonNode.Parse(File.ReadAllText(file)).AsObject();
            // File and video paths in the data folder become URLs of this server.
            foreach (var name in new List<string>(FieldNames(asset)))
            {
                var value = Text(asset[name]);
                if ((name.StartsWith("file_") || name.StartsWith("video_")) && !string.IsNullOrEmpty(value) && !value.Contains("://"))
                {
                    asset[name] = HostUrl + value.TrimStart('/');
                }
            }
            return WriteJson(response, 200, asset);
        }

        int ServeFile(HttpListenerResponse response, string path)
        {
            var file = Path.Combine(dataFolder, Uri.UnescapeDataString(path).TrimStart('/'));
            if (!File.Exists(file))
            {
                return NotFound(response);
            }

            var bytes = File.ReadAllBytes(file);
            response.StatusCode = 200;
            response.ContentType = ContentType(file);
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            return 200;
        }

        int NotFound(HttpListenerResponse response)
        {
            return WriteJson(response, 404, Error("Not found.", "not_found"));
        }

        static JsonObject Error(string detail, string code)
        {
            return new JsonObject { ["detail"] = detail, ["code"] = code };
        }

        static int WriteJson(HttpListenerResponse response, int status, JsonNode json)
        {
            var bytes = Encoding.UTF8.GetBytes(json.ToJsonString());
            response.StatusCode = status;
            response.ContentType = "application/json";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            return status;
        }

        static IEnumerable<string> FieldNames(JsonObject json)
        {
            foreach (var field in json)
            {
                yield return field.Key;
            }
        }

        /// <summary>
        /// A string or number value as text; null for null or missing.
        /// </summary>
        static string Text(JsonNode node)
        {
            if (node == null)
            {
                return null;
            }
            return node.GetValueKind() == JsonValueKind.String ? (string)node : node.ToJsonString();
        }

        static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".json":
                    return "application/json";
                case ".png":
                    return "image/png";
                case ".jpg":
                    return "image/jpeg";
                default:
                    return "application/octet-stream";
            }
        }
    }
}
