// Stand-in for System.DirectoryServices.AccountManagement, which Mono lacks: a domain context, and the
// users and groups of the directory found by identity and read over System.DirectoryServices.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Domain = 1
    }

    public enum IdentityType
    {
        DistinguishedName = 3
    }

    /// <summary>
    /// Has no members, unlike the .NET enum, which has Equals, GreaterThan and similar values.
    /// </summary>
    public enum MatchType
    {
    }

    /// <summary>
    /// The domain served by the directory server <c>name</c> (host[:port]); the constructor binds
    /// with the credentials, so a wrong server or password fails here.
    /// </summary>
    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType, string name, string userName, string password)
        {
            Name = name;
            UserName = userName;
            Password = password;
            _ = Entry(null).Dn;
        }

        public string Name { get; }

        public string UserName { get; }

        internal string Password { get; }

        internal DirectoryEntry Entry(string dn)
        {
            return new DirectoryEntry("LDAP://" + Name + (dn == null ? string.Empty : "/" + dn), UserName, Password, AuthenticationTypes.Secure);
        }

        /// <summary>
        /// Returns the first match, where .NET FindByIdentity throws MultipleMatchesException when
        /// more than one principal matches; SID and GUID identity values are not recognized here.
        /// </summary>
        internal Principal Find(string objectClass, IdentityType? identityType, string identityValue)
        {
            DirectorySearcher searcher;
            if (identityType == IdentityType.DistinguishedName || (identityType == null && identityValue.Contains("=")))
            {
                searcher = new DirectorySearcher(Entry(identityValue), "(objectClass=" + objectClass + ")", null) { SearchScope = SearchScope.Base };
            }
            else
            {
                var value = Escape(identityValue);
                var match = "(|(sAMAccountName=" + value + ")(cn=" + value + ")(userPrincipalName=" + value + "))";
                searcher = new DirectorySearcher(Entry(null), "(&(objectClass=" + objectClass + ")" + match + ")", null);
            }

            searcher.PropertiesToLoad.AddRange(new[] { "*", "structuralObjectClass" });
            using (searcher)
            {
                var result = searcher.FindOne();
                return result == null ? null : Principal.Create(this, result);
            }
        }

        private static string Escape(string value)
        {
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29");
        }

        /// <summary>
        /// Empty, so nothing is released, unlike .NET, whose context frees its connections on
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public abstract class Principal : IDisposable
    {
        private readonly SearchResult _result;

        internal Principal(PrincipalContext context, SearchResult result)
        {
            Context = context;
            _result = result;
        }

        internal static Principal Create(PrincipalContext context, SearchResult result)
        {
            switch (result.Properties["structuralObjectClass"].Cast<string>().FirstOrDefault())
            {
                case "group":
                    return new GroupPrincipal(context, result);
                case "user":
                    return new UserPrincipal(context, result);
                default:
                    return null;
            }
        }

        public PrincipalContext Context { get; }

        public string StructuralObjectClass => Text("structuralObjectClass");

        public string Name => Text("cn");

        public string SamAccountName => Text("sAMAccountName");

        public string DistinguishedName => Text("distinguishedName");

        public Guid? Guid => _result.Properties["objectGUID"].Cast<object>().FirstOrDefault() is byte[] guid ? new Guid(guid) : (Guid?)null;

        internal IEnumerable<string> Values(string name)
        {
            return _result.Properties[name].Cast<string>();
        }

        private string Text(string name)
        {
            return Values(name).FirstOrDefault();
        }

        public object GetUnderlyingObject()
        {
            return _result.GetDirectoryEntry();
        }

        public void Dispose()
        {
        }
    }

    public class UserPrincipal : Principal
    {
        internal UserPrincipal(PrincipalContext context, SearchResult result) : base(context, result)
        {
        }

        /// <summary>
        /// The domain user the program runs as. Programs here run under a local logon, never a
        /// domain one, so there is none to give.
        /// </summary>
        public static UserPrincipal Current => throw new InvalidOperationException("The current user is not a domain user.");

        public static UserPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            return (UserPrincipal)context.Find("user", identityType, identityValue);
        }
    }

    /// <summary>
    /// Members reads only the member attribute and keeps just users and groups, dropping computers
    /// and other objects that .NET lists; the returned collection cannot be changed, unlike .NET's.
    /// </summary>
    public class GroupPrincipal : Principal
    {
        internal GroupPrincipal(PrincipalContext context, SearchResult result) : base(context, result)
        {
        }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            return (GroupPrincipal)context.Find("group", null, identityValue);
        }

        /// <summary>
        /// The direct members (users and groups) named by the group's member attribute.
        /// </summary>
        public PrincipalCollection Members =>
            new PrincipalCollection(Values("member").Select(dn => Context.Find("*", IdentityType.DistinguishedName, dn)).Where(p => p != null).ToList());
    }

    public class PrincipalCollection : IEnumerable<Principal>
    {
        private readonly List<Principal> _principals;

        internal PrincipalCollection(List<Principal> principals)
        {
            _principals = principals;
        }

        public IEnumerator<Principal> GetEnumerator()
        {
            return _principals.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Extra conditions on a principal's attributes, kept as (attribute, value, type, match) terms.
    /// </summary>
    public class AdvancedFilters
    {
        private readonly List<Tuple<string, object, Type, MatchType>> _terms = new List<Tuple<string, object, Type, MatchType>>();

        protected internal AdvancedFilters(Principal p)
        {
        }

        /// <summary>
        /// Terms are only stored; nothing in this stub reads them, whereas .NET applies them when
        /// the principal serves as a query filter.
        /// </summary>
        protected void AdvancedFilterSet(string attribute, object value, Type objectType, MatchType mt)
        {
            _terms.RemoveAll(t => t.Item1 == attribute);
            _terms.Add(Tuple.Create(attribute, value, objectType, mt));
        }
    }
}
