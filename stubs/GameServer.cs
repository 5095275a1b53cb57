// Stand-in for the game server that the game's NetManager talks to (not part of the first commit):
// listens on 127.0.0.1, one JSON array ["name",{body}] per line each way, keeps the reported scores
// in memory and answers the rank lists from them. It holds no research projects, so the research
// messages get an empty list or a failure.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

public sealed class GameServerStandIn : IDisposable
{
    const int TopCount = 50;

    class Score
    {
        public string openid, name, province;
        public int age;
        public long money;
    }

    static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    readonly TcpListener listener;
    readonly Dictionary<string, Score> best = new Dictionary<string, Score>();
    readonly List<TcpClient> clients = new List<TcpClient>();

    public int Port;

    /// <summary>Port 0 takes any free port; Port tells it after Start.</summary>
    public GameServerStandIn(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        Port = port;
    }

    public void Start()
    {
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        Thread accept = new Thread(Accept) { IsBackground = true };
        accept.Start();
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                lock (clients)
                    clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    void Serve(TcpClient client)
    {
        try
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, new UTF8Encoding(false));
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string reply = Answer(line);
                if (reply != null)
                    writer.WriteLine(reply);
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        lock (clients)
            clients.Remove(client);
        client.Close();
    }

    /// <summary>The reply line to one message, or null when it needs none.</summary>
    string Answer(string line)
    {
        JsonElement root;
        try
        {
            using (JsonDocument doc = JsonDocument.Parse(line))
                root = doc.RootElement.Clone();
        }
        catch (JsonException)
        {
            return null;
        }
        if (root.ValueKind != JsonValueKind.Array || root.GetArrayLength() == 0 || root[0].ValueKind != JsonValueKind.String)
            return null;
        // An empty body object is written by the game's JSON library as nothing at all: ["heart_beat"].
        JsonElement body = root.GetArrayLength() > 1 && root[1].ValueKind == JsonValueKind.Object ? root[1] : default;
        switch (root[0].GetString())
        {
            case "report_user_data":
            case "report_user_data_qualifying_plat":
                Report(body);
                return null;
            case "get_user_ranklist":
                return Frame("get_user_ranklist_rsp", RankList(Text(body, "openid")));
            case "get_user_ranklist_last":
                // One period that never closes: there is no previous period, so its list is empty.
                return Frame("get_user_ranklist_last_rsp", new { err = "ok", userNo = -1, ranklist = new object[0] });
            case "get_current_progress":
                return Frame("project_rsp", new { err = "ok", type = "selectProgress", projectList = new object[0] });
            case "research_project":
            case "research_project_donation":
                return Frame("project_rsp", new { err = "no such project" });
            default:
                return null;
        }
    }

    void Report(JsonElement body)
    {
        string openid = Text(body, "openid");
        if (string.IsNullOrEmpty(openid))
            return;
        Score score = new Score
        {
            openid = openid,
            name = Text(body, "name"),
            province = Text(body, "province"),
            age = (int)Number(body, "age"),
            money = Number(body, "money"),
        };
        lock (best)
        {
            if (!best.TryGetValue(openid, out Score old) || score.money > old.money)
                best[openid] = score;
        }
    }

    object RankList(string openid)
    {
        List<Score> top;
        lock (best)
            top = best.Values.OrderByDescending(s => s.money).Take(TopCount).ToList();
        int userNo = top.FindIndex(s => s.openid == openid);
        return new
        {
            err = "ok",
            userNo = userNo < 0 ? -1 : userNo + 1,
            ranklist = top.Select((s, i) => new { No = i + 1, s.province, s.money, s.age, s.name }).ToArray(),
        };
    }

    static string Frame(string name, object body)
    {
        return JsonSerializer.Serialize(new object[] { name, body }, Options);
    }

    static string Text(JsonElement body, string key)
    {
        return body.ValueKind == JsonValueKind.Object && body.TryGetProperty(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";
    }

    static long Number(JsonElement body, string key)
    {
        return body.ValueKind == JsonValueKind.Object && body.TryGetProperty(key, out JsonElement v)
            && v.ValueKind == JsonValueKind.Number && v.TryGetInt64(out long n) ? n : 0;
    }

    public void Dispose()
    {
        listener.Stop();
        lock (clients)
        {
            foreach (TcpClient client in clients)
                client.Close();
            clients.Clear();
        }
    }
}
