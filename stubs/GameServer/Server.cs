// Stand-in for the game's servers (the login server, the cluster list and the game server that
// NetWorkManage.cs and Iap.cs post to): a plain HttpListener on 127.0.0.1 that answers each path from the
// request it gets. Requests carry the form field "p", the game's Base64 variant of a JSON object; answers
// are {"type":"success","data":...} or {"type":"error","msg":...}. Tokens are derived from the device the
// request names. Exchange codes and paid receipts are only those the caller gives it (AddCode,
// AcceptReceipt): every other receipt answers unpaid. Point the WWW stand-in at it with GAME_SERVER_URL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public static class Server
    {
        sealed class Code { public int uses; public int limit; public (int item, int count)[] grant; }

        static HttpListener listener;
        static readonly object gate = new object();
        static readonly Dictionary<string, string> users = new Dictionary<string, string>();   // accessToken -> userToken
        static readonly HashSet<string> charged = new HashSet<string>();                         // userTokens with a paid charge
        static readonly Dictionary<string, Code> codes = new Dictionary<string, Code>();
        static readonly Dictionary<string, string> paidReceipts = new Dictionary<string, string>(); // receipt -> productId

        /// <summary>Starts the server on 127.0.0.1 (port 0: any free port), empty, and returns its base URL.</summary>
        public static string Start(int port = 0)
        {
            Stop();
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            string url = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(url + "/");
            listener.Start();
            HttpListener own = listener;
            new Thread(() => Serve(own)) { IsBackground = true }.Start();
            return url;
        }

        /// <summary>Stops the server and forgets its users, codes and receipts.</summary>
        public static void Stop()
        {
            listener?.Close();
            listener = null;
            lock (gate) { users.Clear(); charged.Clear(); codes.Clear(); paidReceipts.Clear(); }
        }

        /// <summary>An exchange code that grants (item id, count) pairs, good for limit uses. Item ids are the
        /// game's ItemType values, 10 the level unlock and 11, 12 the heroes.</summary>
        public static void AddCode(string code, int limit, params (int item, int count)[] grant)
        {
            lock (gate) codes[code] = new Code { limit = limit, grant = grant };
        }

        /// <summary>Makes the store answer paid for this receipt, bought as productId.</summary>
        public static void AcceptReceipt(string receipt, string productId)
        {
            lock (gate) paidReceipts[receipt] = productId;
        }

        static void Serve(HttpListener own)
        {
            while (own.IsListening)
            {
                HttpListenerContext context;
                try { context = own.GetContext(); } catch (Exception) { return; }
                try { Answer(context); } catch (Exception) { context.Response.StatusCode = 500; }
                context.Response.Close();
            }
        }

        static void Answer(HttpListenerContext context)
        {
            string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string p = body.Split('&').Select(f => f.Split('=', 2))
                .Where(kv => kv.Length == 2 && kv[0] == "p")
                .Select(kv => WebUtility.UrlDecode(kv[1])).FirstOrDefault();
            JsonNode answer;
            lock (gate)
            {
                if (p == null) answer = Error("PARAM_MISSING");
                else answer = Reply(context.Request.Url, JsonNode.Parse(Decode(p)).AsObject());
            }
            if (answer == null) { context.Response.StatusCode = 404; return; }
            byte[] bytes = Encoding.UTF8.GetBytes(answer.ToJsonString());
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        static JsonNode Reply(Uri url, JsonObject q)
        {
            string Field(string name) => q[name]?.GetValue<string>() ?? string.Empty;
            string userToken = "U" + Hash(Field("appKey") + "|" + Field("deviceId"));
            users.TryGetValue(Field("accessToken"), out string user);
            switch (url.AbsolutePath)
            {
                case "/quick_login":
                    string accessToken = "A" + Hash(userToken);
                    users[accessToken] = userToken;
                    return Success(new JsonObject { ["accessToken"] = accessToken, ["userToken"] = userToken });
                case "/auto_login":
                    if (user == null) return Error("ACCESSTOKEN_INVALID");
                    return Success(new JsonObject { ["accessToken"] = Field("accessToken"), ["userToken"] = user });
                case "/clusters":
                    // Iap.cs, whose app key is not one of NetWorkManage's "com.example." keys, reads the older
                    // list: numbered fields, "1" being the server's URL.
                    if (!Field("appKey").StartsWith("com.example."))
                    {
                        var fields = new JsonObject { ["0"] = "tw", ["1"] = url.GetLeftPart(UriPartial.Authority) };
                        for (int i = 2; i < 18; i++) fields[i.ToString()] = string.Empty;
                        return new JsonObject { ["type"] = "success",
                            ["data"] = new JsonObject { ["cooperateId"] = Field("appChannel"), ["cluster"] = new JsonArray(fields) } };
                    }
                    return Success(new JsonArray(new JsonObject {
                        ["title"] = Field("appKey").EndsWith(".cn") ? "cn" : "tw",
                        ["server"] = url.Host, ["port"] = url.Port, ["enableExchange"] = true }));
                case "/login":
                    if (user == null) return Error("ACCESSTOKEN_INVALID");
                    return Success(new JsonObject { ["firstCharged"] = charged.Contains(user) });
                case "/reward_login":
                    if (user == null) return Error("ACCESSTOKEN_INVALID");
                    return Success(new JsonObject { ["rs"] = Field("rq") });
                case "/exchange":
                    if (Field("userToken") != userToken) return Error("USERTOKEN_INVALID");
                    if (!codes.TryGetValue(Field("code"), out Code code)) return Error("EXCHANGECODEKEY_MISSING");
                    if (code.uses >= code.limit) return Error("EXCHANGECODEKEY_LIMIT");
                    code.uses++;
                    var details = new JsonArray(code.grant.Select(g => (JsonNode)new JsonArray(g.item, g.count, string.Empty)).ToArray());
                    return Success(new JsonObject { ["rs"] = Field("rq"), ["exchangeDetails"] = details.ToJsonString() });
                case "/apple_charge":
                    if (user == null) return Error("ACCESSTOKEN_INVALID");
                    bool paid = paidReceipts.TryGetValue(Field("receipt"), out string productId);
                    if (paid) { paidReceipts.Remove(Field("receipt")); charged.Add(user); }
                    return Success(new JsonObject { ["verified"] = paid, ["rs"] = Field("rq"), ["productId"] = productId ?? string.Empty,
                        ["firstCharge"] = charged.Contains(user), ["transactionId"] = paid ? Hash(user + Field("rq")) : string.Empty });
                case "/apple_update_charged":
                    if (user == null) return Error("ACCESSTOKEN_INVALID");
                    return Success(new JsonObject { ["transactionId"] = Field("transactionId") });
                default:
                    return null;
            }
        }

        static JsonNode Success(JsonNode data) => new JsonObject { ["type"] = "success", ["data"] = Encode(data.ToJsonString()) };
        static JsonNode Error(string msg) => new JsonObject { ["type"] = "error", ["msg"] = msg };
        static string Hash(string s) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(s)), 0, 12);

        // The game's Base64 variant (Common.Base64): '+' and '/' written as "-P" and "-B", no padding, and
        // the first character moved to the end.
        static string Encode(string s)
        {
            string b = Convert.ToBase64String(Encoding.UTF8.GetBytes(s)).Replace("+", "-P").Replace("/", "-B").Replace("=", string.Empty);
            return b.Length > 0 ? b.Substring(1) + b.Substring(0, 1) : b;
        }

        static string Decode(string s)
        {
            if (s.Length > 0) s = s.Substring(s.Length - 1) + s.Substring(0, s.Length - 1);
            s = s.Replace("-P", "+").Replace("-B", "/");
            return Encoding.UTF8.GetString(Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=')));
        }
    }
}
