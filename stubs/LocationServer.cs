// Stand-in for the two web services that LocationByIP asks (not part of the first commit): the
// address service (www.3322.org/dyndns/getip: the caller's address as the server sees it, the first
// line of the text) and the IP location service (api.map.baidu.com/location/ip: for the address in
// `ip`, JSON with `status`, `content.address_detail.province` and `content.point` {x, y}). A small
// HTTP server on 127.0.0.1; the provinces and points come from the address ranges in
// LocationRanges.txt, and an address outside them answers a failing status and no province.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public sealed class LocationServerStandIn : IDisposable
{
    readonly TcpListener listener;
    readonly List<(IPNetwork range, string province, string x, string y)> ranges = new List<(IPNetwork, string, string, string)>();

    public int Port;

    /// <summary>Port 0 takes any free port; Port tells it after Start.</summary>
    public LocationServerStandIn(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        Port = port;
        // One range a line: "address/prefix-length province x y" (x, y: the point's longitude and latitude).
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "LocationRanges.txt")))
        {
            string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 4)
                ranges.Add((IPNetwork.Parse(parts[0]), parts[1], parts[2], parts[3]));
        }
    }

    public void Start()
    {
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        new Thread(Accept) { IsBackground = true }.Start();
    }

    void Accept()
    {
        try
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
    }

    /// <summary>One GET request (its request line and headers), its answer, then the connection closes.</summary>
    void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                Uri uri = new Uri(new Uri("http://127.0.0.1/"), request.Length > 1 ? request[1] : "/");
                string status = "200 OK", body = string.Empty;
                if (uri.AbsolutePath == "/dyndns/getip")
                    body = ((IPEndPoint)client.Client.RemoteEndPoint).Address + "\n";
                else if (uri.AbsolutePath == "/location/ip")
                    body = Locate(HttpUtility.ParseQueryString(uri.Query)["ip"]);
                else
                    status = "404 Not Found";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
                    + bytes.Length + "\r\nConnection: close\r\n\r\n"));
                stream.Write(bytes);
            }
            catch (IOException) { }
        }
    }

    /// <summary>Status 0 and the province and point of the range that holds the address, or a failing status (1) and no content.</summary>
    string Locate(string ip)
    {
        if (IPAddress.TryParse(ip, out IPAddress address))
        {
            foreach ((IPNetwork range, string province, string x, string y) in ranges)
            {
                if (range.Contains(address))
                    return JsonSerializer.Serialize(new { status = 0, content = new { address_detail = new { province }, point = new { x, y } } });
            }
        }
        return JsonSerializer.Serialize(new { status = 1 });
    }

    public void Dispose()
    {
        listener.Stop();
    }
}
