// Stand-in for the game server that the game's NetManager talks to (not part of the first commit):
// listens on 127.0.0.1, one JSON array ["name",{body}] per line each way, keeps the reported scores
// in memory and answers the rank lists from them: the world list from the current period, the last
// season from the last closed one (a period opens with its first score and closes SeasonLength later).
// It keeps the projects of the game's research table (payment_easterEgg_data, by serverID): each
// research moves a project's progress by ResearchStep percent, up to 100, and counts its researcher
// and the project's cost; names are those of the scores reported under an openid.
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

    class Project
    {
        public int projectId, researchCount;
        public float progress;
        public long money, totalMoney, researchData;
        public string researcher = "";
        public Dictionary<string, long> given = new Dictionary<string, long>();
    }

    readonly TcpListener listener;
    readonly object gate = new object();
    Dictionary<string, Score> best = new Dictionary<string, Score>();
    Dictionary<string, Score> last = new Dictionary<string, Score>();
    DateTime periodStart;
    readonly Dictionary<string, string> names = new Dictionary<string, string>();
    readonly Dictionary<int, Project> projects = new Dictionary<int, Project>();
    readonly List<TcpClient> clients = new List<TcpClient>();

    public int Port;
    /// <summary>Settings: the progress (percent) a research adds, and the length of a rank period.</summary>
    public float ResearchStep = 1f;
    public TimeSpan SeasonLength = TimeSpan.FromDays(7);

    /// <summary>Port 0 takes any free port; Port tells it after Start.</summary>
    public GameServerStandIn(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        Port = port;
        // The research table: ID,name,money,reputation,health,serverID,picture,description.
        foreach (string row in File.ReadAllLines(Path.Combine(UnityEngine.Engine.ResourcesPath, "ChineseSimplifiedData", "payment_easterEgg_data.csv")).Skip(1))
        {
            string[] cells = row.Split(',');
            projects[int.Parse(cells[5])] = new Project { projectId = int.Parse(cells[5]), money = long.Parse(cells[2]) };
        }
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
        lock (gate)
        {
            Roll();
            return Reply(root[0].GetString(), body);
        }
    }

    /// <summary>The reply to one message by its name, from the server's state.</summary>
    string Reply(string name, JsonElement body)
    {
        projects.TryGetValue((int)Number(body, "projectId"), out Project project);
        switch (name)
        {
            case "report_user_data":
            case "report_user_data_qualifying_plat":
                Report(body);
                return null;
            case "get_user_ranklist":
                return Frame("get_user_ranklist_rsp", RankList(best, Text(body, "openid")));
            case "get_user_ranklist_last":
                return Frame("get_user_ranklist_last_rsp", RankList(last, Text(body, "openid")));
            case "get_current_progress":
                return Frame("project_rsp", new { err = "ok", type = "selectProgress", projectList = projects.Values.Select(Progress).ToArray() });
            case "research_project":
                if (project == null)
                    return Frame("project_rsp", new { err = "ok", type = "research", projectId = Number(body, "projectId"), state = -1 });
                int state = project.progress >= 100 ? 0 : 1;
                if (state == 1)
                {
                    string openid = Text(body, "openid");
                    project.progress = Math.Min(100f, project.progress + ResearchStep);
                    project.researcher = openid;
                    project.researchCount++;
                    project.totalMoney += project.money;
                    project.given[openid] = project.given.GetValueOrDefault(openid) + project.money;
                    project.researchData = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                }
                Dictionary<string, object> reply = Progress(project);
                reply["err"] = "ok";
                reply["type"] = "research";
                reply["state"] = state;
                return Frame("project_rsp", reply);
            case "research_project_donation":
                if (project == null || project.given.Count == 0)
                    return Frame("project_rsp", new { err = "no contribution" });
                KeyValuePair<string, long> top = project.given.OrderByDescending(g => g.Value).First();
                return Frame("project_rsp", new { err = "ok", type = "donation", name = Name(top.Key), money = top.Value });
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
        names[openid] = score.name;
        if (best.Count == 0)
            periodStart = DateTime.UtcNow;
        if (!best.TryGetValue(openid, out Score old) || score.money > old.money)
            best[openid] = score;
    }

    /// <summary>Closes the current period once SeasonLength has passed since its first score.</summary>
    void Roll()
    {
        if (best.Count > 0 && DateTime.UtcNow - periodStart >= SeasonLength)
        {
            last = best;
            best = new Dictionary<string, Score>();
        }
    }

    string Name(string openid)
    {
        return names.TryGetValue(openid, out string name) ? name : openid;
    }

    Dictionary<string, object> Progress(Project p)
    {
        return new Dictionary<string, object>
        {
            ["projectId"] = p.projectId, ["progress"] = p.progress, ["researcherName"] = Name(p.researcher),
            ["researchCount"] = p.researchCount, ["totalMoney"] = p.totalMoney, ["researchData"] = p.researchData,
        };
    }

    object RankList(Dictionary<string, Score> scores, string openid)
    {
        List<Score> top = scores.Values.OrderByDescending(s => s.money).Take(TopCount).ToList();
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
