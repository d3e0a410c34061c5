// Stand-in for the web leaderboard that the game's scripts call (http://dreamlo.com/lb/...): a small HTTP
// server on a loopback port. It takes requests through an HTTP proxy setting (absolute URLs) as well as
// plain ones, so http_proxy=http://127.0.0.1:PORT points the scripts' requests at it.
//   GET /lb/PRIVATE/add/NAME/SCORE  keeps the name's higher score and answers OK
//   GET /lb/PUBLIC/pipe/            answers the board's rows, highest score first, "name|score" a line
// Usage: Dreamlo PORT PRIVATE=PUBLIC [PRIVATE=PUBLIC ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class LeaderboardServer
{
    readonly TcpListener listener;
    readonly Dictionary<string, string> publicCodes = new Dictionary<string, string>();
    readonly Dictionary<string, Dictionary<string, int>> boards = new Dictionary<string, Dictionary<string, int>>();

    public static void Main(string[] args)
    {
        LeaderboardServer server = new LeaderboardServer(int.Parse(args[0]), args.Skip(1));
        Console.WriteLine("leaderboard on 127.0.0.1:" + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Listens on the loopback port (0 for any free one) with the boards given as PRIVATE=PUBLIC.</summary>
    public LeaderboardServer(int port, IEnumerable<string> codes)
    {
        foreach (string[] pair in codes.Select(c => c.Split('=')))
        {
            publicCodes[pair[0]] = pair[1];
            boards[pair[1]] = new Dictionary<string, int>();
        }
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public int Port
    {
        get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
    }

    public void Stop()
    {
        listener.Stop();
    }

    void Serve()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (SocketException)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(_ => Handle(client));
        }
    }

    void Handle(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }
            string target = requestLine.Length > 1 ? requestLine[1] : "";
            // A proxied request names the whole URL; only its path counts.
            if (target.StartsWith("http://"))
            {
                int slash = target.IndexOf('/', "http://".Length);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            (string status, string body) = Answer(target.Split('/'));
            byte[] content = Encoding.UTF8.GetBytes(body);
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
        }
    }

    // path is "", "lb", code, verb, ...
    (string, string) Answer(string[] path)
    {
        lock (boards)
        {
            if (path.Length >= 6 && path[1] == "lb" && path[3] == "add" && publicCodes.TryGetValue(path[2], out string publicCode) && int.TryParse(path[5], out int score))
            {
                // The name is kept as sent, '+' for a space included.
                string name = Uri.UnescapeDataString(path[4]);
                Dictionary<string, int> board = boards[publicCode];
                board[name] = board.TryGetValue(name, out int old) ? Math.Max(old, score) : score;
                return ("200 OK", "OK");
            }
            if (path.Length >= 4 && path[1] == "lb" && path[3] == "pipe" && boards.TryGetValue(path[2], out Dictionary<string, int> rows))
            {
                return ("200 OK", string.Concat(rows.OrderByDescending(r => r.Value).Select(r => r.Key + "|" + r.Value + "\n")));
            }
            return ("404 Not Found", "ERROR: no such leaderboard or request");
        }
    }
}
