// Stand-in for the leaderboard and play-log server: in-memory ranks and play-log lines over HTTP.
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

/// <summary>
/// POST /rank/push (form uid, name, score, data), POST /rank/range (form uid, count),
/// POST /LogInputPf/httpServer (body line). Start() listens; Main runs it until killed.
/// </summary>
public sealed class RankServer
{
    public sealed class Entry { public string Name = ""; public int Score; public string Data = ""; public long Seq; }

    static readonly JsonSerializerOptions Json = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    readonly HttpListener listener = new();
    readonly Dictionary<string, Entry> ranks = new();
    readonly object gate = new();
    long seq;

    /// <summary>Each uid's best entry.</summary>
    public IReadOnlyDictionary<string, Entry> Ranks => ranks;
    /// <summary>Play-log lines received, in arrival order.</summary>
    public List<string> Logs { get; } = new();
    public string Address { get; }

    public RankServer(string address = "127.0.0.1:8082")
    {
        Address = address.Replace("http://", "").TrimEnd('/');
        listener.Prefixes.Add("http://" + Address + "/");
    }

    public static void Main(string[] args)
    {
        var server = new RankServer(args.Length > 0 ? args[0] : "127.0.0.1:8082");
        server.Start();
        Console.WriteLine("listening on http://" + server.Address + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { break; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }) { IsBackground = true }.Start();
    }

    public void Stop() { try { listener.Close(); } catch { } }

    void Handle(HttpListenerContext ctx)
    {
        int status = 200;
        string body;
        try
        {
            var req = ctx.Request;
            string text;
            using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) text = reader.ReadToEnd();
            string path = req.Url?.AbsolutePath ?? "";
            if (req.HttpMethod != "POST") { status = 405; body = "{\"result\":1}"; }
            else if (path == "/rank/push") body = Push(Form(text));
            else if (path == "/rank/range") body = Range(Form(text));
            else if (path == "/LogInputPf/httpServer") body = Log(text);
            else { status = 404; body = "{\"result\":1}"; }
        }
        catch (FormatException) { status = 400; body = "{\"result\":1}"; }
        catch (Exception) { status = 500; body = "{\"result\":1}"; }
        try
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes);
            ctx.Response.Close();
        }
        catch { try { ctx.Response.Abort(); } catch { } }
    }

    /// <summary>Decodes an application/x-www-form-urlencoded body ('+' is a space, %XX UTF-8).</summary>
    static Dictionary<string, string> Form(string text)
    {
        var form = new Dictionary<string, string>();
        foreach (var pair in text.Trim().Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string key = WebUtility.UrlDecode(eq < 0 ? pair : pair[..eq]);
            form[key] = WebUtility.UrlDecode(eq < 0 ? "" : pair[(eq + 1)..]);
        }
        return form;
    }

    static string Need(Dictionary<string, string> form, string key) =>
        form.TryGetValue(key, out var v) && v.Length > 0 ? v : throw new FormatException(key);

    static int Int(Dictionary<string, string> form, string key) =>
        int.TryParse(Need(form, key).Trim(), out int n) ? n : throw new FormatException(key);

    string Push(Dictionary<string, string> form)
    {
        string uid = Need(form, "uid");
        string name = form.GetValueOrDefault("name") ?? "";
        int score = Int(form, "score");
        lock (gate)
        {
            if (!ranks.TryGetValue(uid, out var e)) ranks[uid] = e = new Entry { Score = int.MinValue };
            e.Name = name;
            if (score > e.Score) { e.Score = score; e.Data = form.GetValueOrDefault("data") ?? ""; e.Seq = ++seq; }
        }
        return "{\"result\":0}";
    }

    string Range(Dictionary<string, string> form)
    {
        int count = Int(form, "count");
        if (count < 0) throw new FormatException("count");
        string? uid = form.GetValueOrDefault("uid");
        var rows = new List<object>();
        object? self = null;
        lock (gate)
        {
            int index = 0;
            foreach (var (id, e) in ranks.OrderByDescending(r => r.Value.Score).ThenBy(r => r.Value.Seq))
            {
                var row = new { userIndex = ++index, userName = e.Name, userScore = e.Score };
                if (index <= count) rows.Add(row);
                if (id == uid) self = row;
            }
        }
        return JsonSerializer.Serialize(new { result = 0, rankData = rows, selfData = self }, Json);
    }

    string Log(string text)
    {
        string line = text.TrimEnd('\r', '\n');
        lock (gate) Logs.Add(line);
        Console.WriteLine("log: " + line);
        return "{\"result\":0}";
    }
}
