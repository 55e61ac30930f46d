// Stand-in for the game's ad server. The game asks http://www.ads.example/ios/ads.jsp for an
// "ok|key|value|imageUrl|link" line, then the image; with http_proxy pointing here, this answers
// both with its own house ad. Run: dotnet run --project stubs/AdServer [-- PORT] (8080 by default).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class AdServer
{
	public const string AdLine = "ok|house_ad|1|http://www.ads.example/ads/house_ad.png|http://www.ads.example/house";
	readonly TcpListener listener;

	public AdServer(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(Serve);
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public void Stop() { listener.Stop(); }

	public static void Main(string[] args)
	{
		AdServer server = new AdServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("ad server on 127.0.0.1:" + server.Port + "; start the game with http_proxy=http://127.0.0.1:" + server.Port);
		Console.ReadLine();
	}

	async Task Serve()
	{
		while (true) {
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
			_ = Task.Run(() => Answer(client));
		}
	}

	/// <summary>One request a connection: the ad line for ads.jsp, the image for a .png, else 404.</summary>
	static void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream()) {
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string path = request.Length > 1 ? new Uri(new Uri("http://www.ads.example/"), request[1]).AbsolutePath : "";
			byte[] body = null;
			string type = "text/plain";
			if (path.EndsWith("/ads.jsp")) {
				body = Encoding.ASCII.GetBytes(AdLine);
			} else if (path.EndsWith(".png")) {
				body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "house_ad.png"));
				type = "image/png";
			}
			string status = body != null ? "200 OK" : "404 Not Found";
			body = body ?? new byte[0];
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(head, 0, head.Length);
			stream.Write(body, 0, body.Length);
		}
	}
}
