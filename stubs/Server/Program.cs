// Stand-in for the vendor's web server (not the real service), written for this project.
// Usage: mono Server.exe <port> [update-folder] [update-version] [--test]
// Listens on http://127.0.0.1:<port>/ and answers every call the program makes from state kept in
// memory for the run. On port 443 it listens over HTTPS (certificate in ~/.config/.mono/httplistener)
// and also answers the absolute update check (hosts entry www.update-vendor.example -> 127.0.0.1).
// Only with --test, as the tests start it, does it serve the /test/ paths that set a balance, mark
// an event paid or deliver an SMS reply.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace Server
{
    // A handler's refusal; rendered as the failure body of the path's style.
    public class Refuse : Exception
    {
        public Refuse(string message) : base(message) { }
    }

    // A reply sent as it is (no envelope).
    public class Raw
    {
        public byte[] Body;
        public string ContentType = "application/json; charset=utf-8";
        public int Status = 200;
        public Raw(string json) { Body = Encoding.UTF8.GetBytes(json); }
        public Raw(byte[] body, string type) { Body = body; ContentType = type; }
    }

    public class UploadPart
    {
        public string FileName;
        public byte[] Data;
    }

    public class Req
    {
        public List<KeyValuePair<string, string>> Params = new List<KeyValuePair<string, string>>();
        public List<UploadPart> Files = new List<UploadPart>();
        public Account User;
        public Spot Spot;
        public string Host;
        public string Path;

        public string P(string key)
        {
            foreach (var p in Params)
            {
                if (string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    return p.Value;
                }
            }
            return null;
        }

        public string S(string key) => P(key) ?? "";
        public long L(string key) => long.TryParse(P(key), out long v) ? v : 0;
        public int I(string key) => int.TryParse(P(key), out int v) ? v : 0;
        public decimal D(string key) => decimal.TryParse(P(key), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal v) ? v : 0;
    }

    public static partial class Program
    {
        public static readonly object Lock = new object();
        public static string UploadDir;
        public static string UpdateZip;
        public static string UpdateVersion = "1.0.9.0";
        public static bool TestPaths;
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { DateFormatString = "yyyy-MM-ddTHH:mm:ss" };

        // access: S signed, U unsigned, D station (spot param) or signed, L login (timestamp only).
        // style: b = bool "success" key; s = the client looks for the word "failure" ({"result":"failure"}).
        class Route
        {
            public char Access, Style;
            public Func<Req, object> Handler;
        }

        static readonly Dictionary<string, Route> routes = new Dictionary<string, Route>(StringComparer.OrdinalIgnoreCase);

        static void Map(string path, string mode, Func<Req, object> handler)
        {
            // The /test/ paths are only there when the tests start the server with --test.
            if (!TestPaths && path.StartsWith("/test/"))
            {
                return;
            }
            routes[path] = new Route { Access = mode[0], Style = mode[1], Handler = handler };
        }

        public static string Json(object o) => JsonConvert.SerializeObject(o, settings);

        static int Main(string[] args)
        {
            TestPaths = args.Contains("--test");
            args = args.Where(a => a != "--test").ToArray();
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            if (args.Length > 2)
            {
                UpdateVersion = args[2];
            }
            UploadDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "talvoZoServer-" + port + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(UploadDir);
            UpdateZip = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "talvoZoServer-update-" + port + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".zip");
            if (args.Length > 1 && Directory.Exists(args[1]))
            {
                ZipFile.CreateFromDirectory(args[1], UpdateZip);
            }
            else
            {
                using (ZipFile.Open(UpdateZip, ZipArchiveMode.Create)) { }
            }
            MapAll();

            HttpListener listener = Listen(port, true) ?? Listen(port, false);
            if (listener == null)
            {
                return 1;
            }
            Console.WriteLine("Server stand-in listening on " + listener.Prefixes.First() + " (uploads in " + UploadDir + ")");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        static HttpListener Listen(int port, bool withVendorHost)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add((port == 443 ? "https" : "http") + "://127.0.0.1:" + port + "/");
            if (withVendorHost && port == 443)
            {
                listener.Prefixes.Add("https://www.update-vendor.example/");
            }
            try
            {
                listener.Start();
                return listener;
            }
            catch (Exception ex)
            {
                Console.WriteLine((withVendorHost && port == 443 ? "www.update-vendor.example not served (no hosts entry?): " : "cannot listen: ") + ex.Message);
                listener.Close();
                return null;
            }
        }

        static void Handle(HttpListenerContext ctx)
        {
            var request = ctx.Request;
            var response = ctx.Response;
            int status = 200;
            Raw reply;
            try
            {
                var r = Parse(request);
                if (!routes.TryGetValue(r.Path, out Route route))
                {
                    route = r.Path.StartsWith("/upload/", StringComparison.OrdinalIgnoreCase) ? new Route { Access = 'U', Style = 'b', Handler = ServeUpload } : null;
                }
                if (route == null)
                {
                    status = 404;
                    reply = new Raw(Json(new { success = false, data = new { error = "not found: " + r.Path } }));
                }
                else
                {
                    lock (Lock)
                    {
                        reply = Run(route, r, response, ref status);
                    }
                }
            }
            catch (Exception ex)
            {
                status = 500;
                reply = new Raw(Json(new { result = "failure", data = new { error = ex.Message } }));
                Console.WriteLine(ex);
            }
            Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath + " -> " + status);
            try
            {
                response.StatusCode = status;
                response.ContentType = reply.ContentType;
                response.ContentLength64 = reply.Body.Length;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                response.OutputStream.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("write failed: " + ex.Message);
            }
        }

        static Raw Run(Route route, Req r, HttpListenerResponse response, ref int status)
        {
            if (route.Access == 'S' || route.Access == 'L' || (route.Access == 'D' && r.P("spot") == null))
            {
                if (long.TryParse(r.P("oauth_timestamp"), out long ts) && Math.Abs(ts - DateTimeOffset.UtcNow.ToUnixTimeSeconds()) > 600)
                {
                    status = 401;
                    response.AddHeader("WWW-Authenticate", "OAuth oauth_problem=\"timestamp_refused\"");
                    return new Raw(Json(new { result = "failure", data = new { error = "timestamp_refused" } }));
                }
                if (route.Access != 'L' && !Db.Tokens.TryGetValue(r.S("oauth_token"), out r.User))
                {
                    status = 401;
                    response.AddHeader("WWW-Authenticate", "OAuth oauth_problem=\"token_rejected\"");
                    return new Raw(Json(new { result = "failure", data = new { error = "token_rejected" } }));
                }
            }
            try
            {
                if (route.Access == 'D' && r.User == null)
                {
                    r.Spot = Db.Spots.FirstOrDefault(s => s.SpotId == r.L("spot")) ?? throw new Refuse("扫描点不存在，请重新登录");
                }
                object data = route.Handler(r);
                if (data is Raw raw)
                {
                    status = raw.Status;
                    return raw;
                }
                return new Raw(Json(new { success = true, data }));
            }
            catch (Refuse ex)
            {
                object body = route.Style == 'b' ? (object)new { success = false, data = new { error = ex.Message } } : new { result = "failure", data = new { error = ex.Message } };
                return new Raw(Json(body));
            }
        }

        // Query first, then the urlencoded or multipart body; Req.P takes the first value.
        static Req Parse(HttpListenerRequest request)
        {
            var r = new Req { Host = request.Headers["Host"] ?? request.Url.Authority, Path = request.Url.AbsolutePath };
            string raw = request.RawUrl ?? "";
            int q = raw.IndexOf('?');
            if (q >= 0)
            {
                AddPairs(r.Params, raw.Substring(q + 1));
            }
            if (!request.HasEntityBody)
            {
                return r;
            }
            byte[] body;
            using (var ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            string type = request.ContentType ?? "";
            if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                ParseMultipart(r, body, type.Substring(type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase) + 9).Trim('"'));
            }
            else
            {
                AddPairs(r.Params, Encoding.UTF8.GetString(body));
            }
            return r;
        }

        static void AddPairs(List<KeyValuePair<string, string>> list, string text)
        {
            foreach (string pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                list.Add(new KeyValuePair<string, string>(Unescape(kv[0]), kv.Length > 1 ? Unescape(kv[1]) : ""));
            }
        }

        static string Unescape(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

        static void ParseMultipart(Req r, byte[] body, string boundary)
        {
            byte[] marker = Encoding.ASCII.GetBytes("--" + boundary);
            int pos = IndexOf(body, marker, 0);
            while (pos >= 0)
            {
                int start = pos + marker.Length;
                if (start + 2 > body.Length || (body[start] == '-' && body[start + 1] == '-'))
                {
                    break;
                }
                start += 2;
                int next = IndexOf(body, marker, start);
                if (next < 0)
                {
                    break;
                }
                int headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                string head = Encoding.UTF8.GetString(body, start, headEnd - start);
                int dataStart = headEnd + 4, dataLen = next - 2 - dataStart;
                var data = new byte[Math.Max(0, dataLen)];
                Array.Copy(body, dataStart, data, 0, data.Length);
                string name = HeaderValue(head, "name"), fileName = HeaderValue(head, "filename");
                if (fileName != null)
                {
                    r.Files.Add(new UploadPart { FileName = System.IO.Path.GetFileName(fileName.Replace('\\', '/')), Data = data });
                }
                else if (name != null)
                {
                    r.Params.Add(new KeyValuePair<string, string>(name, Encoding.UTF8.GetString(data)));
                }
                pos = next;
            }
        }

        static string HeaderValue(string head, string key)
        {
            string token = " " + key + "=\"";
            int i = head.IndexOf(token, StringComparison.OrdinalIgnoreCase);
            if (i < 0)
            {
                token = ";" + key + "=\"";
                i = head.IndexOf(token, StringComparison.OrdinalIgnoreCase);
            }
            if (i < 0)
            {
                return null;
            }
            i += token.Length;
            return head.Substring(i, head.IndexOf('"', i) - i);
        }

        static int IndexOf(byte[] hay, byte[] needle, int from)
        {
            for (int i = from; i <= hay.Length - needle.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && hay[i + j] == needle[j])
                {
                    j++;
                }
                if (j == needle.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        // FILE: raw bytes of an upload ("/upload/<id><ext>").
        static object ServeUpload(Req r)
        {
            string file = System.IO.Path.Combine(UploadDir, System.IO.Path.GetFileName(r.Path));
            if (!File.Exists(file))
            {
                return new Raw(Json(new { success = false, data = new { error = "文件不存在" } })) { Status = 404 };
            }
            return new Raw(File.ReadAllBytes(file), "application/octet-stream");
        }
    }
}
