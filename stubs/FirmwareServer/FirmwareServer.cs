// Stand-in for the RENNONOR backend (the firmware server, not in the first commit): a small HTTP server on
// 127.0.0.1 answering the requests of the Core's Network/Client services and download tasks from the
// files under data/ (copied beside the assembly as FirmwareServer/data):
//   GET FirmwareVersion?id=N, FirmwareReleaseNote?productId=N, AppVersion?platform=P,
//   ApplicationVersion?platform=P, ApplicationReleaseNotes?platform=P  ->  data/<name>/<value>.json as it is
//       (ApplicationVersion answers the latest app release's priority, a FW_RELEASE_PRIORITY number: 3 is HIGH)
//   GET storage?file=F&storageType=T  ->  data/storage/<T>/<F> as a JSON string of its base64 bytes
//       (what DownloadBase64FileTask decodes)
// A missing file is answered 404. The Core builds some paths with a doubled slash; they are taken as one.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace RENNONOR.FirmwareServer
{
    public sealed class FirmwareServer : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly string _data;

        FirmwareServer(string dataDirectory)
        {
            _data = dataDirectory ?? Path.Combine(AppContext.BaseDirectory, "FirmwareServer", "data");
        }

        /// <summary>
        /// Serves the data folder (by default the one beside this assembly) on 127.0.0.1 at the port
        /// until disposed.
        /// </summary>
        public static FirmwareServer Start(int port, string dataDirectory = null)
        {
            var server = new FirmwareServer(dataDirectory);
            server._listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            server._listener.Prefixes.Add($"http://localhost:{port}/");
            server._listener.Start();
            Task.Run(server.Serve);
            return server;
        }

        async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                Answer(context);
            }
        }

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var name = request.Url.AbsolutePath.Trim('/');
                string path;
                if (string.Equals(name, "storage", StringComparison.OrdinalIgnoreCase))
                    path = DataFile("storage", request.QueryString["storageType"], request.QueryString["file"]);
                else
                    path = request.QueryString.Count == 1 ? DataFile(name, request.QueryString[0] + ".json") : null;

                if (request.HttpMethod != "GET" || path == null || !File.Exists(path))
                {
                    response.StatusCode = 404;
                    return;
                }
                var body = File.ReadAllBytes(path);
                if (name.Equals("storage", StringComparison.OrdinalIgnoreCase))
                    body = Encoding.UTF8.GetBytes("\"" + Convert.ToBase64String(body) + "\"");
                response.ContentType = "application/json";
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"firmware server: {request.Url}: {e.Message}");
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }

        // Each part is one plain name (no folders), so a request cannot leave the data folder.
        string DataFile(params string[] parts)
        {
            foreach (var part in parts)
            {
                if (string.IsNullOrEmpty(part) || part != Path.GetFileName(part) || part.StartsWith("."))
                    return null;
            }
            return Path.Combine(_data, Path.Combine(parts));
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
