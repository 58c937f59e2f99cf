// Stand-in for an NVR video recorder's web service (a device's own server, not rebuilt), which the Web
// UI's camera manager reaches through 036's VideoService (CalraNia ADCameraServices) for PTZ moves,
// presets and exports: an HttpListener on 127.0.0.1. POST cgi/recorder/ takes one <method name type>
// with its <parameter name> elements and answers <property><value>…</value></property>; GET
// admin-cgi/getArchiveFile?/archives/{export}.{format} answers an export's file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace VideoRecorder
{
    public sealed class Recorder : IDisposable
    {
        private readonly object gate = new object();
        private readonly List<XElement> requests = new List<XElement>();
        private readonly Dictionary<string, SortedSet<int>> presets = new Dictionary<string, SortedSet<int>>();
        private readonly Dictionary<string, XElement> exports = new Dictionary<string, XElement>();
        private HttpListener listener;
        private int lastExport;

        public int Port { get; private set; }

        /// <summary>
        /// Port 0 takes a free loopback port.
        /// </summary>
        public void Start(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            Port = port;
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "VideoRecorder" }.Start(listener);
        }

        public void Dispose()
        {
            listener?.Close();
            listener = null;
        }

        /// <summary>
        /// The methods called so far, in order.
        /// </summary>
        public IList<XElement> Requests()
        {
            lock (gate)
            {
                return requests.Select(r => new XElement(r)).ToList();
            }
        }

        private void Listen(object state)
        {
            var current = (HttpListener)state;
            while (current.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = current.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                var request = context.Request;
                var status = HttpStatusCode.OK;
                byte[] body;
                if (request.HttpMethod == "POST" && request.Url.AbsolutePath.TrimEnd('/') == "/cgi/recorder")
                {
                    using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    {
                        body = Encoding.UTF8.GetBytes(new XElement("property", Call(XElement.Parse(reader.ReadToEnd()))).ToString());
                    }
                }
                else if (request.Url.AbsolutePath == "/admin-cgi/getArchiveFile" && TryGetExport(request.Url.Query, out var export))
                {
                    body = Encoding.UTF8.GetBytes(export.ToString());
                }
                else
                {
                    status = HttpStatusCode.NotFound;
                    body = new byte[0];
                }

                context.Response.StatusCode = (int)status;
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException || ex is System.Xml.XmlException)
            {
                // The caller went away, Stop closed the connection while the answer was made, or the caller
                // sent no method; the next request is served as usual.
            }
        }

        /// <summary>
        /// Runs one method and gives the answer's values: "1" for a PTZ move or a preset command done,
        /// a preset list (its numbers, or one of order -1 when none), a new export's id.
        /// </summary>
        private XElement[] Call(XElement method)
        {
            string Parameter(string name) => method.Elements("parameter").FirstOrDefault(p => (string)p.Attribute("name") == name)?.Value;
            lock (gate)
            {
                requests.Add(new XElement(method));
                var camera = Parameter("camera") ?? string.Empty;
                if (!presets.TryGetValue(camera, out var cameraPresets))
                {
                    presets[camera] = cameraPresets = new SortedSet<int>();
                }

                int.TryParse(Parameter("preset"), out var preset);
                switch ((string)method.Attribute("name"))
                {
                    case "PtzSpeed":
                        return Value("1");
                    case "PtzPresetList":
                        return cameraPresets.Count == 0
                            ? new[] { new XElement("value", new XAttribute("order", -1)) }
                            : cameraPresets.Select((p, i) => new XElement("value", new XAttribute("order", i + 1), p)).ToArray();
                    case "PtzAddPreset":
                        cameraPresets.Add(Enumerable.Range(0, cameraPresets.Count + 1).First(n => !cameraPresets.Contains(n)));
                        return Value("1");
                    case "PtzSetPreset":
                        cameraPresets.Add(preset);
                        return Value("1");
                    case "PtzSelectPreset":
                        return Value(cameraPresets.Contains(preset) ? "1" : "0");
                    case "PtzClearPreset":
                        return Value(cameraPresets.Remove(preset) ? "1" : string.Empty);
                    case "ExportCreate":
                        var id = (++lastExport).ToString();
                        exports[id] = new XElement(method);
                        return Value(id);
                    case "ExportDestroy":
                        return Value(exports.Remove(Parameter("export") ?? string.Empty) ? "1" : "0");
                    default:
                        return Value(string.Empty);
                }
            }
        }

        private static XElement[] Value(string value) => new[] { new XElement("value", value) };

        /// <summary>
        /// The export that the query "?/archives/{id}.{format}" names.
        /// </summary>
        private bool TryGetExport(string query, out XElement export)
        {
            var name = Path.GetFileNameWithoutExtension(Uri.UnescapeDataString(query));
            lock (gate)
            {
                return exports.TryGetValue(name, out export);
            }
        }
    }
}
