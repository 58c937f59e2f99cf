/*
 * Reads users from an Active Directory group tree and turns them into operator records or card
 * models, depending on which constructor built the client. GetAllUsersByStatus drives the whole
 * pass. It decrypts the bind password, opens a DirectoryEntry and a PrincipalContext, and reads
 * domain-wide values from the entry. It then collects tombstoned users into the Deleted sets. Next
 * it walks the group's members recursively into the All sets and subtracts the deleted ones to get
 * the Updated sets. Results are kept in the public properties rather than returned, so callers
 * read them after a true result.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Text;
using NLog;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Ldap.ActiveDirectoryService.Models;
using Renvenor.Entrapass.Ldap.Resources;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;

namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService.LdapQueries
{
    public class AdQueryClient : IAdQueryClient
    {
        /// <summary>
        /// Shared by all instances; writes progress, warnings and errors through Lsr resource
        /// strings.
        /// </summary>
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private readonly ISystem _system;
        /// <summary>
        /// Chooses the mode for the whole instance. True means operators; false means cards using
        /// CardFieldSimpleMappingModel. It picks the group name, which members are read, which
        /// Deleted/Updated pair is filled and which value is logged on failure.
        /// </summary>
        private readonly bool _isOperator;

        /// <summary>
        /// Operator mode; CardFieldSimpleMappingModel stays null because operators are mapped
        /// without field mappings.
        /// </summary>
        public AdQueryClient(ISystem system)
        {
            _system = system;
            _isOperator = true;
        }

        /// <summary>
        /// Card mode; the mappings are handed to each principal when it is turned into a CardModel.
        /// </summary>
        public AdQueryClient(IEnumerable<CardFieldSimpleMappingModel> cardFieldSimpleMappingModel, ISystem system)
        {
            CardFieldSimpleMappingModel = cardFieldSimpleMappingModel;
            _system = system;
            _isOperator = false;
        }

        public IEnumerable<RenvenorUserPrincipal> AllUserPrincipals { get; private set; }
        public IEnumerable<LdapOperator> AllOperators { get; private set; }
        /// <summary>
        /// Lazy query over AllOperators and DeletedOperators, evaluated each time it is enumerated.
        /// </summary>
        public IEnumerable<LdapOperator> UpdatedOperators { get; private set; }
        public IEnumerable<LdapOperator> DeletedOperators { get; set; }
        public IEnumerable<CardModel> AllCards { get; set; }
        public IEnumerable<CardModel> UpdatedCards { get; set; }
        public IEnumerable<LdapCard> DeletedCards { get; set; }
        public IEnumerable<CardFieldSimpleMappingModel> CardFieldSimpleMappingModel { get; private set; }

        /// <summary>
        /// Returns true only when the PrincipalContext constructor did not throw; any failure is
        /// logged inside GetPrincipalContextWithLog and yields null, hence false.
        /// </summary>
        public bool CanConnect(LdapConfigurationModel configuration)
        {
            // A null UseDomainName counts as false, so the IP address is used unless a domain name
            // is explicitly requested.
            var ipAddress = configuration.UseDomainName.GetValueOrDefault(false) ? configuration.DomainName : configuration.IpAddress;
            var decryptedLdapPassword = Encryption.Current.Decrypt(configuration.LdapPassword, _system.Username);

            using (var context = GetPrincipalContextWithLog(configuration, ipAddress, decryptedLdapPassword))
            {
                return context != null;
            }
        }

        /// <summary>
        /// Returns true only when the group was found and members were mapped. Returns false when
        /// the context could not be built or when any exception occurs, leaving earlier property
        /// values untouched in that case.
        /// </summary>
        public bool GetAllUsersByStatus(LdapConfigurationModel configuration)
        {
            Log.Info(Lsr.BeginActiveDirectoryRetrieval);

            try
            {
                var ipAddress = configuration.UseDomainName.GetValueOrDefault(false) ? configuration.DomainName : configuration.IpAddress;
                var groupPrincipalName = GetGroupPrincipalName(configuration);
                var decryptedLdapPassword = Encryption.Current.Decrypt(configuration.LdapPassword, _system.Username);

                // Both connections use the same host and credentials. The DirectoryEntry serves
                // raw searches and domain attributes, while the context serves principal lookups.
                using (var ldapConnection = CreateDirectoryEntry(ipAddress, configuration.LdapBindingDn, decryptedLdapPassword))
                using (var context = GetPrincipalContextWithLog(configuration, ipAddress, decryptedLdapPassword))
                {
                    if (context != null)
                    {
                        using (var groupPrincipal = GroupPrincipal.FindByIdentity(context, groupPrincipalName))
                        {
                            // A missing group becomes an exception so the catch below logs it and
                            // the method returns false.
                            if (groupPrincipal == null)
                            {
                                throw new InvalidOperationException(
                                    string.Format(
                                        System.Globalization.CultureInfo.InvariantCulture,
                                        "Could not retrieve {0} group for Active Directory {1}",
                                        groupPrincipalName,
                                        configuration.ActiveDirectoryId));
                            }

                            var maxPasswordAge = GetMaxPasswordAge(ldapConnection);
                            var lockoutThreshold = GetLockoutThreshold(ldapConnection);
                            var domainName = GetDomainName(ldapConnection);

                            // Only entries changed after the last sync pass. When LastSync has no
                            // value, the fixed early default from the code is compared instead, so
                            // effectively every change passes. The AD time is converted to local
                            // time before comparing.
                            var filterpredicate = new Func<DateTime, bool>(d => d.ToLocalTime() > configuration.LastSync.GetValueOrDefault(new DateTime(1901)));

                            var deleted = GetDeleted(ldapConnection, filterpredicate);

                            if (deleted != null)
                            {
                                // Must run before GetAllUserPrincipalsWithMetaData, because
                                // SortNewAndUpdated reads the Deleted sets it fills.
                                MapNdSortDeleted(deleted, configuration, maxPasswordAge, domainName, lockoutThreshold);
                            }

                            if (GetAllUserPrincipalsWithMetaData(context, ldapConnection, groupPrincipal, filterpredicate, configuration))
                            {
                                Log.Info(Lsr.EndActiveDirectoryRetrieval);
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // One specific HResult is logged as a warning about an empty base DN; every other
                // error is logged with the configuration identifiers and the message.
                if (ex.HResult == -2147024809)
                {
                    Log.Warn(Lsr.EmptyLdapBaseDN);
                }
                else
                {
                    Log.Error(
                        Lsr.CouldNotRetrieveUserOrGroupForActiveDirectory,
                        _isOperator ? configuration.LdapBindingDn : configuration.LdapBaseDnUser,
                        configuration.ActiveDirectoryId,
                        ex.Message);
                }
                return false;
            }
        }

        private string GetGroupPrincipalName(LdapConfigurationModel configuration)
        {
            // Operators default to the group named EntraPass when LdapBaseDn is null; card mode
            // has no default.
            return _isOperator
                ? (configuration.LdapBaseDn ?? "EntraPass")
                : configuration.LdapBaseDnUser;
        }

        /// <summary>
        /// Keeps one entry per account: those changed at or after the last sync, grouped by
        /// identity, with the most recent WhenChanged retained. For example, two tombstones of the
        /// same GUID from Monday and Tuesday yield only Tuesday's.
        /// </summary>
        private void MapNdSortDeleted(RenvenorUserPrincipal[] deleted, LdapConfigurationModel configuration, AdDateTime maxPasswordAge, string domainName, int lockoutThreshold)
        {
            if (_isOperator)
            {
                // MapUserPrincipalToLdapOperator already converts WhenChanged to local time, so
                // the filter below compares local values.
                DeletedOperators = deleted.Select(p => MapUserPrincipalToLdapOperator(p, Convert.ToInt32(configuration.ActiveDirectoryId), domainName, maxPasswordAge, lockoutThreshold));
                // Operators are grouped by GUID; the query stays lazy and is evaluated when
                // DeletedOperators is enumerated.
                DeletedOperators = DeletedOperators.Where(a => a.WhenChanged >= configuration.LastSync.GetValueOrDefault(new DateTime(1901)))
                    .GroupBy(x => x.LdapUniqueId)
                    .Select(g => g.OrderByDescending(i => i.WhenChanged).First());
            }
            else
            {
                var deletedCards = deleted.AsEnumerable();

                // Cards are grouped by SamAccountName instead, and only the GUID and directory id
                // survive the mapping below.
                deletedCards =
                    deletedCards.Where(x => x.WhenChanged.ToLocalTime() >= configuration.LastSync.GetValueOrDefault(new DateTime(1901)))
                                .GroupBy(x => x.SamAccountName)
                                .Select(g => g.OrderByDescending(i => i.WhenChanged).First());
                DeletedCards = MapDeletedLdapUserToModel(deletedCards, configuration.ActiveDirectoryId);
            }
        }

        private void SortNewAndUpdated()
        {
            if (_isOperator)
            {
                // An operator counts as updated when no deleted operator shares its GUID.
                UpdatedOperators = AllOperators.Where(p => DeletedOperators.All(p2 => p2.LdapUniqueId != p.LdapUniqueId));
            }
            else
            {
                // Cards compare the deleted GUID as a string against the card's LdapUniqueId, so
                // both must use the same textual GUID format.
                UpdatedCards = AllCards.Where(p => DeletedCards.All(p2 => p2.LdapId.ToString() != p.LdapUniqueId));
            }
        }

        private DirectoryEntry CreateDirectoryEntry(string ipAddress, string login, string password)
        {
            // Binds to the directory root at the given host with the configured login, using
            // secure authentication.
            return new DirectoryEntry("LDAP://" + ipAddress, login, password, AuthenticationTypes.Secure);
        }

        private PrincipalContext GetPrincipalContextWithLog(LdapConfigurationModel configuration, string ldapAddress, string decryptedLdapPassword)
        {
            try
            {
                return new PrincipalContext(ContextType.Domain, ldapAddress, configuration.LdapBindingDn, decryptedLdapPassword);
            }
            catch (Exception ex)
            {
                // Every exception is swallowed and turned into null; only one HResult produces a
                // log entry about the server being unavailable.
                if (ex.HResult == -2146233087)
                {
                    Log.Error(Lsr.LdapServerNotAvalaible);
                }

                return null;
            }
        }

        private string GetDomainName(DirectoryEntry ldapConnection)
        {
            return (string)ldapConnection.Properties["name"].Value;
        }

        private AdDateTime GetMaxPasswordAge(DirectoryEntry ldapConnection)
        {
            // maxPwdAge arrives as a COM large integer and is wrapped in AdDateTime; the operator
            // record later stores its AsInteger value.
            return new AdDateTime(((ActiveDs.IADsLargeInteger)ldapConnection.Properties["maxPwdAge"].Value));
        }

        private int GetLockoutThreshold(DirectoryEntry ldapConnection)
        {
            return (int)ldapConnection.Properties["lockoutThreshold"].Value;
        }

        /// <summary>
        /// Searches tombstones as well (Tombstone = true) for deleted user objects. Unlike the
        /// member walk, a null predicate keeps nothing here, so callers must pass one.
        /// </summary>
        private RenvenorUserPrincipal[] GetDeleted(DirectoryEntry ldapConnection, Func<DateTime, bool> predicate = null)
        {
            using (var directorySearcher = new DirectorySearcher(ldapConnection))
            {
                directorySearcher.Tombstone = true;
                directorySearcher.Filter = "(&(isDeleted=TRUE)(objectClass=user))";

                return directorySearcher.FindAll()
                    .Cast<SearchResult>()
                    .Select(result => new RenvenorUserPrincipal(result.Properties))
                    .Where(u => predicate != null && predicate.Invoke(u.WhenChanged))
                    .ToArray();
            }
        }

        private bool GetAllUserPrincipalsWithMetaData(
            PrincipalContext context,
            DirectoryEntry ldapConnection,
            GroupPrincipal groupPrincipal,
            Func<DateTime, bool> filter,
            LdapConfigurationModel configuration)
        {
            // ToArray forces the lazy member walk, including any DN lookups in
            // OutterJoinUsersWithMetaData, while the PrincipalContext is still open. The null
            // metadata marks the root group.
            var flatListOfUsers = GetUsersFromGroupRecursively(context, ldapConnection, groupPrincipal, null, filter).ToArray();
            var domainName = GetDomainName(ldapConnection);
            var maxPasswordAge = GetMaxPasswordAge(ldapConnection);
            var lockoutThreshold = GetLockoutThreshold(ldapConnection);

            if (_isOperator)
            {
                // The domain attributes are read again from the connection here; mapping always
                // returns true.
                return MapOperators(flatListOfUsers, configuration.ActiveDirectoryId, domainName, maxPasswordAge, lockoutThreshold);
            }

            return MapCards(flatListOfUsers, configuration.ActiveDirectoryId);
        }

        private bool MapCards(IEnumerable<RenvenorUserPrincipal> flatListOfUsers, int activeDirectoryId)
        {
            var cardmodels = new List<CardModel>();

            // Card mode also exposes the raw principals; operator mode leaves AllUserPrincipals
            // unset.
            AllUserPrincipals = flatListOfUsers;

            foreach (var renvenorUserPrincipal in flatListOfUsers)
            {
                var model = MapLdapUserToModel(renvenorUserPrincipal, activeDirectoryId);
                cardmodels.Add(model);
            }

            AllCards = cardmodels.AsEnumerable();

            // Computes UpdatedCards from AllCards and DeletedCards, so both must be assigned
            // first.
            SortNewAndUpdated();

            return true;
        }

        private bool MapOperators(IEnumerable<RenvenorUserPrincipal> flatListOfOperators, int activeDirectoryId, string domainName, AdDateTime maxPasswordAge, int lockoutThreshold)
        {
            var operators = new List<LdapOperator>();

            foreach (var renvenorUserPrincipal in flatListOfOperators)
            {
                operators.Add(MapUserPrincipalToLdapOperator(renvenorUserPrincipal, activeDirectoryId, domainName, maxPasswordAge, lockoutThreshold));
            }

            AllOperators = operators.AsEnumerable();

            SortNewAndUpdated();

            return true;
        }

        /// <summary>
        /// Depth-first walk of a group's members. ancestorGroups holds the case-insensitive DNs on
        /// the current path only, which stops cycles such as A containing B containing A. A group
        /// reached again through a different branch is still walked. A null predicate keeps every
        /// user here.
        /// </summary>
        private IEnumerable<RenvenorUserPrincipal> GetUsersFromGroupRecursively(
            PrincipalContext context,
            DirectoryEntry ldapConnection,
            GroupPrincipal groupPrincipal,
            RenvenorGroupPrincipalMetaData[] groupMetaDatas,
            Func<DateTime, bool> predicate = null,
            HashSet<string> ancestorGroups = null)
        {
            ancestorGroups = ancestorGroups ?? new HashSet<string>(StringComparer.OrdinalIgnoreCase) { groupPrincipal.DistinguishedName };
            var allSubGroupsUsers = new List<RenvenorUserPrincipal>();
            var currentGroupUsers = new List<RenvenorUserPrincipal>();

            foreach (var principal in groupPrincipal.Members)
            {
                switch (principal.StructuralObjectClass)
                {
                    case "group":
                        var childGroup = principal as GroupPrincipal;
                        // Add returns false when the child is already on the current path, so the
                        // cycle is cut without descending.
                        if (!ancestorGroups.Add(childGroup.DistinguishedName))
                        {
                            break;
                        }

                        // Child groups always get a metadata array, possibly empty, which is how
                        // deeper levels differ from the root, whose metadata is null.
                        var childGroupMetaDatas = GetGroupMetaDatas(ldapConnection, childGroup, predicate);
                        allSubGroupsUsers.AddRange(GetUsersFromGroupRecursively(context, ldapConnection, childGroup, childGroupMetaDatas, predicate, ancestorGroups));
                        // Removing the DN after returning limits the set to ancestors, not to
                        // every group visited.
                        ancestorGroups.Remove(childGroup.DistinguishedName);
                        break;

                    case "user":
                        // In operator mode, users placed directly in the root group are ignored;
                        // only members of nested groups count.
                        if (groupMetaDatas == null && _isOperator)
                        {
                            break;
                        }

                        // The containing group's SamAccountName is attached to the user and later
                        // becomes MemberOf and LdapTemplate.
                        var user = new RenvenorUserPrincipal(((DirectoryEntry)(principal as UserPrincipal).GetUnderlyingObject()).Properties, groupPrincipal.SamAccountName);

                        if (predicate == null || predicate.Invoke(user.WhenChanged))
                        {
                            currentGroupUsers.Add(user);
                            Log.Info(Lsr.UserReadFromLdap, user.DisplayName);
                        }
                        break;
                }
            }

            // Operator root: returns only nested-group users, because direct members were skipped
            // above.
            if (groupMetaDatas == null && _isOperator)
            {
                return allSubGroupsUsers;
            }

            if (!_isOperator)
            {
                // Card mode includes direct members at every level, root included, and never
                // consults metadata.
                return ConcatUsers(allSubGroupsUsers, currentGroupUsers);
            }

            // Operator non-root levels merge current members with users named in the group's
            // replication metadata, then append nested results.
            return OutterJoinUsersWithMetaData(context, groupPrincipal, groupMetaDatas, currentGroupUsers).Concat(allSubGroupsUsers);
        }

        /// <summary>
        /// Finds the group by CN and reads its per-member replication metadata. Each entry is kept
        /// when the later of its changed and removed times passes the predicate. No predicate keeps
        /// nothing, and no match returns an empty array.
        /// </summary>
        private RenvenorGroupPrincipalMetaData[] GetGroupMetaDatas(DirectoryEntry ldapConnection, GroupPrincipal groupPrincipal, Func<DateTime, bool> predicate = null)
        {
            using (var searcher = new DirectorySearcher(ldapConnection, string.Format(System.Globalization.CultureInfo.InvariantCulture, "(&(objectClass=group)(CN={0}))", EscapeLdapFilterValue(groupPrincipal.Name)), new[] { "msDS-ReplValueMetaData" }))
            {
                var result = searcher.FindOne();
                if (result == null)
                {
                    return new RenvenorGroupPrincipalMetaData[0];
                }

                return result.Properties["msDS-ReplValueMetaData"].Cast<string>()
                    .Select(xmlStringMetaData => new RenvenorGroupPrincipalMetaData(xmlStringMetaData))
                    .Where(metaData =>
                    {
                        var max = new[] { metaData.ChangedFromGroupDateTime, metaData.RemovedFromGroupDateTime }.Max();
                        return predicate != null && predicate.Invoke(max);
                    })
                    .ToArray();
            }
        }

        /// <summary>
        /// Escapes filter special characters as backslash plus two hex digits, character by
        /// character, so an escaped backslash is never re-escaped. For example, "R&amp;D (East)"
        /// becomes "R&amp;D \28East\29", while null or empty is returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var builder = new StringBuilder(value.Length);

            foreach (var c in value)
            {
                switch (c)
                {
                    case '\\': builder.Append("\\5c"); break;
                    case '*': builder.Append("\\2a"); break;
                    case '(': builder.Append("\\28"); break;
                    case ')': builder.Append("\\29"); break;
                    case '\0': builder.Append("\\00"); break;
                    default: builder.Append(c); break;
                }
            }

            return builder.ToString();
        }

        private List<RenvenorUserPrincipal> ConcatUsers(List<RenvenorUserPrincipal> allSubGroupsUsers, List<RenvenorUserPrincipal> currentGroupUsers)
        {
            return allSubGroupsUsers.Concat(currentGroupUsers).ToList();
        }

        /// <summary>
        /// Left-joins the metadata entries to current members by distinguished name. A metadata
        /// entry without a current member is looked up by DN, which reaches accounts recorded in
        /// the metadata but no longer listed as members. Entries whose lookup fails become null and
        /// are passed to TrimNull.
        /// </summary>
        private static IEnumerable<RenvenorUserPrincipal> OutterJoinUsersWithMetaData(
            PrincipalContext context,
            GroupPrincipal groupPrincipal,
            RenvenorGroupPrincipalMetaData[] groupMetaDatas,
            List<RenvenorUserPrincipal> currentGroupUsers)
        {
            var userWithMetadata = groupMetaDatas
                .GroupJoin(
                currentGroupUsers,
                groupMetaData => groupMetaData.UserDistinguishedName,
                currentGroupUser => currentGroupUser.DistinguishedName,
                (groupMetaData, userWithMetaData) => new { groupMetaData, userWithMetaData })
                .SelectMany(
                a => a.userWithMetaData.DefaultIfEmpty(),
                (a, leftJoinCurrentGroupUser) => new { User = leftJoinCurrentGroupUser, MetaData = a.groupMetaData })
                .Select(joinResult =>
                {
                    var user = joinResult.User;

                    if (user == null)
                    {
                        // This lookup runs lazily when the result is enumerated, so the context
                        // must still be open at that time.
                        var userPrincipal = UserPrincipal.FindByIdentity(context, IdentityType.DistinguishedName, joinResult.MetaData.UserDistinguishedName);

                        if (userPrincipal == null)
                        {
                            return null;
                        }

                        user = new RenvenorUserPrincipal(((DirectoryEntry)userPrincipal.GetUnderlyingObject()).Properties, groupPrincipal.SamAccountName);
                    }

                    user.InjectMetaData(joinResult.MetaData);
                    return user;
                })
                .TrimNull();

            // Union by distinguished name yields current members first; for a DN present in both
            // sequences, the instance from currentGroupUsers is the one kept.
            return currentGroupUsers.Union(userWithMetadata, RenvenorUserPrincipal.DistinguishedNameComparer);
        }

        /// <summary>
        /// Deleted cards carry only the directory id and the object GUID, which is enough for
        /// SortNewAndUpdated to match them by LdapId.
        /// </summary>
        private IEnumerable<LdapCard> MapDeletedLdapUserToModel(IEnumerable<RenvenorUserPrincipal> renvenorUserPrincipals, int activaDirectoryId)
        {
            IList<LdapCard> models = new List<LdapCard>();

            foreach (var item in renvenorUserPrincipals)
            {
                var model = new LdapCard
                {
                    ActiveDirectoryId = activaDirectoryId,
                    LdapId = item.ObjectGuid
                };
                models.Add(model);
            }

            return models.AsEnumerable();
        }

        private CardModel MapLdapUserToModel(RenvenorUserPrincipal renvenorUserPrincipal, int activeDirectoryId)
        {
            // Delegates to the principal with the card field mappings; in operator mode these are
            // null, but this path is reached only in card mode.
            return renvenorUserPrincipal.MapLdapUserToModel(CardFieldSimpleMappingModel, activeDirectoryId);
        }

        private LdapOperator MapUserPrincipalToLdapOperator(RenvenorUserPrincipal renvenorUserPrincipal, int activeDirectoryId, string domainName, AdDateTime maxPasswordAge, int lockoutThreshold)
        {
            // Domain name, lockout threshold and maximum password age are per-domain values copied
            // onto every operator. Mail falls back to an empty string, and the picture prefers
            // JpegPhoto over ThumbnailPhoto. WhenChanged is converted to local time to match
            // LastSync comparisons.
            return new LdapOperator
            {
                LdapUniqueId = renvenorUserPrincipal.ObjectGuid,
                DisplayName = renvenorUserPrincipal.DisplayName,
                AccountExpires = renvenorUserPrincipal.AccountExpires,
                SamAccountName = renvenorUserPrincipal.SamAccountName,
                UserPrincipalName = renvenorUserPrincipal.UserPrincipalName,
                UserAccountControl = renvenorUserPrincipal.UserAccountControl,
                PasswordLastSet = renvenorUserPrincipal.PwdLastSet,
                ActiveDirectoryId = activeDirectoryId,
                OperatorDomainName = domainName,
                LockoutThreshold = lockoutThreshold,
                MaxPwdAge = maxPasswordAge.AsInteger,
                Mail = renvenorUserPrincipal.Mail ?? string.Empty,
                Picture = renvenorUserPrincipal.JpegPhoto ?? renvenorUserPrincipal.ThumbnailPhoto,
                MemberOf = renvenorUserPrincipal.GroupName,
                IsDeleted = renvenorUserPrincipal.IsDeleted,
                WhenChanged = renvenorUserPrincipal.WhenChanged.ToLocalTime(),
                UsnChanged = renvenorUserPrincipal.UsnChanged,
                UsnCreated = renvenorUserPrincipal.UsnCreated,
                Name = renvenorUserPrincipal.SamAccountName,
                LdapTemplate = renvenorUserPrincipal.GroupName
            };
        }
    }
}
