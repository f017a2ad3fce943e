// Stands in for the maker's web service hosts on 127.0.0.1: the "Combined" SOAP service (ICombined, IRegistration),
// the file host (FileURL), the agreement calls under APIURL and the OIDC token/introspection endpoints that the updater asks.
// Usage: renrara.WebService.Stub.exe <port> <datafolder>
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace renrara.WebService.Stub
{
    internal static class Program
    {
        private static DataStore store;
        private static CombinedServiceStub service;

        /// <summary>Issued access tokens and when they expire (unix seconds); kept while the server runs.</summary>
        private static readonly ConcurrentDictionary<string, long> tokens = new ConcurrentDictionary<string, long>();

        private static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: renrara.WebService.Stub.exe <port> <datafolder>");
                return 1;
            }
            string folder = Path.GetFullPath(args[1]);
            Seed(folder);
            store = new DataStore(folder, $"http://127.0.0.1:{port}/");
            service = new CombinedServiceStub(store);

            var listener = new HttpListener();
            listener.Prefixes.Add(store.ServerUrl);
            listener.Start();
            Console.WriteLine($"Web-service stand-in on {store.ServerUrl} (SOAP at {store.ServerUrl}Combined.svc), data in {folder}");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        /// <summary>Copies the shipped data (seed/ beside the program) into an empty or missing data folder.</summary>
        private static void Seed(string folder)
        {
            if (Directory.Exists(folder) && Directory.EnumerateFileSystemEntries(folder).Any())
                return;
            string seed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed");
            foreach (string file in Directory.GetFiles(seed, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(folder, file.Substring(seed.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Console.WriteLine($"Data folder seeded from {seed}");
        }

        private static void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = string.Join("/", Uri.UnescapeDataString(request.Url.AbsolutePath).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
            try
            {
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} {request.HttpMethod} /{path} {request.Headers["SOAPAction"]}");
                if (request.HttpMethod == "POST" && request.Headers["SOAPAction"] != null)
                    SoapEndpoint.Handle(context, service);
                else if (request.HttpMethod == "POST" && path == "oidc/2/token")
                    Token(context);
                else if (request.HttpMethod == "POST" && path == "oidc/2/token/introspection")
                    Introspect(context);
                else if (request.HttpMethod == "POST" && path.StartsWith("api/"))
                    Api(context, path.Substring(4));
                else if ((request.HttpMethod == "GET" || request.HttpMethod == "HEAD") && path.StartsWith("files/"))
                    SendFile(context, path);
                else
                    context.Response.StatusCode = 404;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"  failed: {ex}");
                try { context.Response.StatusCode = 500; } catch { }
            }
            finally
            {
                try { context.Response.Close(); } catch { }
            }
        }

        private static string ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                return reader.ReadToEnd();
        }

        private static void Write(HttpListenerContext context, string contentType, byte[] body)
        {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>Agreement calls (no contract operation fits): POST APIURL + FetchAgreements | GetAgreement | SaveAgreement, body = the encrypted argument.</summary>
        private static void Api(HttpListenerContext context, string name)
        {
            string body = ReadBody(context.Request);
            switch (name)
            {
                case "FetchAgreements":
                    Write(context, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(service.FetchAgreements(body)));
                    break;
                case "GetAgreement":
                    Write(context, "application/pdf", service.GetAgreement(body));
                    break;
                case "SaveAgreement":
                    Write(context, "text/plain", Encoding.UTF8.GetBytes(service.SaveAgreement(body) ? "true" : "false"));
                    break;
                default:
                    context.Response.StatusCode = 404;
                    break;
            }
        }

        /// <summary>Client-credentials token: any client gets a bearer token for an hour (compact JSON, as the updater's Extract reads it).</summary>
        private static void Token(HttpListenerContext context)
        {
            ReadBody(context.Request);
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
            Write(context, "application/json", Encoding.UTF8.GetBytes($"{{\"access_token\":\"{token}\",\"token_type\":\"Bearer\",\"expires_in\":3600,\"scope\":\"\"}}"));
        }

        /// <summary>Introspection: active while a token this server issued has not expired.</summary>
        private static void Introspect(HttpListenerContext context)
        {
            string form = ReadBody(context.Request);
            string token = form.Split('&').Select(p => p.Split('=')).Where(p => p[0] == "token" && p.Length > 1).Select(p => Uri.UnescapeDataString(p[1])).FirstOrDefault() ?? "";
            bool active = tokens.TryGetValue(token, out long exp) && exp > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Write(context, "application/json", Encoding.UTF8.GetBytes($"{{\"active\":{(active ? "true" : "false")},\"iss\":\"{store.ServerUrl}\",\"exp\":{(active ? exp : 0)},\"client_id\":\"stub\"}}"));
        }

        /// <summary>GET/HEAD of files/... from the data folder's files/ (FileURL), with "Range: bytes=N-" for resumed downloads.</summary>
        private static void SendFile(HttpListenerContext context, string path)
        {
            string root = Path.GetFullPath(store.PathOf("files")) + Path.DirectorySeparatorChar;
            string file = Path.GetFullPath(store.PathOf(path));
            if (!file.StartsWith(root) || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            long from = 0;
            string range = context.Request.Headers["Range"];
            if (range != null && range.StartsWith("bytes=") && long.TryParse(range.Substring(6).TrimEnd('-'), out from) && from < bytes.Length)
            {
                context.Response.StatusCode = 206;
                context.Response.AddHeader("Content-Range", $"bytes {from}-{bytes.Length - 1}/{bytes.Length}");
            }
            else
                from = 0;
            context.Response.ContentType = ContentType(file);
            context.Response.ContentLength64 = bytes.Length - from;
            if (context.Request.HttpMethod == "GET")
                context.Response.OutputStream.Write(bytes, (int)from, (int)(bytes.Length - from));
        }

        private static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".html": return "text/html; charset=utf-8";
                case ".pdf": return "application/pdf";
                case ".zip": return "application/zip";
                case ".png": return "image/png";
                case ".jpg": return "image/jpeg";
                case ".xml": return "text/xml";
                default: return "application/octet-stream";
            }
        }
    }
}
