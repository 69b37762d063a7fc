// Stand-in for the mobile football game's backend server, not the real server.
// A plain HTTP server on 127.0.0.1 with all state kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    public class StandInGameServer
    {
        private sealed class Account
        {
            public string OpenId;
            public int HasWithdrawal;
            public long Diamond;
            public long TodayIncrease;
            public DateTime TodayDate = DateTime.UtcNow.Date;
            public readonly List<(long Fee, string TimeFmt)> Records = new List<(long, string)>();
            public readonly HashSet<string> Orders = new HashSet<string>();
            public readonly int[] Videos = new int[3]; // csj, ylb, ylh
        }

        private sealed class Passport
        {
            public Account Owner;
            public DateTime ExpiresUtc;
            public bool Used;
        }

        private static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        private static readonly byte[] Png = BuildPng();

        private readonly object _lock = new object();
        private readonly Dictionary<string, string> _adDevices = new Dictionary<string, string>();
        private readonly Dictionary<string, int> _adViews = new Dictionary<string, int>();
        private readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> _tokens = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> _guests = new Dictionary<string, Account>();
        private readonly Dictionary<string, Passport> _passports = new Dictionary<string, Passport>();
        private HttpListener _listener;
        private Thread _loop;

        public StandInGameServer(int port) { Port = port; }

        public int Port { get; }

        public int ApkVersion { get; set; } = 104;

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Start()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            _listener.Start();
            _loop = new Thread(Loop) { IsBackground = true, Name = "StandInGameServer" };
            _loop.Start();
        }

        public void Stop()
        {
            var listener = _listener;
            _listener = null;
            if (listener == null) return;
            try { listener.Close(); } catch (ObjectDisposedException) { }
            _loop?.Join(2000);
        }

        private void Loop()
        {
            var listener = _listener;
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
                Task.Run(() => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var res = ctx.Response;
            string path = req.Url.AbsolutePath;
            int status = 200;
            try
            {
                byte[] body;
                if (!string.Equals(req.HttpMethod, "POST", StringComparison.OrdinalIgnoreCase))
                {
                    if (path.EndsWith(".apk", StringComparison.OrdinalIgnoreCase))
                    {
                        body = Encoding.UTF8.GetBytes($"APK stand-in for {path}");
                        res.ContentType = "application/vnd.android.package-archive";
                    }
                    else
                    {
                        body = Png;
                        res.ContentType = "image/png";
                    }
                }
                else
                {
                    JsonObject input = ReadBody(req);
                    string token = (req.Headers["Authorization"] ?? "").Trim();
                    JsonObject output;
                    lock (_lock) output = Dispatch(path.Trim('/').ToLowerInvariant(), input, token);
                    if (output == null)
                    {
                        status = 404;
                        output = Fail("not found");
                    }
                    body = Encoding.UTF8.GetBytes(output.ToJsonString(JsonOut));
                    res.ContentType = "application/json; charset=utf-8";
                }
                Send(res, status, body);
            }
            catch (ObjectDisposedException)
            {
                status = 0; // HttpListener already answered (e.g. 411 for a body-less PUT) and closed the response
            }
            catch (Exception e)
            {
                status = 500;
                Console.WriteLine($"error handling {path}: {e.Message}");
                try { Send(res, status, Encoding.UTF8.GetBytes(Fail("server error").ToJsonString(JsonOut))); } catch { }
            }
            Console.WriteLine($"{req.HttpMethod} {path} {status}");
        }

        private static void Send(HttpListenerResponse res, int status, byte[] body)
        {
            res.StatusCode = status;
            // HttpListener (managed, Linux) writes its own Date header; set it explicitly as well so it is
            // present on every platform. HttpListener keeps a single Date header either way.
            res.Headers.Set("Date", DateTime.UtcNow.ToString("r", CultureInfo.InvariantCulture));
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
            res.Close();
        }

        // Returns null for an unknown path (404). Called under _lock.
        private JsonObject Dispatch(string path, JsonObject input, string token)
        {
            switch (path)
            {
                case "stat/newuser":
                {
                    string adToken = NewToken();
                    _adDevices[adToken] = Str(input, "device_id") ?? "";
                    return Ok(new JsonObject { ["token"] = adToken });
                }
                case "stat/incview":
                {
                    string adToken = Str(input, "token") ?? "";
                    _adViews.TryGetValue(adToken, out int views);
                    _adViews[adToken] = ++views;
                    return Ok(new JsonObject { ["views"] = views });
                }
                case "conf/get":
                    return Ok(new JsonObject
                    {
                        ["ttRank"] = 1, ["wnRank"] = 2, ["gdtRank"] = 3, ["ksRank"] = 4, ["sigRank"] = 5,
                        ["ttNum"] = 3, ["wnNum"] = 2, ["gdtNum"] = 1, ["ksNum"] = 1, ["sigNum"] = 1,
                        ["ttTime"] = 30, ["wnTime"] = 20, ["gdtTime"] = 10, ["ksTime"] = 10, ["sigTime"] = 10,
                        ["zqcrDownLoadVersion"] = ApkVersion,
                        ["zqcrDownLoadUrl"] = $"http://127.0.0.1:{Port}/apk/football.apk",
                    });
                case "v2/wx/app/login":
                    return Login(Str(input, "code"));
                case "passport": case "passport/verify":
                    // Videos count before a WeChat login too: an unknown token is a guest of its own.
                    if (!_tokens.TryGetValue(token, out Account player) && !_guests.TryGetValue(token, out player))
                        _guests[token] = player = new Account { OpenId = "guest" };
                    return Authed(path, input, player);
                case "v2/game/data/set": case "v2/game/data/get": case "v5/qywx/pay": case "v2/qywx/query":
                    if (!_tokens.TryGetValue(token, out Account acc)) return Fail("token invalid");
                    RollDay(acc);
                    return Authed(path, input, acc);
                default:
                    return null;
            }
        }

        private JsonObject Login(string code)
        {
            if (string.IsNullOrEmpty(code)) return Fail("code missing");
            int dot = code.IndexOf('.');
            string openId = dot >= 0 ? code.Substring(0, dot) : code;
            if (!_accounts.TryGetValue(openId, out Account acc))
                _accounts[openId] = acc = new Account { OpenId = openId };
            string token = NewToken();
            _tokens[token] = acc;
            return Ok(new JsonObject
            {
                ["token"] = token,
                ["nickname"] = "微信用户" + (openId.Length > 6 ? openId.Substring(0, 6) : openId),
                ["avatar"] = $"http://127.0.0.1:{Port}/avatar/{openId}.png",
                ["game_data"] = new JsonObject { ["HasWithdrawal"] = acc.HasWithdrawal, ["Diamond"] = acc.Diamond },
            });
        }

        private JsonObject Authed(string path, JsonObject input, Account acc)
        {
            switch (path)
            {
                case "v2/game/data/set":
                {
                    long diamond = Num(input, "Diamond") ?? acc.Diamond;
                    if (diamond > acc.Diamond) acc.TodayIncrease += diamond - acc.Diamond;
                    acc.Diamond = diamond;
                    return Ok(null);
                }
                case "v2/game/data/get":
                    return Ok(new JsonObject
                    {
                        ["Diamond"] = acc.Diamond, ["Todaydiamond"] = acc.TodayIncrease, ["PayLevel"] = acc.Records.Count,
                        ["RemainCoupon"] = 0, ["TodayIncrCoupon"] = 0,
                    });
                case "v5/qywx/pay":
                {
                    string order = Str(input, "pay_order_no") ?? "";
                    long fee = Num(input, "fee") ?? 0;
                    if (order.Length > 0 && acc.Orders.Contains(order)) return Fail("订单重复");
                    if (fee <= 0) return Fail("fee invalid");
                    if (acc.Diamond < fee * 100) return Fail("余额不足");
                    acc.Diamond -= fee * 100;
                    acc.HasWithdrawal = 1;
                    Array.Clear(acc.Videos); // the videos count since the last withdrawal
                    if (order.Length > 0) acc.Orders.Add(order);
                    acc.Records.Add((fee, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
                    return Ok(new JsonObject { ["fee"] = fee, ["pay_order_no"] = order });
                }
                case "v2/qywx/query":
                {
                    var list = new JsonArray();
                    foreach (var r in acc.Records) list.Add(new JsonObject { ["fee"] = r.Fee, ["time_fmt"] = r.TimeFmt });
                    return Ok(new JsonObject { ["list"] = list });
                }
                case "passport":
                {
                    long expireIn = Num(input, "expire_in") ?? 20;
                    string passport = NewToken();
                    _passports[passport] = new Passport { Owner = acc, ExpiresUtc = DateTime.UtcNow.AddSeconds(expireIn) };
                    return Ok(new JsonObject { ["passport"] = passport });
                }
                default: // passport/verify
                {
                    long platform = Num(input, "ad_platform") ?? -1;
                    string key = Str(input, "passport") ?? "";
                    if (platform < 0 || platform > 2 || !_passports.TryGetValue(key, out Passport p)
                        || p.Owner != acc || p.Used || DateTime.UtcNow > p.ExpiresUtc)
                        return Fail("passport invalid");
                    p.Used = true;
                    acc.Videos[platform]++;
                    return Ok(new JsonObject
                    {
                        ["video_times_csj"] = acc.Videos[0], ["video_times_ylb"] = acc.Videos[1], ["video_times_ylh"] = acc.Videos[2],
                    });
                }
            }
        }

        private static void RollDay(Account acc)
        {
            var today = DateTime.UtcNow.Date;
            if (acc.TodayDate != today) { acc.TodayDate = today; acc.TodayIncrease = 0; }
        }

        private static JsonObject Ok(JsonObject data)
        {
            var o = new JsonObject { ["status"] = 1, ["message"] = "ok" };
            if (data != null) o["data"] = data;
            return o;
        }

        private static JsonObject Fail(string message) => new JsonObject { ["status"] = 0, ["message"] = message };

        private static string NewToken() => Guid.NewGuid().ToString("N");

        private static JsonObject ReadBody(HttpListenerRequest req)
        {
            string text;
            using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
            if (string.IsNullOrWhiteSpace(text)) return new JsonObject();
            try { return JsonNode.Parse(text) as JsonObject ?? new JsonObject(); }
            catch (JsonException) { return new JsonObject(); }
        }

        private static string Str(JsonObject o, string name)
        {
            if (!(o[name] is JsonValue v)) return null;
            var e = v.GetValue<JsonElement>();
            return e.ValueKind == JsonValueKind.String ? e.GetString()
                : e.ValueKind == JsonValueKind.Number ? e.GetRawText() : null;
        }

        // Lenient number: a JSON number or a numeric string; fractions are truncated.
        private static long? Num(JsonObject o, string name)
        {
            string s = Str(o, name);
            if (s == null) return null;
            if (long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
            if (double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return (long)d;
            return null;
        }

        // A valid 1x1 fully transparent RGBA PNG.
        private static byte[] BuildPng()
        {
            var ms = new MemoryStream();
            ms.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            WriteChunk(ms, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(new byte[] { 0, 0, 0, 0, 0 });
            WriteChunk(ms, "IDAT", z.ToArray());
            WriteChunk(ms, "IEND", Array.Empty<byte>());
            return ms.ToArray();
        }

        private static void WriteChunk(Stream s, string type, byte[] data)
        {
            var typed = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, typed, 0);
            Array.Copy(data, 0, typed, 4, data.Length);
            WriteUInt(s, (uint)data.Length);
            s.Write(typed);
            WriteUInt(s, Crc32(typed));
        }

        private static void WriteUInt(Stream s, uint v) =>
            s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });

        private static uint Crc32(byte[] bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
