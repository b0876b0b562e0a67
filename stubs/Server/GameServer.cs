// Stand-in for the game's server (gift codes, rank list, pay model): an HTTP listener on 127.0.0.1 answering the paths the game builds, from server-data.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Server
{
    /// <summary>
    /// Paths (after an optional "/Clump/index.php" prefix):
    ///   servicecode/takeGift/{app}/{code}/{code}                          POST form sign
    ///   ranking/score/{app}/{list}/{udid}/{udid}/{score}/{name}/{sign}/   POST form tank, level, chuangguan
    ///   ranking/getRanks/{app}/{list}/{udid}/{offset}/{limit}             GET
    ///   serviceconf/getModelConf/{app}/PayModel                           POST
    /// Gift codes are taken once in a server's life; ranks are kept in memory, best score per device.
    /// </summary>
    public class GameServer
    {
        class Gift
        {
            public int gold, diamond, lightning;
        }

        class Row
        {
            public string udid, name;
            public int score, level, chuangguan, tank;
        }

        static readonly JsonSerializerOptions Output = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        readonly string dataPath;
        readonly object gate = new object();
        HttpListener listener;
        int payModel;
        Dictionary<string, Gift> codes;
        Dictionary<string, List<Row>> ranks;   // "app/list" -> rows in posting order

        /// <summary>dataPath: the data file; by default server-data.json beside the assembly.</summary>
        public GameServer(string dataPath = null)
        {
            this.dataPath = dataPath ?? Path.Combine(AppContext.BaseDirectory, "server-data.json");
        }

        /// <summary>Loads the data file and listens on 127.0.0.1 (a free port when 0); returns "127.0.0.1:port".</summary>
        public string Start(int port = 0)
        {
            Load();
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            HttpListener running = listener;
            Task.Run(() => Serve(running));
            return "127.0.0.1:" + port;
        }

        public void Stop()
        {
            if (listener == null) return;
            listener.Close();
            listener = null;
        }

        void Load()
        {
            JsonNode data = JsonNode.Parse(File.ReadAllText(dataPath));
            payModel = (int)data["payModel"];
            codes = new Dictionary<string, Gift>();
            foreach (KeyValuePair<string, JsonNode> code in data["giftCodes"].AsObject())
            {
                codes[code.Key] = new Gift
                {
                    gold = (int)code.Value["gold"],
                    diamond = (int)code.Value["diamond"],
                    lightning = (int)code.Value["Lightning"]
                };
            }
            ranks = new Dictionary<string, List<Row>>();
            foreach (KeyValuePair<string, JsonNode> list in data["ranks"].AsObject())
            {
                ranks[list.Key] = list.Value.AsArray().Select(r => new Row
                {
                    udid = (string)r["udid"],
                    name = (string)r["name"],
                    score = (int)r["score"],
                    level = (int)r["level"],
                    chuangguan = (int)r["chuangguan"],
                    tank = (int)r["tank"]
                }).ToList();
            }
        }

        async Task Serve(HttpListener running)
        {
            while (running.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await running.GetContextAsync();
                }
                catch (Exception)
                {
                    return;   // stopped
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    try
                    {
                        Reply(context, 500, new JsonObject { ["ret"] = 500, ["msg"] = e.Message });
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        void Answer(HttpListenerContext context)
        {
            List<string> path = context.Request.Url.AbsolutePath.Split('/').Skip(1).Select(Uri.UnescapeDataString).ToList();
            int start = path.IndexOf("index.php");
            if (start >= 0) path = path.Skip(start + 1).ToList();
            Dictionary<string, string> form = ReadForm(context.Request);
            string route = path.Count >= 2 ? path[0] + "/" + path[1] : string.Empty;

            lock (gate)
            {
                if (route == "servicecode/takeGift" && path.Count >= 4)
                {
                    Reply(context, 200, TakeGift(path[3]));
                }
                else if (route == "ranking/score" && path.Count >= 9)
                {
                    Reply(context, 200, PostScore(path, form));
                }
                else if (route == "ranking/getRanks" && path.Count >= 7)
                {
                    Reply(context, 200, GetRanks(path[2] + "/" + path[3], path[4], int.Parse(path[5]), int.Parse(path[6])));
                }
                else if (route == "serviceconf/getModelConf" && path.Count >= 4 && path[3] == "PayModel")
                {
                    Reply(context, 200, new JsonObject { ["data"] = new JsonArray(new JsonObject { ["PayModel"] = payModel }) });
                }
                else
                {
                    Reply(context, 404, new JsonObject { ["ret"] = 404 });
                }
            }
        }

        JsonObject TakeGift(string code)
        {
            Gift gift;
            if (!codes.TryGetValue(code, out gift))
            {
                return new JsonObject { ["ret"] = 1001 };   // unknown or already taken
            }
            codes.Remove(code);
            return new JsonObject
            {
                ["ret"] = 1000,
                ["data"] = new JsonObject { ["gold"] = gift.gold, ["diamond"] = gift.diamond, ["Lightning"] = gift.lightning }
            };
        }

        // score/{app}/{list}/{udid}/{udid}/{score}/{name}/{sign}/ : the name may itself hold '/'.
        JsonObject PostScore(List<string> path, Dictionary<string, string> form)
        {
            int end = path[path.Count - 1] == string.Empty ? path.Count - 1 : path.Count;   // trailing "/"
            string name = string.Join("/", path.Skip(7).Take(end - 1 - 7));
            string key = path[2] + "/" + path[3];
            if (!ranks.ContainsKey(key)) ranks[key] = new List<Row>();
            Row row = ranks[key].FirstOrDefault(r => r.udid == path[4]);
            if (row == null)
            {
                row = new Row { udid = path[4], score = int.MinValue };
                ranks[key].Add(row);
            }
            row.score = Math.Max(row.score, int.Parse(path[6]));
            row.name = name;
            row.tank = FormInt(form, "tank", row.tank);
            row.level = FormInt(form, "level", row.level);
            row.chuangguan = FormInt(form, "chuangguan", row.chuangguan);
            return new JsonObject { ["ret"] = 1000 };
        }

        JsonObject GetRanks(string key, string udid, int offset, int limit)
        {
            List<Row> ordered = ranks.ContainsKey(key) ? ranks[key].OrderByDescending(r => r.score).ToList() : new List<Row>();
            JsonArray rows = new JsonArray();
            foreach (Row r in ordered.Skip(Math.Max(offset, 0)).Take(Math.Max(limit, 0)))
            {
                rows.Add(new JsonObject
                {
                    ["udid"] = r.udid,
                    ["score"] = r.score,
                    ["name"] = r.name,
                    ["level"] = r.level,
                    ["chuangguan"] = r.chuangguan,
                    ["tank"] = r.tank
                });
            }
            return new JsonObject
            {
                ["data"] = new JsonObject { ["count"] = ordered.FindIndex(r => r.udid == udid), ["ranks"] = rows }
            };
        }

        static int FormInt(Dictionary<string, string> form, string field, int fallback)
        {
            int value;
            return form.ContainsKey(field) && int.TryParse(form[field], out value) ? value : fallback;
        }

        // Fields of a urlencoded or multipart form body.
        static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            if (!request.HasEntityBody) return form;
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            string type = request.ContentType ?? string.Empty;
            if (type.StartsWith("multipart/form-data"))
            {
                foreach (Match m in Regex.Matches(body, "name=\"([^\"]*)\"[^\\r\\n]*\\r\\n(?:[^\\r\\n]+\\r\\n)*\\r\\n(.*?)\\r\\n--", RegexOptions.Singleline))
                {
                    form[m.Groups[1].Value] = m.Groups[2].Value;
                }
                return form;
            }
            foreach (string pair in body.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string k = eq < 0 ? pair : pair.Substring(0, eq);
                string v = eq < 0 ? string.Empty : pair.Substring(eq + 1);
                form[WebUtility.UrlDecode(k)] = WebUtility.UrlDecode(v);
            }
            return form;
        }

        static void Reply(HttpListenerContext context, int status, JsonObject json)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(json.ToJsonString(Output));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }
    }
}
