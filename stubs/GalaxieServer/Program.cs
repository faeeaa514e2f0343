// Stand-in for the program's backend (Galaxie, the MobileAPI and the log servers): an HTTP server on 127.0.0.1 that serves them from catalogue.json.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GalaxieServer
{
    /// <summary>
    /// Galaxie requests are POSTed to "{ApiBase}{Name}" and routed by their last path segment; the
    /// MobileAPI is at /api/ApplicationConfig, /version and /api/BatchLogDataLake; error logs are
    /// POSTed to /logs/{product}/error; the play links' media are got from /media/{song}/{mix}[/sample].
    /// </summary>
    public sealed class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Catalogue catalogue;
        private int batchLogEvents;
        private int errorLogs;

        public Server(Catalogue catalogue, int port = 0)
        {
            this.catalogue = catalogue;
            Galaxie = new GalaxieBackend(catalogue);
            Url = $"http://127.0.0.1:{(port > 0 ? port : FreePort())}/";
            listener.Prefixes.Add(Url);
        }

        public string Url { get; }

        public GalaxieBackend Galaxie { get; }

        public int BatchLogEvents => batchLogEvents;

        public int ErrorLogs => errorLogs;

        public void Start()
        {
            listener.Start();
            Task.Run(ServeAsync);
        }

        public void Dispose() => listener.Close();

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task ServeAsync()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            var path = request.Url.AbsolutePath;
            var name = path.Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? "";
            try
            {
                if (request.HttpMethod == "GET" && path == "/api/ApplicationConfig")
                {
                    var config = (JsonObject)catalogue.ApplicationConfig.DeepClone();
                    config["IpAddress"] = request.RemoteEndPoint.Address.ToString();
                    Write(response, 200, "application/json", Encoding.UTF8.GetBytes(config.ToJsonString()));
                }
                else if (request.HttpMethod == "POST" && path == "/version")
                {
                    Write(response, 200, "application/json", Encoding.UTF8.GetBytes(catalogue.LatestVersion.ToJsonString()));
                }
                else if (request.HttpMethod == "POST" && path == "/api/BatchLogDataLake")
                {
                    var events = ReadJson(request)?["Events"] as JsonArray ?? throw new FormatException("No Events");
                    Interlocked.Add(ref batchLogEvents, events.Count);
                    Write(response, 200, "application/json", Array.Empty<byte>());
                }
                else if (request.HttpMethod == "POST" && path.StartsWith("/logs/") && name == "error")
                {
                    var count = ReadJson(request) is JsonArray logs ? logs.Count : 1;
                    Interlocked.Add(ref errorLogs, count);
                    Console.Error.WriteLine($"error logs received: {count} at {path}");
                    Write(response, 200, "application/json", Array.Empty<byte>());
                }
                else if (request.HttpMethod == "POST" && Galaxie.Handles(name))
                {
                    var baseUrl = Url;
                    var body = Galaxie.Answer(name, request.InputStream, baseUrl, out var isError);
                    if (isError)
                        response.Headers["Protobuf-Class"] = "ErrorResponse";
                    Write(response, 200, "application/x-protobuf", body);
                }
                else if (request.HttpMethod == "GET" && path.StartsWith("/media/") && Galaxie.Media(path.Substring("/media/".Length)) is byte[] media)
                {
                    Write(response, 200, "audio/wav", media);
                }
                else
                {
                    Write(response, 404, "text/plain", Encoding.UTF8.GetBytes("No such endpoint: " + request.HttpMethod + " " + path));
                }
            }
            catch (Exception e) when (e is FormatException || e is System.Text.Json.JsonException)
            {
                Write(response, 400, "text/plain", Encoding.UTF8.GetBytes(e.Message));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                Write(response, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
            }
        }

        private static JsonNode ReadJson(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                return JsonNode.Parse(reader.ReadToEnd());
        }

        private static void Write(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }

    public static class Program
    {
        /// <summary>
        /// Usage: GalaxieServer [port] [catalogue.json]. The port may also come from
        /// GALAXIE_SERVER_PORT; by default a free one is taken. Prints "listening URL", then serves
        /// until standard input closes or the process is stopped.
        /// </summary>
        public static int Main(string[] args)
        {
            var portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GALAXIE_SERVER_PORT");
            var port = 0;
            if (!string.IsNullOrEmpty(portText) && !int.TryParse(portText, out port))
            {
                Console.Error.WriteLine("Usage: GalaxieServer [port] [catalogue.json]");
                return 2;
            }
            var dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "catalogue.json");

            using (var server = new Server(Catalogue.Load(dataFile), port))
            {
                server.Start();
                Console.WriteLine("listening " + server.Url);
                Console.Out.Flush();
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                Task.Run(() => { while (Console.In.ReadLine() != null) { } stop.Set(); });
                stop.Wait();
            }
            return 0;
        }
    }
}
