// Stand-in for System.DirectoryServices (the ADSI LDAP provider of Windows), over Novell.Directory.Ldap,
// which Mono ships. Mono's own System.DirectoryServices reaches an LDAP server too, but hands every
// value back as text and decodes binary values (objectGUID, jpegPhoto) as UTF-8, which loses them.
// This one types values as ADSI does, by the attribute's syntax in the server's schema: Integer gives
// int, Boolean bool, times DateTime (UTC), octet strings and pictures byte[], the rest string. AD's
// LargeInteger attributes come as ActiveDs.IADsLargeInteger on an entry and as long in a search result.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ActiveDs;
using Novell.Directory.Ldap;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("System.DirectoryServices.AccountManagement")]

namespace System.DirectoryServices
{
    [Flags]
    public enum AuthenticationTypes
    {
        Secure = 1
    }

    public enum SearchScope
    {
        Base = 0,
        Subtree = 2
    }

    /// <summary>
    /// An entry named by an LDAP://host[:port][/dn] path; with no dn, the server's default naming
    /// context (the domain root). Each operation opens, binds and closes its own connection.
    /// </summary>
    public class DirectoryEntry : IDisposable
    {
        private PropertyCollection _properties;
        private string _dn;

        public DirectoryEntry(string path, string username, string password, AuthenticationTypes authenticationType)
        {
            Username = username;
            Password = password;
            AuthenticationType = authenticationType;

            var rest = path.Substring(path.IndexOf("://", StringComparison.Ordinal) + 3);
            var slash = rest.IndexOf('/');
            var server = slash < 0 ? rest : rest.Substring(0, slash);
            _dn = slash < 0 ? null : Uri.UnescapeDataString(rest.Substring(slash + 1));
            var colon = server.LastIndexOf(':');
            Host = colon < 0 ? server : server.Substring(0, colon);
            Port = colon < 0 ? LdapConnection.DEFAULT_PORT : int.Parse(server.Substring(colon + 1), CultureInfo.InvariantCulture);
        }

        public string Username { get; set; }

        public string Password { get; set; }

        public AuthenticationTypes AuthenticationType { get; set; }

        internal string Host { get; }

        internal int Port { get; }

        internal string Dn
        {
            get
            {
                if (_dn == null)
                {
                    using (var connection = Open())
                    {
                        var root = connection.Connection.Read(string.Empty, new[] { "defaultNamingContext", "namingContexts" });
                        _dn = (root.getAttribute("defaultNamingContext") ?? root.getAttribute("namingContexts")).StringValue;
                    }
                }

                return _dn;
            }
        }

        public PropertyCollection Properties
        {
            get
            {
                if (_properties == null)
                {
                    using (var connection = Open())
                    {
                        var entry = connection.Connection.Read(Dn);
                        var properties = new PropertyCollection();
                        foreach (LdapAttribute attribute in entry.getAttributeSet())
                        {
                            properties[attribute.Name].AddRange(connection.Values(attribute, false));
                        }

                        _properties = properties;
                    }
                }

                return _properties;
            }
        }

        internal string ChildPath(string dn)
        {
            return "LDAP://" + Host + ":" + Port + "/" + dn;
        }

        internal Server Open()
        {
            return new Server(this);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// One bound connection, with the attribute syntaxes of the server's schema.
        /// </summary>
        internal sealed class Server : IDisposable
        {
            private static readonly Dictionary<string, LdapSchema> Schemas = new Dictionary<string, LdapSchema>();

            /// <summary>
            /// AD's LargeInteger (2.5.5.16) attributes that are read; the server's schema gives them
            /// the plain LDAP Integer syntax of AD's Integer (2.5.5.9) attributes.
            /// </summary>
            private static readonly HashSet<string> LargeIntegers = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "accountExpires", "pwdLastSet", "maxPwdAge"
            };

            private readonly LdapSchema _schema;

            /// <summary>
            /// Bound connections kept for the process, by server and account. Novell's Disconnect closes the
            /// stream under its reader thread, whose ObjectDisposedException then ends the process (Mono).
            /// </summary>
            private static readonly Dictionary<string, LdapConnection> Connections = new Dictionary<string, LdapConnection>();

            public Server(DirectoryEntry entry)
            {
                var key = entry.Host + ":" + entry.Port;
                var account = key + "/" + entry.Username + "/" + entry.Password;
                lock (Connections)
                {
                    if (!Connections.TryGetValue(account, out var connection) || !connection.Connected)
                    {
                        connection = new LdapConnection();
                        connection.Connect(entry.Host, entry.Port);
                        connection.Bind(LdapConnection.Ldap_V3, entry.Username ?? string.Empty, entry.Password ?? string.Empty);
                        Connections[account] = connection;
                    }

                    Connection = connection;
                }

                lock (Schemas)
                {
                    if (!Schemas.TryGetValue(key, out _schema))
                    {
                        _schema = Connection.FetchSchema(Connection.GetSchemaDN());
                        Schemas[key] = _schema;
                    }
                }
            }

            public LdapConnection Connection { get; }

            public object[] Values(LdapAttribute attribute, bool inSearchResult)
            {
                var syntax = _schema.getAttributeSchema(attribute.Name)?.SyntaxString ?? string.Empty;
                var brace = syntax.IndexOf('{');
                switch (brace < 0 ? syntax : syntax.Substring(0, brace))
                {
                    case "1.3.6.1.4.1.1466.115.121.1.27":
                        if (LargeIntegers.Contains(attribute.Name))
                        {
                            return attribute.StringValueArray.Select(v => long.Parse(v, CultureInfo.InvariantCulture))
                                .Select(v => inSearchResult ? (object)v : new LargeInteger(v)).ToArray();
                        }

                        return attribute.StringValueArray.Select(v => (object)int.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                    case "1.3.6.1.4.1.1466.115.121.1.7":
                        return attribute.StringValueArray.Select(v => (object)(v == "TRUE")).ToArray();
                    case "1.3.6.1.4.1.1466.115.121.1.24":
                    case "1.3.6.1.4.1.1466.115.121.1.53":
                        return attribute.StringValueArray.Select(v => (object)ParseTime(v)).ToArray();
                    case "1.3.6.1.4.1.1466.115.121.1.5":
                    case "1.3.6.1.4.1.1466.115.121.1.28":
                    case "1.3.6.1.4.1.1466.115.121.1.40":
                        return attribute.ByteValueArray.Select(v => (object)(byte[])(Array)v).ToArray();
                    default:
                        return attribute.StringValueArray.Cast<object>().ToArray();
                }
            }

            private static DateTime ParseTime(string value)
            {
                var formats = new[] { "yyyyMMddHHmmss'Z'", "yyyyMMddHHmmss.f'Z'", "yyyyMMddHHmmss.fff'Z'", "yyMMddHHmmss'Z'" };
                return DateTime.ParseExact(value, formats, CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            }

            public void Dispose()
            {
            }
        }
    }

    public class PropertyCollection
    {
        private readonly Dictionary<string, PropertyValueCollection> _values = new Dictionary<string, PropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        public PropertyValueCollection this[string propertyName]
        {
            get
            {
                if (!_values.TryGetValue(propertyName, out var values))
                {
                    values = new PropertyValueCollection();
                    _values[propertyName] = values;
                }

                return values;
            }
        }
    }

    public class PropertyValueCollection : IEnumerable
    {
        private readonly List<object> _values = new List<object>();

        /// <summary>
        /// Null with no value, the value itself with one, and an object[] with more.
        /// </summary>
        public object Value => _values.Count == 0 ? null : _values.Count == 1 ? _values[0] : _values.ToArray();

        internal void AddRange(IEnumerable<object> values)
        {
            _values.AddRange(values);
        }

        public IEnumerator GetEnumerator()
        {
            return _values.GetEnumerator();
        }
    }
}
