// Stand-in for the game's stats server, which muuttujat posts to: a small HTTP server on
// loopback. POST /event (uid, eventID) and POST /stats (uid, kills, deaths, shots, bullets) are
// kept per uid; GET /player?uid=... answers that uid's record.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public class StatsServer
{
    class Record { public List<string> events = new List<string>(); public int kills, deaths, shots, bullets; }

    readonly Dictionary<string, Record> records = new Dictionary<string, Record>();
    readonly HttpListener listener = new HttpListener();

    public StatsServer(int port) { listener.Prefixes.Add("http://127.0.0.1:" + port + "/"); }

    public static void Main(string[] args)
    {
        new StatsServer(int.Parse(args[0])).Start();
        Console.WriteLine("stats server on 127.0.0.1:" + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                try { Handle(context); }
                catch (Exception) { context.Response.StatusCode = 400; context.Response.Close(); }
            }
        }) { IsBackground = true }.Start();
    }

    /// <summary>What the server holds for one uid, as GET /player answers it; null for an unknown uid.</summary>
    public string Read(string uid)
    {
        lock (records)
        {
            if (!records.TryGetValue(uid, out Record r)) return null;
            return "events " + string.Join(" ", r.events) + "\nkills " + r.kills + "\ndeaths " + r.deaths + "\nshots " + r.shots + "\nbullets " + r.bullets + "\n";
        }
    }

    void Handle(HttpListenerContext context)
    {
        string reply = "ok";
        int status = 200;
        var form = HttpUtility.ParseQueryString(context.Request.HttpMethod == "POST" ? new StreamReader(context.Request.InputStream).ReadToEnd() : context.Request.Url.Query);
        string uid = form["uid"] ?? string.Empty;
        lock (records)
        {
            if (!records.ContainsKey(uid) && context.Request.HttpMethod == "POST") records[uid] = new Record();
            switch (context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath)
            {
                case "POST /event":
                    records[uid].events.Add(form["eventID"]);
                    break;
                case "POST /stats":
                    Record r = records[uid];
                    r.kills += int.Parse(form["kills"]);
                    r.deaths += int.Parse(form["deaths"]);
                    r.shots = int.Parse(form["shots"]);
                    r.bullets = int.Parse(form["bullets"]);
                    break;
                case "GET /player":
                    reply = Read(uid);
                    break;
                default:
                    reply = null;
                    break;
            }
        }
        if (reply == null) { status = 404; reply = "not found"; }
        byte[] body = Encoding.UTF8.GetBytes(reply);
        context.Response.StatusCode = status;
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
    }
}
