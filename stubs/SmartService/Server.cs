// Stand-in for the SmartService server (REST with XML bodies) that the clients 036, 029 and 025 call,
// and for the two calls 008 makes to the web server (Api/Settings, Download/{type}). The real server
// commands door controllers; this one keeps what it is sent in one in-memory store per resource path,
// seeded from SmartServiceSeed.xml.
using System;
using System.Globalization;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using ApplicationFramework;

namespace SmartService
{
    /// <summary>
    /// Listens on http://127.0.0.1:PORT/. SmartService calls go under /SmartService/ (the prefix may
    /// also be left out); Api/Settings and Download/{type} answer at the root.
    /// </summary>
    public sealed class Server : IDisposable
    {
        private readonly object gate = new object();
        private readonly Dictionary<string, List<XElement>> reports = new Dictionary<string, List<XElement>>();
        private readonly List<string> mailsSent = new List<string>();
        private readonly Dictionary<string, Dictionary<string, object>> stores = new Dictionary<string, Dictionary<string, object>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, XElement> resources = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
        private readonly ConcurrentDictionary<Guid, XElement> sessions = new ConcurrentDictionary<Guid, XElement>();
        private readonly ConcurrentDictionary<string, long> readMarks = new ConcurrentDictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        private readonly ConcurrentDictionary<string, int> requestCounts = new ConcurrentDictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private readonly List<XElement> operators;
        private readonly XElement settings;
        private readonly string seedFolder;
        private HttpListener listener;

        /// <summary>
        /// With no seed file, SmartServiceSeed.xml beside this assembly is read (its original place, also
        /// when a test runner shadow-copies the assembly).
        /// </summary>
        public Server(string seedFile = null)
        {
            seedFile = seedFile ?? Path.Combine(Path.GetDirectoryName(new Uri(typeof(Server).Assembly.CodeBase).LocalPath), "SmartServiceSeed.xml");
            seedFolder = Path.GetDirectoryName(Path.GetFullPath(seedFile));
            var seed = XDocument.Load(seedFile).Root;
            operators = seed.Elements("Operators").Elements().ToList();
            settings = seed.Element("ServerSettingsModel");
            foreach (var resource in seed.Elements("Resource"))
            {
                var path = (string)resource.Attribute("Path");
                resources[LastName(path.Split('/'))] = resource;
                var store = Store(path);
                foreach (var body in resource.Elements())
                {
                    store[(string)body.Element("ID") ?? (store.Count + 1).ToString()] = new XElement(body);
                }
            }

            // One set of operators: the seed's operators are records of the operators store
            // (OperatorInfos, which the operator list reads and the login checks), under their ids.
            var infos = Store("OperatorInfos");
            foreach (var op in operators.Where(op => op.Element("ID") != null && !infos.ContainsKey((string)op.Element("ID"))))
            {
                infos[(string)op.Element("ID")] = new XElement("OperatorInfo",
                    new[] { "ID=ID", "OperatorID=ID", "OperatorName=OperatorName", "OperatorLoginName=UserName", "OperatorPassword=Password", "FkOperatorConfig=SecurityLevelID", "Email=Email" }
                        .Select(pair => pair.Split('='))
                        .Where(pair => op.Element(pair[1]) != null)
                        .Select(pair => new XElement(pair[0], (string)op.Element(pair[1]))));
            }
        }

        public int Port { get; private set; }

        public string BaseAddress => "http://127.0.0.1:" + Port + "/";

        public string SmartServiceAddress => BaseAddress + "SmartService";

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
            listener.Prefixes.Add(BaseAddress);
            listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "SmartService" }.Start(listener);
        }

        public void Stop()
        {
            listener?.Close();
            listener = null;
        }

        public void Dispose()
        {
            Stop();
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
            var response = context.Response;
            try
            {
                Answer answer;
                try
                {
                    answer = Dispatch(context.Request);
                }
                catch (Exception ex)
                {
                    answer = Fault(HttpStatusCode.BadRequest, ex.GetType().Name, ex.Message);
                }

                response.StatusCode = (int)answer.Status;
                response.ContentType = answer.ContentType;
                if (answer.FileName != null)
                {
                    var name = answer.FileName.IndexOfAny(" ;,\"".ToCharArray()) >= 0 ? "\"" + answer.FileName + "\"" : answer.FileName;
                    response.AddHeader("Content-Disposition", "attachment; filename=" + name);
                }

                response.ContentLength64 = answer.Body.Length;
                response.OutputStream.Write(answer.Body, 0, answer.Body.Length);
                response.Close();
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                // The caller went away, or Stop closed the connection (and sent its headers) while the
                // answer was made; the next request is served as usual.
            }
        }

        private Answer Dispatch(HttpListenerRequest request)
        {
            var rawUrl = request.RawUrl;
            var queryStart = rawUrl.IndexOf('?');
            var parameters = ParseQuery(queryStart < 0 ? string.Empty : rawUrl.Substring(queryStart + 1));
            var segments = (queryStart < 0 ? rawUrl : rawUrl.Substring(0, queryStart))
                .Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(Uri.UnescapeDataString)
                .ToList();
            if (segments.Count > 0 && Is(segments[0], "SmartService"))
            {
                segments.RemoveAt(0);
            }

            var method = request.HttpMethod.ToUpperInvariant();
            requestCounts.AddOrUpdate(LastName(segments), 1, (_, count) => count + 1);
            var key = Guid.Empty;
            if (segments.Count == 2 && Is(segments[0], "Api") && Is(segments[1], "Settings"))
            {
                return Settings();
            }

            if (segments.Count == 2 && Is(segments[0], "Download"))
            {
                return Download(segments[1]);
            }

            if (segments.Count == 1 && Is(segments[0], "Login"))
            {
                return Login(parameters);
            }

            if (segments.Count == 1 && Is(segments[0], "EmailPassword"))
            {
                return EmailPassword(parameters);
            }

            if (!(segments.Count == 1 && (Is(segments[0], "GetPublicKey") || Is(segments[0], "IsMac") || Is(segments[0], "GetIsManagedAccess"))))
            {
                var sdkey = parameters.FirstOrDefault(p => Is(p.Key, "sdkey")).Value;
                if (!Guid.TryParse(sdkey, out key) || !sessions.ContainsKey(key))
                {
                    return Fault(HttpStatusCode.Unauthorized, "InvalidSession", "The session key is unknown or has expired.");
                }

                if (segments.Count == 1 && Is(segments[0], "Logout"))
                {
                    sessions.TryRemove(key, out _);
                    return CommandResult();
                }

                if (segments.Count == 1 && Is(segments[0], "ChangePassword"))
                {
                    return ChangePassword(sessions[key], parameters);
                }

                if (segments.Count == 1 && (Is(segments[0], "SwitchAccount") || Is(segments[0], "TechnicianSelectAccount")))
                {
                    return SwitchAccount(sessions[key], parameters);
                }
            }

            if (segments.Count == 1 && method == "GET" && (Is(segments[0], "GetList") || Is(segments[0], "GetListExt") || Is(segments[0], "GetListOwner") || Is(segments[0], "GetListOwnerBy")))
            {
                return GenericList(parameters);
            }

            if (segments.Count == 1 && method == "GET" && Is(segments[0], "CardsByAccessLevel"))
            {
                return CardsByAccessLevel(parameters);
            }

            if (segments.Count >= 1 && method == "GET" && (Is(segments[0], "QuickReportMessages") || Is(segments[0], "ReportMessages")))
            {
                return ReportMessage(parameters, key);
            }

            if (segments.Count == 1 && method == "GET" && Is(segments[0], "GetReportState"))
            {
                var tag = parameters.FirstOrDefault(p => Is(p.Key, "reportTag")).Value ?? string.Empty;
                lock (gate)
                {
                    return Xml(new XElement("ReportStateInfo", new XElement("ReportItem", reports.TryGetValue(tag, out var items) ? items.Count : 0)));
                }
            }

            if (segments.Count == 1 && method == "GET" && (Is(segments[0], "SendReportByEmail") || Is(segments[0], "SendQuickReportByEmail")))
            {
                lock (gate)
                {
                    mailsSent.Add(segments[0] + "?" + string.Join("&", parameters.Where(p => !Is(p.Key, "sdkey")).Select(p => p.Key + "=" + p.Value)));
                    return IntResult(mailsSent.Count.ToString());
                }
            }

            if (segments.Count == 1 && (Is(segments[0], "HIDMobileAccessGetUserInformation") || Is(segments[0], "HIDMobileAccessSendInviteAndIssueMobileId")))
            {
                return HidMobileAccess(Is(segments[0], "HIDMobileAccessSendInviteAndIssueMobileId"), parameters);
            }

            if (segments.Count == 0)
            {
                return Fault(HttpStatusCode.NotFound, "NotFound", "No resource was named.");
            }

            var last = segments[segments.Count - 1];
            var id = long.TryParse(last, out _) || Guid.TryParse(last, out _) ? last : null;
            if (id == null && segments.Count == 2 && resources.TryGetValue(segments[0], out var keyed) && keyed.Attribute("Key") != null)
            {
                id = KeyedId(segments[0], (string)keyed.Attribute("Key"), last);
            }

            var pathSegments = id == null ? segments : segments.Take(segments.Count - 1).ToList();
            var path = string.Join("/", pathSegments);
            var name = LastName(pathSegments);
            resources.TryGetValue(name, out var resource);
            var body = ReadBody(request);
            if (resource?.Attribute("Sets") != null)
            {
                return SetState(resource, parameters);
            }

            // IdParameter="id" on a store: the id comes as that query parameter (ActionScheduler?id=N).
            if (id == null && (string)resource?.Attribute("IdParameter") is string idParameter)
            {
                id = parameters.FirstOrDefault(p => Is(p.Key, idParameter)).Value;
            }

            if (resource?.Attribute("Count") != null && method == "GET")
            {
                lock (gate)
                {
                    // Count="CardCount=Cards": the answer is the path's root holding CardCount, that store's count.
                    var count = ((string)resource.Attribute("Count")).Split('=');
                    var number = Store(count.Last()).Count.ToString(CultureInfo.InvariantCulture);
                    return count.Length == 2 ? Xml(new XElement(name, new XElement(count[0], number))) : IntResult(number);
                }
            }

            lock (gate)
            {
                var store = Store((string)resource?.Attribute("Store") ?? path);

                // A resource marked OwnedBy="SiteID" also answers Owner/{id}/Name: the list of its
                // bodies whose SiteID is that id.
                var ownedBy = (string)resource?.Attribute("OwnedBy");
                if (ownedBy != null && method == "GET" && id == null && pathSegments.Count == 3)
                {
                    store = Store((string)resource.Attribute("Path"))
                        .Where(p => p.Value is XElement e && Is((string)e.Element(ownedBy), pathSegments[1]))
                        .ToDictionary(p => p.Key, p => p.Value);
                }

                // A GUID that is no key of the store (such as an LDAP unique id) names the object holding
                // it as a value; PUT creates the object under a new id when none holds it.
                if (id != null && Guid.TryParse(id, out _) && !store.ContainsKey(id) && method != "POST")
                {
                    id = store.FirstOrDefault(p => p.Value is XElement e && e.Elements().Any(c => !c.HasElements && Is(c.Value, id))).Key
                        ?? (method == "PUT" ? NextId(store) : id);
                }

                switch (method)
                {
                    case "GET" when (string)resource?.Attribute("Action") == "GET":
                        // Action="GET": a GET that acts (NewBadgePrinted?cardId=), kept like a POSTed
                        // action; the answer is how many are kept.
                        store[NextId(store)] = new XElement(name, parameters.Where(p => !Is(p.Key, "sdkey")).Select(p => new XElement(p.Key, p.Value)));
                        return IntResult(store.Count.ToString(CultureInfo.InvariantCulture));
                    case "GET":
                        return Get(store, resource, name, id, key, parameters);
                    case "DELETE":
                        if (id == null)
                        {
                            store.Clear();
                        }
                        else if (!store.Remove(id))
                        {
                            return Fault(HttpStatusCode.NotFound, "NotFound", path + "/" + id + " does not exist.");
                        }

                        return (string)resource?.Attribute("DeleteAnswersId") == "true" ? IntResult(id ?? "0") : CommandResult();
                    case "POST" when (string)resource?.Attribute("Action") == "true":
                    case "PUT" when (string)resource?.Attribute("Action") == "true":
                        store[NextId(store)] = new XElement(name,
                            parameters.Where(p => !Is(p.Key, "sdkey")).Select(p => new XElement(p.Key, p.Value)),
                            body.Length > 0 ? ParseXml(body) : null);
                        return CommandResult();
                    case "POST":
                    case "PUT":
                        return Save(store, resource, method, id, body, request.ContentType, parameters, sessions.TryGetValue(key, out var saver) ? saver : null);
                    default:
                        return Fault(HttpStatusCode.MethodNotAllowed, "MethodNotAllowed", method + " is not supported.");
                }
            }
        }

        private Answer Get(Dictionary<string, object> store, XElement resource, string name, string id, Guid session, List<KeyValuePair<string, string>> parameters)
        {
            if (id != null)
            {
                store.TryGetValue(id, out var found);
                if (found is Blob blob)
                {
                    if (blob.PictureType == null)
                    {
                        return new Answer(HttpStatusCode.OK, "application/octet-stream", blob.Data);
                    }

                    return Xml(new XElement("CommandResult",
                        new XElement("ResultCode", 0),
                        new XElement("ImageBuffer", Convert.ToBase64String(blob.Data)),
                        new XElement("PictureType", blob.PictureType),
                        new XElement("ImageLength", blob.Data.Length)));
                }

                // Default="true": every id answers the resource's first body, unless one is stored
                // under that id.
                if (found == null && (string)resource?.Attribute("Default") == "true")
                {
                    found = store.Values.OfType<XElement>().FirstOrDefault();
                }

                if (found == null && (string)resource?.Attribute("Files") == "true")
                {
                    return new Answer(HttpStatusCode.OK, "application/octet-stream", new byte[0]);
                }

                if (found == null && (string)resource?.Attribute("Pictures") == "true")
                {
                    return Xml(new XElement("CommandResult", new XElement("ResultCode", 0)));
                }

                return found is XElement element
                    ? Xml(element)
                    : Fault(HttpStatusCode.NotFound, "NotFound", name + " " + id + " does not exist.");
            }

            var ordered = store.OrderBy(p => long.TryParse(p.Key, out var n) ? n : long.MaxValue).ToList();
            if ((string)resource?.Attribute("Queue") == "true")
            {
                // Each session reads the bodies queued since its last read (ids above its mark); a body queued
                // for one session (Session="key": a report run's events) is that session's only.
                var mark = readMarks.TryGetValue(session + "/" + name, out var read) ? read : 0;
                ordered = ordered.Where(p => long.TryParse(p.Key, out var n) && n > mark
                    && ((string)(p.Value as XElement)?.Attribute("Session") ?? session.ToString()) == session.ToString()).ToList();
                readMarks[session + "/" + name] = ordered.Select(p => long.Parse(p.Key)).DefaultIfEmpty(mark).Max();
            }

            var items = ordered.Select(p => p.Value).OfType<XElement>().Where(i => Kept(resource, i, parameters)).ToList();

            if (items.Count == 0 && (string)resource?.Attribute("Pictures") == "true")
            {
                return Xml(new XElement("CommandResult", new XElement("ResultCode", 0)));
            }
            var list = (string)resource?.Attribute("List");
            items = ListOptions(items, parameters);

            // Item="name": the list's bodies come under that name, with the resource's Columns.
            var item = (string)resource?.Attribute("Item");
            if (item != null)
            {
                items = items.Select(i => new XElement(item, i.Elements(), Columns(resource, i))).ToList();
            }

            if ((string)resource?.Attribute("Single") == "true")
            {
                return items.Count == 0
                    ? Fault(HttpStatusCode.NotFound, "NotFound", name + " holds nothing.")
                    : Xml(list == "Rows" ? ToRow(items[0]) : items[0]);
            }

            var root = items.Count > 0 ? items[0].Name.LocalName : (string)resource?.Attribute("Root") ?? name.TrimEnd('s');
            switch (list)
            {
                case "Light":
                    return Xml(new XElement("ArrayOfLightComponentOf" + root, items.Select(i => new XElement("LightComponentOf" + root,
                        new XElement("ID", (string)i.Element("ID")),
                        new XElement("Description", (string)i.Element("Description") ?? (string)i.Element("Description1") ?? (string)Columns(resource, i).FirstOrDefault(c => c.Name == "DESCRIPTION") ?? (string)i.Element("PrimaryName")),
                        i.Element("Object"),
                        LightItems(i)))));
                case "Rows":
                    return Xml(new XElement("ArrayOfSmartLinkDataRow", items.Select(ToRow)));
                case "ArrayOf":
                    return Xml(new XElement("ArrayOf" + root, items));
                case null:
                    return Xml(new XElement(name, items));
                case var listName:
                    return Xml(new XElement(listName, items));
            }
        }

        /// <summary>
        /// Filter="brand=Brand": a list asked with the parameter brand keeps the bodies whose element
        /// Brand holds its value (bodies without that element are kept).
        /// </summary>
        private static bool Kept(XElement resource, XElement item, List<KeyValuePair<string, string>> parameters)
        {
            var filter = ((string)resource?.Attribute("Filter"))?.Split('=');
            var value = filter?.Length == 2 ? parameters.FirstOrDefault(p => Is(p.Key, filter[0])).Value : null;
            var element = value == null ? null : item.Element(filter[1]);
            return element == null || Is(element.Value, value);
        }

        /// <summary>
        /// The paging and search options of a list (the card lists'): a filter of conditions keeps the bodies meeting
        /// them; else filter (or contains, or ListFilter) keeps the
        /// bodies with a value holding the text (case ignored), listStartValue the ones after that id, and
        /// numberOfCards caps how many come.
        /// </summary>
        private static List<XElement> ListOptions(List<XElement> items, List<KeyValuePair<string, string>> parameters)
        {
            string Option(string key) => parameters?.FirstOrDefault(p => Is(p.Key, key)).Value;
            // A filter of conditions (the desktop's users report: "(CardState=0 OR CardState=1) AND (IsNip=1)") keeps
            // the bodies meeting each group, a group being met by a body holding one of its field values.
            var conditions = Option("filter");
            if (conditions != null && Regex.IsMatch(conditions, @"^\(\w+=[^()\s]*( OR \w+=[^()\s]*)*\)( AND \(\w+=[^()\s]*( OR \w+=[^()\s]*)*\))*$"))
            {
                var groups = conditions.Split(new[] { " AND " }, StringSplitOptions.None)
                    .Select(g => g.Trim('(', ')').Split(new[] { " OR " }, StringSplitOptions.None).Select(c => c.Split('=')).ToList());
                items = items.Where(i => groups.All(g => g.Any(c => Is((string)i.Element(c[0]), c[1])))).ToList();
                parameters = parameters.Where(p => !Is(p.Key, "filter")).ToList();
            }

            var filter = new[] { Option("filter"), Option("contains"), Option("ListFilter") }.FirstOrDefault(f => !string.IsNullOrEmpty(f));
            if (!string.IsNullOrEmpty(filter))
            {
                items = items.Where(i => i.Descendants().Any(e => !e.HasElements && e.Value.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            }

            if (long.TryParse(Option("listStartValue"), out var start) && start > 0)
            {
                items = items.Where(i => long.TryParse((string)i.Element("ID"), out var n) && n > start).ToList();
            }

            if (int.TryParse(Option("numberOfCards"), out var count) && count > 0)
            {
                items = items.Take(count).ToList();
            }

            return items;
        }

        /// <summary>
        /// A card holder's HID mobile access, from the HIDMobileAccessGetUserInformation store (keyed
        /// by card id, as seeded): GET answers it; sending an invitation adds a pending invitation for
        /// the part number to the holder's user and answers the updated information.
        /// </summary>
        private Answer HidMobileAccess(bool sendInvite, List<KeyValuePair<string, string>> parameters)
        {
            string Option(string key) => parameters.FirstOrDefault(p => Is(p.Key, key)).Value;
            var cardId = Option("cardID");
            if (cardId == null || !Store("HIDMobileAccessGetUserInformation").TryGetValue(cardId, out var stored) || !(stored is XElement information))
            {
                return Fault(HttpStatusCode.NotFound, "NotFound", "No HID mobile access for card " + cardId + ".");
            }

            if (sendInvite && Option("sendInvite") == "1")
            {
                var access = information.Element("HIDMobileAccess") ?? new XElement("HIDMobileAccess");
                var user = access.Element("HIDUserInformation") ?? new XElement("HIDUserInformation", new XElement("UserInfo", new XElement("ID", cardId), new XElement("Status", "ACTIVE")));
                var invitations = user.Element("UserInvitationList") ?? new XElement("UserInvitationList");
                var number = invitations.Elements("UserInvitation").Count() + 1;
                invitations.Add(new XElement("UserInvitation",
                    new XElement("ID", number),
                    new XElement("InvitationCode", Option("partNumber") + "-" + cardId + "-" + number),
                    new XElement("Status", "PENDING"),
                    new XElement("Sent", DateTime.Now.ToString("s")),
                    new XElement("ExpirationDate", DateTime.Now.AddDays(7).ToString("s"))));
                if (invitations.Parent == null) user.Add(invitations);
                if (user.Parent == null) access.Add(user);
                if (access.Parent == null) information.Add(access);
            }

            return Xml(information);
        }

        private Answer Save(Dictionary<string, object> store, XElement resource, string method, string id, byte[] body, string contentType, List<KeyValuePair<string, string>> parameters, XElement sessionOperator)
        {
            var answersId = (string)resource?.Attribute("PutAnswersId") == "true";
            if (body.Length == 0)
            {
                return answersId ? IntResult(id ?? "0") : CommandResult();
            }

            // Id 0 names no stored body: POST or PUT to X/0 stores a new one.
            // AddsTo="ParentId SiteID": a POST to Path/{owner} adds a body under that owner (those
            // elements set to the owner's id), as adding a controller to a connection does.
            var addsTo = ((string)resource?.Attribute("AddsTo"))?.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            var owner = method == "POST" && addsTo != null && id != null && id != "0" ? id : null;
            var creates = (method == "POST" && (id == null || id == "0" || owner != null)) || (method == "PUT" && id == "0");
            if (creates)
            {
                id = NextId(store);
            }

            if (contentType != null && contentType.IndexOf("octet-stream", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                if (id == null)
                {
                    return Fault(HttpStatusCode.BadRequest, "MissingParameter", "A file needs an id in the path.");
                }

                store[id] = new Blob { Data = body, PictureType = parameters.FirstOrDefault(p => Is(p.Key, "pictureType")).Value };
                return Xml(new XElement("ServiceCommandResultInfo", new XElement("StatusCode", "OK"), new XElement("HasFault", "False")));
            }

            if (method == "PUT" && id == null && (string)resource?.Attribute("Single") == "true")
            {
                // A single resource's PUT replaces its one body.
                store.Clear();
                store["1"] = ParseXml(body);
                return answersId ? IntResult("1") : CommandResult();
            }

            if (method == "PUT" && id == null)
            {
                return answersId ? IntResult("0") : CommandResult();
            }

            var element = ParseXml(body);
            if (owner != null)
            {
                foreach (var ownerElement in addsTo)
                {
                    element.SetElementValue(ownerElement, owner);
                }
            }

            if (!creates && store.TryGetValue(id, out var stored) && stored is XElement existing)
            {
                foreach (var group in element.Elements().GroupBy(e => e.Name).ToList())
                {
                    var old = existing.Elements(group.Key).ToList();
                    if (old.Count > 0)
                    {
                        old[0].AddBeforeSelf(group);
                        old.ForEach(o => o.Remove());
                    }
                    else
                    {
                        existing.Add(group);
                    }
                }

                element = existing;
            }

            if (long.TryParse(id, out _))
            {
                foreach (var idName in ((string)resource?.Attribute("IdElement") ?? "ID").Split(' ').Reverse())
                {
                    var idElement = element.Elements().FirstOrDefault(e => Is(e.Name.LocalName, idName));
                    if (idElement == null)
                    {
                        element.AddFirst(new XElement(idName, id));
                    }
                    else
                    {
                        idElement.Value = id;
                    }
                }
            }

            // As the server lists a saved record: Copies="Description=PrimaryName" gives an element the value
            // of another (a scheduled action's Description is its name), SavedBy="OperatorName" the name of
            // the operator whose session saves it.
            if ((string)resource?.Attribute("Copies") is string copies)
            {
                var pair = copies.Split('=');
                element.SetElementValue(pair[0], (string)element.Element(pair[1]));
            }

            if ((string)resource?.Attribute("SavedBy") is string savedBy)
            {
                element.SetElementValue(savedBy, (string)sessionOperator?.Element("OperatorName"));
            }

            store[id] = element;
            if ((string)resource?.Attribute("AnswersBody") == "true")
            {
                return Xml(element);
            }

            return method == "POST" || answersId ? IntResult(id) : CommandResult();
        }

        /// <summary>
        /// A command on a component (Sets="store"): the body of that store keyed by the component's
        /// id (the IdParameter, "id" by default) gets its Field set to Value, or to the value of the
        /// ValueParameter, as the controller would report the component's new state.
        /// </summary>
        private Answer SetState(XElement resource, List<KeyValuePair<string, string>> parameters)
        {
            string Param(string key) => parameters.FirstOrDefault(p => Is(p.Key, key)).Value;
            var id = Param((string)resource.Attribute("IdParameter") ?? "id");
            var value = (string)resource.Attribute("Value") ?? Param((string)resource.Attribute("ValueParameter"));
            lock (gate)
            {
                if (id == null || !Store((string)resource.Attribute("Sets")).TryGetValue(id, out var found) || !(found is XElement state))
                {
                    return Fault(HttpStatusCode.NotFound, "NotFound", "Component " + id + " has no state.");
                }

                state.SetElementValue((string)resource.Attribute("Field"), value);
            }

            return CommandResult();
        }

        /// <summary>
        /// A report run: the stored events (EventsAndStayAlive) of the period asked, kept under a new report id
        /// that the answer gives; with filterIDs, only the events naming one of those components. The run's
        /// events are queued to the asking session's event stream, each with the report's id as its source (SRC).
        /// </summary>
        private Answer ReportMessage(List<KeyValuePair<string, string>> parameters, Guid session)
        {
            string Param(string key) => parameters.FirstOrDefault(p => Is(p.Key, key)).Value ?? string.Empty;
            // The web client (036) writes the dates as MM/dd/yyyy, the desktop client (025) as yyyy-MM-dd.
            DateTime When(string date, string time) => DateTime.ParseExact(Param(date) + " " + Param(time), new[] { "MM/dd/yyyy HH:mm:ss", "yyyy-MM-dd HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
            var start = When("startDate", "startTime");
            var end = When("endDate", "endTime");
            var ids = Param("filterIDs").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            lock (gate)
            {
                var stream = Store("EventsAndStayAlive");
                var items = stream.Values.OfType<XElement>()
                    .Where(e => ((int?)e.Element("SRC") ?? 0) == 0)
                    .Where(e => DateTime.TryParse((string)e.Element("DT"), CultureInfo.InvariantCulture, DateTimeStyles.None, out var at) && at >= start && at <= end)
                    .Where(e => ids.Length == 0 || new[] { "P1ID", "P2ID", "P3ID", "P4ID" }.Any(p => ids.Contains((string)e.Element(p))))
                    .ToList();
                var id = (reports.Count + 1).ToString();
                reports[id] = items;
                foreach (var item in items)
                {
                    var queued = new XElement(item);
                    queued.SetAttributeValue("Session", session);
                    queued.SetElementValue("SRC", id);
                    stream[NextId(stream)] = queued;
                }

                return IntResult(id);
            }
        }

        /// <summary>
        /// The events of a report run (DT, ETXT and P1TXT of each, separated by '|').
        /// </summary>
        public IList<string> ReportItems(int reportId)
        {
            lock (gate)
            {
                return reports.TryGetValue(reportId.ToString(), out var items)
                    ? items.Select(e => (string)e.Element("DT") + "|" + (string)e.Element("ETXT") + "|" + (string)e.Element("P1TXT")).ToList()
                    : new List<string>();
            }
        }

        /// <summary>
        /// The report e-mails asked (the call and its parameters but the session key).
        /// </summary>
        public IList<string> ReportMailsSent()
        {
            lock (gate)
            {
                return mailsSent.ToList();
            }
        }

        /// <summary>
        /// The card report by access level: a row per card access level (CardAccessLevels of the stored
        /// cards) whose AccessLevelID is among accessLevelIDs, with the level's and its site's names.
        /// </summary>
        private Answer CardsByAccessLevel(List<KeyValuePair<string, string>> parameters)
        {
            var ids = (parameters.FirstOrDefault(p => Is(p.Key, "accessLevelIDs")).Value ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            lock (gate)
            {
                string Named(string storeSuffix, string id) => stores.Where(p => p.Key.EndsWith(storeSuffix, StringComparison.OrdinalIgnoreCase))
                    .Select(p => p.Value.TryGetValue(id ?? string.Empty, out var found) ? (string)(found as XElement)?.Element("Description") : null)
                    .FirstOrDefault(d => d != null) ?? string.Empty;
                var rows = Store("Cards").Values.OfType<XElement>()
                    .SelectMany(card => card.Elements("CardAccessLevels").Elements("CardAccessLevel")
                        .Where(level => ids.Contains((string)level.Element("AccessLevelID")))
                        .Select(level => new XElement("Row",
                            new XElement("ACCESSLEVELID", (string)level.Element("AccessLevelID")),
                            new XElement("ACCESSLEVELDESCRIPTION", Named("AccessLevels", (string)level.Element("AccessLevelID"))),
                            new XElement("CARDID", (string)card.Element("ID")),
                            new XElement("USERNAME", (string)card.Element("UserName")),
                            new XElement("DATAID", (string)level.Element("GatewaySiteID")),
                            new XElement("DATADESCRIPTION", Named("Sites", (string)level.Element("GatewaySiteID"))))));
                return Xml(new XElement("ArrayOfSmartLinkDataRow", rows.Select(ToRow)));
            }
        }

        /// <summary>
        /// The generic lists answer the rows of the resource whose Component attribute names the
        /// component type asked (componentId by number, ComponentType by name); an owner id other
        /// than 0 keeps the bodies whose ParentId (or the element the Owner attribute names) is that
        /// owner. OBJECT is the type's name.
        /// </summary>
        private Answer GenericList(List<KeyValuePair<string, string>> parameters)
        {
            string Param(string key) => parameters.FirstOrDefault(p => Is(p.Key, key)).Value;
            var component = Param("componentId") ?? Param("ComponentType");
            var resource = resources.Values.FirstOrDefault(r => ((string)r.Attribute("Component") ?? string.Empty).Split(' ').Any(c => Is(c, component)));
            if (resource == null)
            {
                return Xml(new XElement("ArrayOfSmartLinkDataRow"));
            }

            var name = ((string)resource.Attribute("Component")).Split(' ').First(c => !long.TryParse(c, out _));
            var owner = Param("ownerID");

            // Children="Tenants": the list of one of this component's bodies (an owner id other than 0)
            // is the rows of that resource owned by it.
            if (resource.Attribute("Children") != null && owner != null && owner != "0")
            {
                resource = resources[(string)resource.Attribute("Children")];
            }

            var fieldId = Param("FieldID");
            var listFilter = Param("listFilter");
            lock (gate)
            {
                var rows = Store((string)resource.Attribute("Store") ?? (string)resource.Attribute("Path"))
                    .OrderBy(p => long.TryParse(p.Key, out var n) ? n : long.MaxValue)
                    .Where(p => string.IsNullOrEmpty(fieldId) || p.Key == fieldId)
                    .Select(p => p.Value).OfType<XElement>()
                    .Where(i => owner == null || owner == "0" || (string)i.Element((string)resource.Attribute("Owner") ?? "ParentId") == owner)
                    .Select(i => new XElement(i.Name, i.Elements(), Columns(resource, i), i.Element("Object") == null ? new XElement("Object", name) : null))
                    .Select(ToRow)
                    .Where(row => Meets(row, listFilter));
                return Xml(new XElement("ArrayOfSmartLinkDataRow", rows));
            }
        }

        /// <summary>
        /// listFilter="State=1[AND]FKParent=32": a generic list keeps the rows meeting the filter, Element=value
        /// clauses joined by [AND] and [OR] ([AND] binding first); a row without the element does not meet its
        /// clause. A filter of another form is not read.
        /// </summary>
        private static bool Meets(XElement row, string listFilter)
        {
            if (listFilter == null || !Regex.IsMatch(listFilter, @"^\w+=[^=\[\]()]*(\[(AND|OR)\]\w+=[^=\[\]()]*)*$"))
            {
                return true;
            }

            return listFilter.Split(new[] { "[OR]" }, StringSplitOptions.None).Any(any => any.Split(new[] { "[AND]" }, StringSplitOptions.None)
                .Select(clause => clause.Split('='))
                .All(clause => row.Elements("item").Any(f => Is((string)f.Element("key"), clause[0]) && Is((string)f.Element("value"), clause[1]))));
        }

        /// <summary>
        /// The list columns that a resource's Columns attribute names ("DESCRIPTION=PrimaryName"…:
        /// column=element of the body), for the bodies that hold the element and not the column.
        /// </summary>
        private static IEnumerable<XElement> Columns(XElement resource, XElement body)
        {
            return ((string)resource.Attribute("Columns") ?? string.Empty)
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split('='))
                .Where(pair => body.Element(pair[0]) == null && body.Element(pair[1]) != null)
                .Select(pair => new XElement(pair[0], body.Element(pair[1]).Value))
                .ToList();
        }

        /// <summary>
        /// Credentials come plain, or (encrypted=1) AES-encrypted with the password as key, the
        /// username lower-cased before encryption.
        /// </summary>
        private Answer Login(List<KeyValuePair<string, string>> parameters)
        {
            string Param(string key) => parameters.FirstOrDefault(p => Is(p.Key, key)).Value ?? string.Empty;
            var encrypted = Param("encrypted") == "1";
            var match = SavedOperators().FirstOrDefault(op =>
            {
                var password = (string)op.Element("Password");
                var username = (string)op.Element("UserName");
                if (!encrypted)
                {
                    return Is(Param("username"), username) && Param("password") == password;
                }

                try
                {
                    return EncryptionHelper.Decrypt(Param("password"), password) == password
                        && Is(EncryptionHelper.Decrypt(Param("username"), password), username);
                }
                catch (Exception)
                {
                    return false;
                }
            });

            if (match == null)
            {
                return Fault(HttpStatusCode.Unauthorized, "LoginFailed", "The user name or password is not valid.");
            }

            var key = Guid.NewGuid();
            sessions[key] = match;
            var answer = new XElement(match);
            answer.Elements("Password").Remove();
            answer.Elements("SessionKey").Remove();
            answer.Add(new XElement("SessionKey", key.ToString()));
            return Xml(answer);
        }

        /// <summary>
        /// The operators of OperatorInfos (the seed's and those saved through it), as login operators:
        /// each takes the rights of the seed operator of its id, or else of its security level
        /// (FkOperatorConfig), under its own id, login name, name and password.
        /// </summary>
        private IEnumerable<XElement> SavedOperators()
        {
            List<XElement> saved;
            lock (gate)
            {
                saved = Store("OperatorInfos").Values.OfType<XElement>().ToList();
            }

            foreach (var info in saved)
            {
                var own = operators.FirstOrDefault(op => Is((string)op.Element("ID"), (string)info.Element("ID")));
                var level = own ?? operators.FirstOrDefault(op => Is((string)op.Element("SecurityLevelID"), (string)info.Element("FkOperatorConfig")));
                if (level == null || string.IsNullOrEmpty((string)info.Element("OperatorLoginName")))
                {
                    continue;
                }

                var login = new XElement(level);
                login.SetElementValue("ID", (string)info.Element("ID"));
                login.SetElementValue("OperatorID", (string)info.Element("ID"));
                login.SetElementValue("UserName", (string)info.Element("OperatorLoginName"));
                login.SetElementValue("Password", (string)info.Element("OperatorPassword") ?? (string)own?.Element("Password") ?? string.Empty);
                login.SetElementValue("OperatorName", (string)info.Element("OperatorName"));
                login.SetElementValue("FullName", (string)info.Element("OperatorName"));
                login.SetElementValue("Email", (string)info.Element("Email"));
                yield return login;
            }
        }

        /// <summary>
        /// The session operator's password becomes the new one when the old one is right; the answer
        /// is an empty text then, else the reason as text.
        /// </summary>
        private Answer ChangePassword(XElement sessionOperator, List<KeyValuePair<string, string>> parameters)
        {
            string Param(string key) => parameters.FirstOrDefault(p => Is(p.Key, key)).Value ?? string.Empty;
            lock (gate)
            {
                if (Param("oldPassword") != (string)sessionOperator.Element("Password"))
                {
                    return new Answer(HttpStatusCode.OK, "text/plain", Encoding.UTF8.GetBytes("The current password is not valid."));
                }

                sessionOperator.SetElementValue("Password", Param("newPassword"));
                (Store("OperatorInfos").TryGetValue((string)sessionOperator.Element("ID"), out var info) ? info as XElement : null)?.SetElementValue("OperatorPassword", Param("newPassword"));
            }

            return new Answer(HttpStatusCode.OK, "text/plain", new byte[0]);
        }

        /// <summary>
        /// Forgotten password: the operator of that e-mail address is known (no mail is sent);
        /// an unknown address is a fault.
        /// </summary>
        private Answer EmailPassword(List<KeyValuePair<string, string>> parameters)
        {
            var email = parameters.FirstOrDefault(p => Is(p.Key, "email")).Value;
            return SavedOperators().Any(op => !string.IsNullOrEmpty(email) && Is((string)op.Element("Email"), email))
                ? CommandResult()
                : Fault(HttpStatusCode.NotFound, "NotFound", "No operator has the e-mail address " + email + ".");
        }

        /// <summary>
        /// The operator's settings in the account asked (its AccountID and, from the Accounts
        /// resource, its name).
        /// </summary>
        private Answer SwitchAccount(XElement sessionOperator, List<KeyValuePair<string, string>> parameters)
        {
            var accountId = parameters.FirstOrDefault(p => Is(p.Key, "accountID")).Value ?? "0";
            var answer = new XElement("AccountSettings", sessionOperator.Elements().Where(e => !Is(e.Name.LocalName, "Password") && !Is(e.Name.LocalName, "SessionKey")));
            answer.SetElementValue("AccountID", accountId);
            lock (gate)
            {
                Store("Accounts").TryGetValue(accountId, out var found);
                var account = found as XElement;
                answer.SetElementValue("AccountName", (string)account?.Element("Description"));
            }

            return Xml(answer);
        }

        private Answer Settings()
        {
            var answer = new XElement(settings ?? new XElement("ServerSettingsModel"));
            if (answer.Element("SmartServiceEndPointAddress") == null)
            {
                answer.Add(new XElement("SmartServiceEndPointAddress", SmartServiceAddress));
            }

            return Xml(answer);
        }

        private Answer Download(string type)
        {
            var folder = Path.Combine(seedFolder, "Download");
            var file = Directory.Exists(folder)
                ? Directory.GetFiles(folder).FirstOrDefault(f => Is(Path.GetFileNameWithoutExtension(f), type))
                : null;
            if (file == null)
            {
                return Fault(HttpStatusCode.NotFound, "NotFound", "No package " + type + ".");
            }

            return new Answer(HttpStatusCode.OK, "application/octet-stream", File.ReadAllBytes(file)) { FileName = Path.GetFileName(file) };
        }

        /// <summary>
        /// The id of the body of that store whose Key element holds the value (Enrollments/{MAC
        /// address}); the value itself when none does.
        /// </summary>
        private string KeyedId(string path, string key, string value)
        {
            lock (gate)
            {
                return Store(path).FirstOrDefault(p => p.Value is XElement e && Is((string)e.Element(key), value)).Key ?? value;
            }
        }

        private static string NextId(Dictionary<string, object> store)
        {
            return (store.Keys.Select(k => long.TryParse(k, out var n) ? n : 0).DefaultIfEmpty(0).Max() + 1).ToString();
        }

        /// <summary>
        /// Queues a body on the resource path while the server runs, as a POST would (for a Queue
        /// resource, the sessions read it on their next read). Answers its id.
        /// </summary>
        public string Add(string path, XElement body)
        {
            lock (gate)
            {
                var store = Store(path);
                var id = NextId(store);
                store[id] = new XElement(body);
                return id;
            }
        }

        /// <summary>
        /// Replaces the body stored under that id while the server runs, as a PUT would (a record
        /// set up by a test, such as the recorder's port).
        /// </summary>
        public void Put(string path, string id, XElement body)
        {
            lock (gate)
            {
                Store(path)[id] = new XElement(body);
            }
        }

        /// <summary>
        /// What the path's store holds, in id order (for an Action resource, the calls received).
        /// </summary>
        public IList<XElement> Stored(string path)
        {
            lock (gate)
            {
                return Store(path).OrderBy(p => long.TryParse(p.Key, out var n) ? n : long.MaxValue)
                    .Select(p => p.Value).OfType<XElement>().Select(e => new XElement(e)).ToList();
            }
        }

        /// <summary>
        /// How many requests named that resource (the last path segment that is no id).
        /// </summary>
        public int RequestCount(string name)
        {
            return requestCounts.TryGetValue(name, out var count) ? count : 0;
        }

        /// <summary>
        /// Whether the operator of that user name holds a session (is logged in).
        /// </summary>
        public bool HasSession(string userName)
        {
            return sessions.Values.Any(op => Is((string)op.Element("UserName"), userName));
        }

        private Dictionary<string, object> Store(string path)
        {
            if (!stores.TryGetValue(path, out var store))
            {
                store = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                stores[path] = store;
            }

            return store;
        }

        private static string LastName(IEnumerable<string> segments)
        {
            return segments.LastOrDefault(s => !long.TryParse(s, out _) && !Guid.TryParse(s, out _)) ?? string.Empty;
        }

        private static bool Is(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static List<KeyValuePair<string, string>> ParseQuery(string query)
        {
            return query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split(new[] { '=' }, 2))
                .Select(pair => new KeyValuePair<string, string>(Decode(pair[0]), pair.Length > 1 ? Decode(pair[1]) : string.Empty))
                .ToList();
        }

        private static string Decode(string value)
        {
            return Uri.UnescapeDataString(value.Replace('+', ' '));
        }

        private static byte[] ReadBody(HttpListenerRequest request)
        {
            using (var buffer = new MemoryStream())
            {
                if (request.HasEntityBody)
                {
                    request.InputStream.CopyTo(buffer);
                }

                return buffer.ToArray();
            }
        }

        /// <summary>
        /// Element namespaces are dropped so that what is stored comes back without namespaces.
        /// </summary>
        private static XElement ParseXml(byte[] body)
        {
            var element = XElement.Parse(Encoding.UTF8.GetString(body).TrimStart('\uFEFF'));
            foreach (var e in element.DescendantsAndSelf())
            {
                e.Name = e.Name.LocalName;
                e.Attributes().Where(a => a.IsNamespaceDeclaration && a.Name.LocalName == "xmlns").Remove();
            }

            return element;
        }

        /// <summary>
        /// One item per leaf element under its own name; ID, Description and Object also come as
        /// PKDATA, DESCRIPTION and OBJECT, the keys the generic lists are read by.
        /// </summary>
        /// <summary>
        /// A light list body's other fields, as the extended fields (items) of its light component.
        /// </summary>
        private static IEnumerable<XElement> LightItems(XElement body)
        {
            // Description1 is the component's own description only when it has no Description.
            var light = body.Element("Description") == null ? new[] { "ID", "Description1", "Object" } : new[] { "ID", "Description", "Object" };
            return ToRow(new XElement(body.Name, body.Elements().Where(e => !light.Contains(e.Name.LocalName)))).Elements("item");
        }

        private static XElement ToRow(XElement body)
        {
            var aliases = new[] { "ID", "PKDATA", "Description", "DESCRIPTION", "Object", "OBJECT" };
            var fields = new List<KeyValuePair<string, string>>();
            for (var i = 0; i < aliases.Length; i += 2)
            {
                var value = (string)body.Element(aliases[i]);
                if (value != null && body.Element(aliases[i + 1]) == null)
                {
                    fields.Add(new KeyValuePair<string, string>(aliases[i + 1], value));
                }
            }

            // A row's keys differ by more than case: an element named like an alias comes once.
            fields.AddRange(body.Elements().Where(e => !e.HasElements && !fields.Any(f => string.Equals(f.Key, e.Name.LocalName, StringComparison.OrdinalIgnoreCase)))
                .Select(e => new KeyValuePair<string, string>(e.Name.LocalName, e.Value)).ToList());

            return new XElement("SmartLinkDataRow", fields.Select(f => Item(f.Key, f.Value)));
        }

        /// <summary>
        /// One field of a row or a light component's extended fields.
        /// </summary>
        private static XElement Item(string key, string value)
        {
            return new XElement("item",
                new XElement("key", new XElement("string", key)),
                new XElement("value", new XElement("SmartLinkDataValue", new XElement("Value", value))));
        }

        private static Answer Xml(XElement element)
        {
            return new Answer(HttpStatusCode.OK, "application/xml; charset=utf-8", Encoding.UTF8.GetBytes(element.ToString(SaveOptions.DisableFormatting)));
        }

        private static Answer IntResult(string id)
        {
            return Xml(new XElement("int", id));
        }

        private static Answer CommandResult()
        {
            return Xml(new XElement("ServiceCommandResult", "OK"));
        }

        private static Answer Fault(HttpStatusCode status, string type, string message)
        {
            var answer = Xml(new XElement("StandardFault",
                new XElement("Message", message),
                new XElement("Type", type),
                new XElement("FirstLanguageErrorDescription", message),
                new XElement("SecondLanguageErrorDescription", message),
                new XElement("VisibleMessage", message)));
            answer.Status = status;
            return answer;
        }

        private sealed class Blob
        {
            public byte[] Data;
            public string PictureType;
        }

        private sealed class Answer
        {
            public Answer(HttpStatusCode status, string contentType, byte[] body)
            {
                Status = status;
                ContentType = contentType;
                Body = body;
            }

            public HttpStatusCode Status;
            public string ContentType;
            public byte[] Body;
            public string FileName;
        }
    }
}
