// Stand-in for System.DirectoryServices' searcher (see DirectoryEntry.cs). As in AD, deleted objects
// (tombstones, marked isDeleted=TRUE) are only found when Tombstone is set.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Novell.Directory.Ldap;

namespace System.DirectoryServices
{
    public class DirectorySearcher : IDisposable
    {
        public DirectorySearcher(DirectoryEntry searchRoot) : this(searchRoot, null, null)
        {
        }

        public DirectorySearcher(DirectoryEntry searchRoot, string filter, string[] propertiesToLoad)
        {
            SearchRoot = searchRoot;
            Filter = filter ?? "(objectClass=*)";
            PropertiesToLoad = new StringCollection();
            if (propertiesToLoad != null)
            {
                PropertiesToLoad.AddRange(propertiesToLoad);
            }

            SearchScope = SearchScope.Subtree;
        }

        public DirectoryEntry SearchRoot { get; set; }

        public string Filter { get; set; }

        public StringCollection PropertiesToLoad { get; }

        public SearchScope SearchScope { get; set; }

        public bool Tombstone { get; set; }

        /// <summary>
        /// Reads every result from the server before returning, with no paging or size limit,
        /// unlike .NET, whose searcher has SizeLimit and PageSize settings.
        /// </summary>
        public SearchResultCollection FindAll()
        {
            var filter = Filter.StartsWith("(", StringComparison.Ordinal) ? Filter : "(" + Filter + ")";
            if (!Tombstone)
            {
                filter = "(&" + filter + "(!(isDeleted=TRUE)))";
            }

            var attributes = PropertiesToLoad.Count == 0 ? null : PropertiesToLoad.Cast<string>().ToArray();
            var results = new List<SearchResult>();
            using (var server = SearchRoot.Open())
            {
                var found = server.Connection.Search(SearchRoot.Dn, (int)SearchScope, filter, attributes, false);
                while (found.hasMore())
                {
                    var entry = found.next();
                    var path = SearchRoot.ChildPath(entry.DN);
                    var properties = new ResultPropertyCollection();
                    foreach (LdapAttribute attribute in entry.getAttributeSet())
                    {
                        properties.Add(attribute.Name, server.Values(attribute, true));
                    }

                    properties.Add("adspath", new object[] { path });
                    results.Add(new SearchResult(path, properties, SearchRoot));
                }
            }

            return new SearchResultCollection(results);
        }

        /// <summary>
        /// Null when nothing matches.
        /// </summary>
        public SearchResult FindOne()
        {
            return FindAll().Cast<SearchResult>().FirstOrDefault();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Only enumerable, without the Count and indexer of the .NET collection, and Dispose frees
    /// nothing.
    /// </summary>
    public class SearchResultCollection : IEnumerable, IDisposable
    {
        private readonly List<SearchResult> _results;

        internal SearchResultCollection(List<SearchResult> results)
        {
            _results = results;
        }

        public IEnumerator GetEnumerator()
        {
            return _results.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class SearchResult
    {
        private readonly DirectoryEntry _root;

        internal SearchResult(string path, ResultPropertyCollection properties, DirectoryEntry root)
        {
            Path = path;
            Properties = properties;
            _root = root;
        }

        public string Path { get; }

        public ResultPropertyCollection Properties { get; }

        public DirectoryEntry GetDirectoryEntry()
        {
            return new DirectoryEntry(Path, _root.Username, _root.Password, _root.AuthenticationType);
        }
    }

    public class ResultPropertyCollection
    {
        private readonly Dictionary<string, ResultPropertyValueCollection> _values = new Dictionary<string, ResultPropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// An empty collection for a property the result does not hold.
        /// </summary>
        public ResultPropertyValueCollection this[string name] =>
            _values.TryGetValue(name, out var values) ? values : new ResultPropertyValueCollection(new object[0]);

        internal void Add(string name, object[] values)
        {
            _values[name] = new ResultPropertyValueCollection(values);
        }
    }

    public class ResultPropertyValueCollection : IEnumerable
    {
        private readonly object[] _values;

        internal ResultPropertyValueCollection(object[] values)
        {
            _values = values;
        }

        public IEnumerator GetEnumerator()
        {
            return _values.GetEnumerator();
        }
    }
}
