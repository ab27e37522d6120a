// Stands in for the game's servers: one plain HTTP server on 127.0.0.1 for every host the code calls,
// which the engine stand-in's host table sends here, keeping the URL path.
// - GET: the file at the same path under the data folder (the config host's files, the CDN's
//   manifests and bundles). A path that names no file but a folder (of that name, or of that name
//   less its extension) gets the folder as a zip of its files, the form of an asset bundle that the
//   engine stand-in reads. 404 when neither exists.
// - POST: the endpoint whose [Endpoint] name ends the path after "/api/" (the game API, protobuf
//   bodies through MySerializer), or, for a name starting with '/', the whole path (other hosts'
//   posts). An unknown endpoint answers 404. A request's "hash" header is checked as
//   NetworkManager.ComputeHash makes it; a bad one answers 400 with a serialized Error, as an
//   endpoint's ApiError does.
// - GET of ".../api/<name>/<id>": the raw endpoint "<name>/", when there is one (what the game uploaded).
// Endpoints are static methods found by reflection, one file an area. What an area keeps lives in
// memory and in <state>/<area>.json, read back when a server first needs it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using AppProtos;
using AppProtoSerializers;

namespace GameServer
{
    /// <summary>
    /// Marks a static endpoint method. A protobuf endpoint is TResponse M(TRequest request, Server
    /// server); a raw one is Reply M(Request request). Its name is the path after "/api/", or the
    /// whole path when it starts with '/'.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class EndpointAttribute : Attribute
    {
        public readonly string Name;

        public EndpointAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Thrown by an endpoint to answer HTTP 400 with a serialized Error, which the client reads.
    /// </summary>
    public class ApiError : Exception
    {
        public readonly Error.ErrorMessage Code;

        public ApiError(Error.ErrorMessage code) : base(code.ToString())
        {
            Code = code;
        }
    }

    public class Request
    {
        public Server Server;
        public string Path;
        public byte[] Body;
        public NameValueCollection Headers;
    }

    public class Reply
    {
        public int Status = 200;
        public string ContentType = "application/octet-stream";
        public byte[] Body = new byte[0];

        public static Reply Text(int status, string text, string contentType = "text/plain")
        {
            return new Reply { Status = status, ContentType = contentType, Body = Encoding.UTF8.GetBytes(text) };
        }
    }

    public class Server : IDisposable
    {
        static readonly Dictionary<string, MethodInfo> endpoints = FindEndpoints();

        static readonly JsonSerializerOptions json = new JsonSerializerOptions
        {
            WriteIndented = true,
            IncludeFields = true,
            // The contracts' repeated fields are getter-only lists: fill them in place.
            PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
        };

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, object> areas = new Dictionary<string, object>();
        readonly object gate = new object();
        bool stopped;
        public readonly MySerializer Serializer = new MySerializer();

        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port; } }
        public string DataFolder { get; private set; }
        public string StateFolder { get; private set; }

        Server()
        {
        }

        /// <summary>
        /// Starts listening on 127.0.0.1:port (0 picks a free port).
        /// </summary>
        public static Server Start(int port, string dataFolder, string stateFolder)
        {
            Server server = new Server();
            server.DataFolder = Path.GetFullPath(dataFolder);
            server.StateFolder = Path.GetFullPath(stateFolder);
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            server.Port = port;
            server.listener.Prefixes.Add(server.Url + "/");
            server.listener.Start();
            new Thread(server.Listen) { IsBackground = true, Name = "GameServer" }.Start();
            return server;
        }

        public void Stop()
        {
            lock (listener)
            {
                if (!stopped)
                {
                    stopped = true;
                    listener.Close();
                }
            }
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// What an area keeps, read from its file the first time it is asked for.
        /// </summary>
        public T Area<T>(string name) where T : new()
        {
            object area;
            if (!areas.TryGetValue(name, out area))
            {
                string file = Path.Combine(StateFolder, name + ".json");
                area = File.Exists(file) ? JsonSerializer.Deserialize<T>(File.ReadAllText(file), json) : new T();
                areas[name] = area;
            }
            return (T)area;
        }

        /// <summary>
        /// Writes what an area keeps to its file.
        /// </summary>
        public void Keep(string name)
        {
            Directory.CreateDirectory(StateFolder);
            string file = Path.Combine(StateFolder, name + ".json");
            File.WriteAllText(file + ".tmp", JsonSerializer.Serialize(areas[name], areas[name].GetType(), json));
            File.Move(file + ".tmp", file, true);
        }

        /// <summary>
        /// Called by an endpoint that holds its answer (a long poll): lets other requests run until
        /// Pulse or the timeout.
        /// </summary>
        public void Wait(TimeSpan timeout)
        {
            Monitor.Wait(gate, timeout);
        }

        /// <summary>
        /// Wakes the endpoints waiting in Wait.
        /// </summary>
        public void Pulse()
        {
            Monitor.PulseAll(gate);
        }

        static Dictionary<string, MethodInfo> FindEndpoints()
        {
            Dictionary<string, MethodInfo> found = new Dictionary<string, MethodInfo>(StringComparer.Ordinal);
            foreach (Type type in typeof(Server).Assembly.GetTypes())
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    EndpointAttribute attribute = method.GetCustomAttribute<EndpointAttribute>();
                    if (attribute != null)
                    {
                        found.Add(attribute.Name, method);
                    }
                }
            }
            return found;
        }

        void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                if (context.Request.HttpMethod == "POST")
                {
                    MemoryStream body = new MemoryStream();
                    context.Request.InputStream.CopyTo(body);
                    reply = Post(new Request { Server = this, Path = path, Body = body.ToArray(), Headers = context.Request.Headers });
                }
                else
                {
                    reply = Get(path);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("GameServer: " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + ": " + e);
                reply = Reply.Text(500, e.Message);
            }
            try
            {
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                context.Response.ContentLength64 = reply.Body.Length;
                context.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The client went away.
            }
        }

        Reply Get(string path)
        {
            // A GET of ".../api/<name>/<id>" goes to the raw endpoint "<name>/" (files the game uploaded).
            int api = path.IndexOf("/api/", StringComparison.Ordinal);
            MethodInfo method;
            if (api >= 0 && path.IndexOf('/', api + 5) > 0 && endpoints.TryGetValue(path.Substring(api + 5, path.IndexOf('/', api + 5) - api - 4), out method))
            {
                lock (gate)
                {
                    return (Reply)Invoke(method, new Request { Server = this, Path = path, Body = new byte[0] });
                }
            }
            string file = Path.GetFullPath(Path.Combine(DataFolder, path.TrimStart('/')));
            if (Path.GetRelativePath(DataFolder, file).StartsWith("..", StringComparison.Ordinal))
            {
                return Reply.Text(404, "Not found");
            }
            if (File.Exists(file))
            {
                return new Reply { Body = File.ReadAllBytes(file), ContentType = ContentType(file) };
            }
            string folder = Directory.Exists(file) ? file : Path.ChangeExtension(file, null);
            if (Directory.Exists(folder))
            {
                return new Reply { Body = Zip(folder), ContentType = "application/zip" };
            }
            return Reply.Text(404, "Not found");
        }

        static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".csv": return "text/csv";
                case ".json": return "application/json";
                case ".txt": return "text/plain";
                default: return "application/octet-stream";
            }
        }

        /// <summary>
        /// The folder's files, at any depth, as zip entries named by their path in the folder.
        /// </summary>
        static byte[] Zip(string folder)
        {
            MemoryStream buffer = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(buffer, ZipArchiveMode.Create, true))
            {
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    ZipArchiveEntry entry = zip.CreateEntry(Path.GetRelativePath(folder, file).Replace('\\', '/'));
                    using (Stream s = entry.Open())
                    {
                        byte[] bytes = File.ReadAllBytes(file);
                        s.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            return buffer.ToArray();
        }

        Reply Post(Request request)
        {
            MethodInfo method;
            int api = request.Path.IndexOf("/api/", StringComparison.Ordinal);
            if (!(api >= 0 && endpoints.TryGetValue(request.Path.Substring(api + 5), out method)) &&
                !endpoints.TryGetValue(request.Path, out method))
            {
                return Reply.Text(404, "Unknown endpoint " + request.Path);
            }

            lock (gate)
            {
                try
                {
                    string hash = request.Headers["hash"];
                    if (hash != null && !Account.HashMatches(this, request.Body, hash))
                    {
                        throw new ApiError(Error.ErrorMessage.BadAuthentication);
                    }

                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters[0].ParameterType == typeof(Request))
                    {
                        return (Reply)Invoke(method, request);
                    }

                    object payload = Serializer.Deserialize(new MemoryStream(request.Body), null, parameters[0].ParameterType);
                    object response = Invoke(method, payload, this);
                    MemoryStream output = new MemoryStream();
                    Serializer.Serialize(output, response);
                    return new Reply { Body = output.ToArray(), ContentType = "application/x-protobuf" };
                }
                catch (ApiError e)
                {
                    MemoryStream output = new MemoryStream();
                    Serializer.Serialize(output, new Error { message = e.Code });
                    return new Reply { Status = 400, Body = output.ToArray(), ContentType = "application/x-protobuf" };
                }
            }
        }

        static object Invoke(MethodInfo method, params object[] arguments)
        {
            try
            {
                return method.Invoke(null, arguments);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
