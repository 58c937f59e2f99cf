/*
 * Gathers the Active Directory operators that changed since a given sync date and returns them as
 * LdapOperator records. GetLastModifiedOperators opens a DirectoryEntry and a PrincipalContext on
 * the same address and resolves a root group. It reads the domain policy values once, then
 * combines tombstoned deleted users with users found by walking the nested groups below the root.
 * During the walk, each nested group's replication metadata is joined with its current user
 * members, so users who have left a group can still be returned. Users that appear more than once
 * are collapsed by distinguished name before mapping.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ApplicationFramework.Extensions;
using Renvenor.Entrapass.Client.ActiveDirectory.Extensions;

using Renvenor.Entrapass.Client.ActiveDirectory.Interfaces;
using Renvenor.Entrapass.Client.ActiveDirectory.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Logs;
using RenvenorUserPrincipal = Renvenor.Entrapass.Client.ActiveDirectory.Extensions.RenvenorUserPrincipal;
using UserPrincipal = System.DirectoryServices.AccountManagement.UserPrincipal;

namespace Renvenor.Entrapass.Client.ActiveDirectory.Clients
{
    /// <summary>
    /// Stateless: every connection, context and searcher is created and disposed within a single
    /// GetLastModifiedOperators call.
    /// </summary>
    public class ActiveDirectoryQueryClient : IActiveDirectoryQueryClient
    {
        /// <summary>
        /// The query runs on the thread pool; the token passed to Task.Run only stops the work if
        /// it is cancelled before the work starts.
        /// </summary>
        public Task<LdapOperator[]> GetLastModifiedOperators(
            CancellationToken ct,
            LdapConfiguration configuration,
            DateTime lastSyncDate)
        {
            return Task.Run(
                () =>
                {
                    // The same address serves both the DirectoryEntry and the PrincipalContext.
                    var ldapAddress = configuration.UseDomainName ? configuration.DomainName : configuration.IpAddress;
                    // LdapBaseDn is used as the identity of the root group, with "EntraPass" as
                    // the fallback when it is null or empty.
                    var groupName = configuration.LdapBaseDn.IsNotNullOrEmpty() ? configuration.LdapBaseDn : "EntraPass";
                    // The usings are disposed in reverse order, so the group and context are
                    // released before the connection and the log scope.
                    using (
                        var connectionLog = new DisposableCustomRenvenorLog(
                            ApplicationFramework.Models.LoggingLevelType.Debug,
                            RenvenorLogCategory.LdapIP,
                            "ActiveDirectory Connected (ID: {0})",
                            "ActiveDirectory Disconnected (ID: {0})",
                            configuration.ActiveDirectoryId))
                    using (var ldapConnection = CreateDirectoryEntry(ldapAddress, configuration.LdapBindingDn, configuration.DecryptedLdapPassword))
                    using (var context = GetPrincipalContextWithLog(configuration, ldapAddress))
                    using (var group = GroupPrincipal.FindByIdentity(context, groupName))
                    {
                        // FindByIdentity returns null when no group matches, and the walk cannot
                        // start without a root group.
                        if (group == null)
                        {
                            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                                "Could not retrieve {0} group for Active Directory {1}", groupName,
                                configuration.ActiveDirectoryId));
                        }

                        // These are domain-wide values read from the root entry and copied
                        // unchanged onto every returned operator.
                        var maxPasswordAge = GetMaxPasswordAge(ldapConnection);
                        var lockoutThreshold = GetLockoutThreshold(ldapConnection);
                        var domainName = GetDomainName(ldapConnection);
                        // The comparison is strict and done in local time; with lastSyncDate at
                        // 10:00, a change at 10:00:01 passes and one at exactly 10:00 does not.
                        Func<DateTime, bool> predicate = (d) => d.ToLocalTime() > lastSyncDate.ToLocalTime();
                        var deletedUsers = GetDeletedOperators(ldapConnection, predicate);
                        var users = GetAllRenvenorUserPrincipalsWithMetaData(context, ldapConnection, @group, predicate);

                        // Deleted users come first, and nothing removes duplicates between the
                        // deleted list and the group users.
                        return deletedUsers.Concat(users)
                            .Select(p => MapUserPrincipalToLdapOperator(p, configuration.ActiveDirectoryId, domainName, maxPasswordAge, lockoutThreshold)).ToArray();
                    }
                }, ct);
        }

        private DirectoryEntry CreateDirectoryEntry(string ipAddress, string login, string password)
        {
            // AuthenticationTypes.Secure binds with the given credentials through Windows
            // negotiated authentication.
            return new DirectoryEntry("LDAP://" + ipAddress, login, password, AuthenticationTypes.Secure);
        }

        private static PrincipalContext GetPrincipalContextWithLog(LdapConfiguration configuration, string ldapAddress)
        {
            try
            {
                return new PrincipalContext(ContextType.Domain, ldapAddress, configuration.LdapBindingDn, configuration.DecryptedLdapPassword);
            }
            catch (Exception)
            {
                // The warning records the address and binding DN but not the password, and the
                // bare throw keeps the original exception and stack trace.
                ApplicationFramework.Logging.Logging.Instance.LogWarning(
                    ApplicationFramework.Entity.ApplicationFrameworkLogCategory.ActiveDirectory,
                    "Connection to Active Directory failed. Debug infos: [ActiveDirectoryId:{0}] [ldapAddress:{1}] [ldapBindingOn:{2}].",
                    configuration.ActiveDirectoryId, ldapAddress, configuration.LdapBindingDn);
                throw;
            }
        }

        private string GetDomainName(DirectoryEntry ldapConnection)
        {
            // The cast yields null if the attribute is absent.
            return (string)ldapConnection.Properties["name"].Value;
        }

        private ADDateTime GetMaxPasswordAge(DirectoryEntry ldapConnection)
        {
            var largeInteger = ldapConnection.Properties["maxPwdAge"].Value;

            // maxPwdAge comes back as an ADSI large integer COM object, which ADDateTime wraps.
            return new ADDateTime((ActiveDs.IADsLargeInteger)largeInteger);
        }

        private int GetLockoutThreshold(DirectoryEntry ldapConnection)
        {
            // Unboxing throws if the attribute is missing, because null cannot be cast to int.
            return (int)ldapConnection.Properties["lockoutThreshold"].Value;
        }

        private RenvenorUserPrincipal[] GetDeletedOperators(DirectoryEntry ldapConnection, Func<DateTime, bool> predicate = null)
        {
            using (var searcher = new DirectorySearcher(ldapConnection))
            {
                // Tombstone lets the search return deleted objects, which the isDeleted filter
                // then restricts to deleted users.
                searcher.Tombstone = true;
                searcher.Filter = "(&(isDeleted=TRUE)" + "(objectClass=user))";

                var collection = searcher.FindAll();

                // A null predicate excludes every result, so calling this without one returns an
                // empty array.
                return collection.Cast<SearchResult>()
                                 .Select(result => new RenvenorUserPrincipal(result.Properties))
                                 .Where((u) => predicate != null && predicate(u.WhenChanged))
                                 .ToArray();
            }
        }

        /// <summary>
        /// Duplicates arise when one user is reachable through several nested groups. Each
        /// distinguished name keeps a single entry by the precedence below; for example, two
        /// entries with IsStillInAGroup false and true resolve to the true one.
        /// </summary>
        private RenvenorUserPrincipal[] GetAllRenvenorUserPrincipalsWithMetaData(PrincipalContext context, DirectoryEntry ldapConnection, GroupPrincipal groupPrincipal, Func<DateTime, bool> filter)
        {
            var allUsersIncludePotentialDuplicates = GetUsersFromGroupRecursively(context, ldapConnection, groupPrincipal, null, filter);

            return allUsersIncludePotentialDuplicates.GroupBy((u) => u.DistinguishedName)
                                                     .Select(groupedUsers =>
                                                     {
                                                         var users = groupedUsers.ToArray();

                                                         if (users.Length == 1)
                                                             return users[0];

                                                         // user is not a current member, so return the most recently changed user by 
                                                         // order of precedence of nullity
                                                         var uninformedUsers = users.Where(t => t.IsStillInAGroup == null)
                                                                                    .ToArray();
                                                         if (uninformedUsers.Length == 1)
                                                             return uninformedUsers[0];

                                                         if (uninformedUsers.Length > 1)
                                                         {
                                                             // On equal WhenChanged values, First picks the
                                                             // earliest entry in walk order.
                                                             var mostRecentChangedDateTime = uninformedUsers.Max(u => u.WhenChanged);

                                                             return uninformedUsers.First((u) => u.WhenChanged == mostRecentChangedDateTime);
                                                         }

                                                         // otherwise user is a current member, so return most recently added user
                                                         var definitelyCurrentGroupMembers = (users).Where(t => t.IsStillInAGroup != null && t.IsStillInAGroup.Value).ToArray();

                                                         // This is reached only when every entry has
                                                         // IsStillInAGroup false, and then the first entry
                                                         // found is kept.
                                                         if (definitelyCurrentGroupMembers.Length == 0)
                                                             return users[0];

                                                         if (definitelyCurrentGroupMembers.Length == 1)
                                                             return definitelyCurrentGroupMembers[0];

                                                         // For example, members added at 09:00 and 11:00
                                                         // resolve to the 11:00 entry.
                                                         var mostRecentAddedDateTime = definitelyCurrentGroupMembers.Max(u => u.ChangedFromGroupDateTime);

                                                         return definitelyCurrentGroupMembers.First((u) => u.ChangedFromGroupDateTime == mostRecentAddedDateTime);

                                                     }).ToArray();

        }

        private IEnumerable<RenvenorUserPrincipal> GetUsersFromGroupRecursively(PrincipalContext context, DirectoryEntry ldapConnection, GroupPrincipal groupPrincipal,
            RenvenorGroupPrincipalMetaData[] groupMetaDatas, Func<DateTime, bool> predicate = null)
        {
            // The set holds the groups on the current path, compared case-insensitively and
            // starting with the root, so a group that contains one of its ancestors is not entered
            // again.
            var ancestorGroups = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { groupPrincipal.DistinguishedName };
            return GetUsersFromGroupRecursively(context, ldapConnection, groupPrincipal, groupMetaDatas, predicate, ancestorGroups);
        }

        private IEnumerable<RenvenorUserPrincipal> GetUsersFromGroupRecursively(PrincipalContext context, DirectoryEntry ldapConnection, GroupPrincipal groupPrincipal,
            RenvenorGroupPrincipalMetaData[] groupMetaDatas, Func<DateTime, bool> predicate, HashSet<string> ancestorGroups)
        {
            var users = new List<RenvenorUserPrincipal>();
            var currentGroupUsers = new List<RenvenorUserPrincipal>();

            foreach (var principal in groupPrincipal.Members)
            {
                switch (principal.StructuralObjectClass)
                {
                    case "group":
                        var childGroup = principal as GroupPrincipal;
                        // Add returns false when the child is already on the path, which means it
                        // is a cycle, so that branch is skipped.
                        if (!ancestorGroups.Add(childGroup.DistinguishedName))
                            break;
                        var childGroupMetaDatas = GetGroupMetaDatas(ldapConnection, childGroup, predicate);
                        users.AddRange(GetUsersFromGroupRecursively(context, ldapConnection, childGroup, childGroupMetaDatas, predicate, ancestorGroups));
                        // Removing the group after its subtree is done lets a group reached
                        // through two sibling branches be walked twice. The GroupBy in the caller
                        // absorbs the duplicates this produces.
                        ancestorGroups.Remove(childGroup.DistinguishedName);
                        break;
                    case "user":
                        // Users are collected only in nested groups; the root is walked with null
                        // metadata, so its direct user members are not added.
                        if (groupMetaDatas != null)
                        {
                            var userPrincipal = (UserPrincipal)principal;
                            var userEntry = (DirectoryEntry)userPrincipal.GetUnderlyingObject();
                            // The group's SamAccountName is stored on the user and later becomes
                            // MemberOf.
                            var user = new RenvenorUserPrincipal(userEntry.Properties, groupPrincipal.SamAccountName);
                            // A null predicate accepts every current member here, unlike the
                            // metadata and tombstone filters, which reject everything without one.
                            if (predicate == null || predicate(user.WhenChanged))
                                currentGroupUsers.Add(user);
                        }
                        break;
                    default:
                        break;
                }
            }

            // The root level returns only what its subgroups produced.
            if (groupMetaDatas == null)
                return users;

            // Current members plus users known only from this group's metadata come first,
            // followed by users from deeper groups.
            var userWithGroupMetaDatas = OutterJoinUsersWithMetaData(context, groupPrincipal, groupMetaDatas, currentGroupUsers);

            return userWithGroupMetaDatas.Concat(users);
        }

        private RenvenorGroupPrincipalMetaData[] GetGroupMetaDatas(DirectoryEntry ldapConnection, GroupPrincipal groupPrincipal,
            Func<DateTime, bool> predicate = null)
        {
            // The group is searched by CN under the connection's root, loading only the per-value
            // replication metadata, which lists membership additions and removals.
            using (var searcher = new DirectorySearcher(
                ldapConnection,
                string.Format(CultureInfo.InvariantCulture, "(&(objectClass=group)(CN={0}))", EscapeLdapFilterValue(groupPrincipal.Name)),
                    new[] { "msDS-ReplValueMetaData" }))
            {
                var result = searcher.FindOne();
                // When no group with that CN is found, the group contributes no metadata and
                // therefore no metadata-only users.
                if (result == null)
                    return new RenvenorGroupPrincipalMetaData[0];

                // Each value is an XML string parsed into one record per member, and only records
                // whose latest add or remove passes the predicate are kept.
                return result.Properties["msDS-ReplValueMetaData"]
                             .Cast<string>()
                             .Select((xmlStringMetaData) => new RenvenorGroupPrincipalMetaData(xmlStringMetaData))
                             .Where((metaData) =>
                             {
                                 // For example, a member added at 08:00 and removed at 12:00 is
                                 // tested at 12:00.
                                 var mostRecentChangedDate = new[] { metaData.ChangedFromGroupDateTime, metaData.RemovedFromGroupDateTime }.Max();
                                 return predicate != null && predicate(mostRecentChangedDate);
                             })
                             .ToArray();
            }
        }

        /// <summary>
        /// Backslash, asterisk, parentheses and NUL are replaced by their hex escapes, so a CN like
        /// "a(b)*" becomes "a\28b\29\2a" and cannot alter the filter. Null or empty input is
        /// returned as is.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            var escaped = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append(@"\5c"); break;
                    case '*': escaped.Append(@"\2a"); break;
                    case '(': escaped.Append(@"\28"); break;
                    case ')': escaped.Append(@"\29"); break;
                    case '\0': escaped.Append(@"\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }

        private static IEnumerable<RenvenorUserPrincipal> OutterJoinUsersWithMetaData(PrincipalContext context, GroupPrincipal groupPrincipal,
            RenvenorGroupPrincipalMetaData[] groupMetaDatas, List<RenvenorUserPrincipal> currentGroupUsers)
        {
            // This is a left join from metadata to current members: each metadata record pairs
            // with its matching current user, or with null when the user is no longer a member.
            var userWithGroupMetaDatasOnly = groupMetaDatas.GroupJoin(
                                               currentGroupUsers,
                                               (groupMetaData) => groupMetaData.UserDistinguishedName,
                                               (currentGroupUser) => currentGroupUser.DistinguishedName,
                                               (groupMetaData, userWithMetaData) => new { groupMetaData, userWithMetaData }
                                               )
                                               .SelectMany(
                                                    (d) => d.userWithMetaData.DefaultIfEmpty(),
                                                    (d, leftJoinCurrentGroupUser) => new { User = leftJoinCurrentGroupUser, MetaData = d.groupMetaData })
                                               .Select(joinResult =>
                                               {
                                                   // user is no longer in the group: we then need to create the RenvenorUserPrincipal from the domain
                                                   var currentGroupUser = joinResult.User;

                                                   // The join is evaluated lazily, so these domain
                                                   // lookups run only when the caller enumerates the
                                                   // result, which happens while the context is still
                                                   // open.
                                                   if (currentGroupUser == null)
                                                   {
                                                       var userPrincipal = UserPrincipal.FindByIdentity(context, IdentityType.DistinguishedName,
                                                                                                                joinResult.MetaData.UserDistinguishedName);
                                                       // Users that no longer exist in the domain return
                                                       // null and are dropped by TrimNull.
                                                       if (userPrincipal == null)
                                                           return null;
                                                       var userEntry = (DirectoryEntry)userPrincipal.GetUnderlyingObject();
                                                       currentGroupUser = new RenvenorUserPrincipal(userEntry.Properties, groupPrincipal.SamAccountName);
                                                   }

                                                   // The injected metadata supplies the membership
                                                   // state and the add date that the caller's duplicate
                                                   // rules read.
                                                   currentGroupUser.InjectMetaData(joinResult.MetaData);
                                                   return currentGroupUser;
                                               }).TrimNull();

            // Current members are yielded first, and a metadata-derived user is added only if its
            // distinguished name has not already appeared. Matched members are the same instances,
            // so they carry the injected metadata.
            return currentGroupUsers.Union(userWithGroupMetaDatasOnly, RenvenorUserPrincipal.DistinguishedNameComparer);
        }

        private LdapOperator MapUserPrincipalToLdapOperator(RenvenorUserPrincipal renvenorUserPrincipal, int activeDirectoryId,
                            string domainName, ADDateTime maxPasswordAge, int lockoutThreshold)
        {
            // The photo falls back from JpegPhoto to ThumbnailPhoto. MemberOf is the group in
            // which the user was found, and deleted users are built without a group name.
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
                Mail = renvenorUserPrincipal.Mail,
                Picture = renvenorUserPrincipal.JpegPhoto ?? renvenorUserPrincipal.ThumbnailPhoto,
                MemberOf = renvenorUserPrincipal.GroupName,
                IsDeleted = renvenorUserPrincipal.IsDeleted
            };
        }
    }
}
