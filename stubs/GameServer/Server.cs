// Stand-in for the game's server: answers the start request from its JSON data file, makes
// invitation codes (or=reg), registers by an inviter's code (or=invite) and records the ad
// reports. It prints each request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace GameServer
{
    public class Server
    {
        /// <summary>Tehran is 3.5 hours ahead of UTC.</summary>
        const int TehranOffset = 12600;
        readonly HttpListener listener = new HttpListener();
        readonly HashSet<string> codes = new HashSet<string>();
        readonly Random random = new Random();
        public readonly List<string> Requests = new List<string>();
        public string StartReply;

        public Server(string prefix, string startFile)
        {
            StartReply = File.ReadAllText(startFile);
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Serve);
        }

        public void Stop()
        {
            listener.Stop();
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                Answer(context);
            }
        }

        void Answer(HttpListenerContext context)
        {
            var body = new StreamReader(context.Request.InputStream).ReadToEnd();
            var form = HttpUtility.ParseQueryString(body);
            var path = context.Request.Url.AbsolutePath;
            lock (Requests) Requests.Add(path + "?" + body);
            Console.WriteLine("Request " + path + " " + body);
            string reply = null;
            if (path == "/start.php")
                reply = StartReplyNow();
            else if (path == "/invite.php" && form["or"] == "reg")
                reply = "[\"" + NewCode() + "\"]";
            else if (path == "/invite.php" && form["or"] == "invite")
                reply = "{\"Status\":" + (codes.Contains(form["inviterCode"] ?? "") ? 1 : 0) + "}";
            else if (path.StartsWith("/ads/"))
                reply = "\"ok\"";
            var bytes = Encoding.UTF8.GetBytes(reply ?? "not found");
            context.Response.StatusCode = reply == null ? 404 : 200;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        string StartReplyNow()
        {
            var reply = JsonNode.Parse(StartReply);
            reply["ts"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + TehranOffset;
            return reply.ToJsonString();
        }

        string NewCode()
        {
            lock (codes)
            {
                string code;
                do code = new string(Enumerable.Range(0, 6).Select(i => "ABCDEFGHJKLMNPQRSTUVWXYZ23456789"[random.Next(32)]).ToArray());
                while (!codes.Add(code));
                return code;
            }
        }
    }

    public static class Program
    {
        /// <summary>Arguments: the port (8087 if none) and the start reply's data file.</summary>
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? args[0] : "8087";
            var data = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "start.json");
            new Server("http://localhost:" + port + "/", data).Start();
            Console.WriteLine("Game server stand-in listening on http://localhost:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
