// Stand-in for the game's ad server (ads.example), an ad service that is not rebuilt. It listens on
// 127.0.0.1:PORT (PORT 0 takes a free one) and prints "listening on PORT". /ads.php?market_id=ID
// answers "image|market link|access" for that id, /ad.png a blank 64x32 PNG. The game reaches it
// with http_proxy=http://127.0.0.1:PORT, so requests come as "GET http://ads.example/... HTTP/1.1".
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAEAAAAAgCAYAAACinX6EAAAAHklEQVR42u3BAQ0AAADCoPdPbQ8HFAAAAAAAAADwbiAgAAGwRW23AAAAAElFTkSuQmCC");
var server = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
server.Start();
Console.WriteLine("listening on " + ((IPEndPoint)server.LocalEndpoint).Port);
while (true)
{
    using var client = server.AcceptTcpClient();
    var stream = client.GetStream();
    var reader = new StreamReader(stream);
    var request = reader.ReadLine()?.Split(' ');
    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
    if (request == null || request.Length < 2) continue;
    var target = new Uri(new Uri("http://ads.example"), request[1]);
    var body = target.AbsolutePath switch
    {
        "/ads.php" => Encoding.UTF8.GetBytes("http://ads.example/ad.png|market://details?id=" + HttpUtility.ParseQueryString(target.Query)["market_id"] + "|1"),
        "/ad.png" => png,
        _ => null
    };
    var head = body == null ? "404 Not Found" : "200 OK";
    stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + head + "\r\nContent-Length: " + (body?.Length ?? 0) + "\r\nConnection: close\r\n\r\n"));
    if (body != null) stream.Write(body);
}
