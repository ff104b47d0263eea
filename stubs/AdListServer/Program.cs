// Stand-in for the game's ad-list server (AdsWL.Server): answers on 127.0.0.1 only.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

public static class AdListServer
{
    public static void Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.WriteLine("usage: AdListServer <xml file> [image folder] [port]");
            return;
        }
        string xmlFile = Path.GetFullPath(args[0]);
        string imageDir = args.Length > 1 ? args[1] : Path.Combine(Path.GetDirectoryName(xmlFile), "images");
        int port = args.Length > 2 ? int.Parse(args[2]) : 8088;
        port = Start(xmlFile, imageDir, port);
        Console.WriteLine("ad-list server on 127.0.0.1:" + port);
        Thread.Sleep(Timeout.Infinite);
    }

    public static int Start(string xmlFile, string imageDir, int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        var thread = new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Task.Run(() => Serve(client, xmlFile, imageDir));
            }
        });
        thread.IsBackground = true;
        thread.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    static void Serve(TcpClient client, string xmlFile, string imageDir)
    {
        using (client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                string[] request = ReadLine(stream).Split(' ');
                int length = 0;
                string line;
                while ((line = ReadLine(stream)) != "")
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0 && line.Substring(0, colon).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                        length = int.Parse(line.Substring(colon + 1).Trim());
                }
                byte[] body = new byte[length];
                for (int read = 0; read < length; )
                {
                    int n = stream.Read(body, read, length - read);
                    if (n == 0) break;
                    read += n;
                }
                string method = request[0];
                string path = request.Length > 1 ? request[1] : "/";
                if (Uri.TryCreate(path, UriKind.Absolute, out Uri uri) && uri.Scheme.StartsWith("http"))
                    path = uri.AbsolutePath;
                if (method == "POST")
                {
                    string xml = File.ReadAllText(xmlFile);
                    var reply = new Dictionary<string, object> { ["rc"] = 0, ["msg"] = "ok", ["data"] = xml };
                    Console.WriteLine("POST " + path + " -> ads list");
                    Send(stream, "200 OK", "application/json", Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply)));
                    return;
                }
                string file = Path.Combine(imageDir, Path.GetFileName(Uri.UnescapeDataString(path)));
                bool found = Path.GetFileName(file) != "" && File.Exists(file);
                Console.WriteLine(method + " " + path + (found ? " -> " + Path.GetFileName(file) : " -> 404"));
                if (found) Send(stream, "200 OK", "application/octet-stream", File.ReadAllBytes(file));
                else Send(stream, "404 Not Found", "text/plain", new byte[0]);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static string ReadLine(NetworkStream stream)
    {
        var bytes = new List<byte>();
        int b;
        while ((b = stream.ReadByte()) != -1 && b != '\n')
            if (b != '\r') bytes.Add((byte)b);
        return Encoding.ASCII.GetString(bytes.ToArray());
    }

    static void Send(NetworkStream stream, string status, string type, byte[] body)
    {
        string head = "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
        stream.Write(Encoding.ASCII.GetBytes(head));
        stream.Write(body);
        stream.Flush();
    }
}
