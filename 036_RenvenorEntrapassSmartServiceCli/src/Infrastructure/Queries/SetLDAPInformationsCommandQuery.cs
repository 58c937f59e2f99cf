/*
 * Uploads LDAP status records by sending the held LDAPInformationsDto as XML in a PUT to the
 * LDAPInformations endpoint, along with the session key.
 */
namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    using System.Threading;
    using System.Threading.Tasks;

    public class SetLDAPInformationsCommandQuery : ICommandQuery
    {
        /// <summary>
        /// The reference is stored as given, so any changes made to the object before ExecuteAsync
        /// runs are included in what gets sent.
        /// </summary>
        private readonly LDAPInformationsDto LDAPInformations;

        public SetLDAPInformationsCommandQuery(LDAPInformationsDto LDAPInformations)
        {
            this.LDAPInformations = LDAPInformations;
        }

        /// <summary>
        /// No reply type is requested, so the caller gets only completion of the task and no result
        /// value.
        /// </summary>
        public Task ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("LDAPInformations")
                .SessionKey(sessionKey)
                .PutXml(this.LDAPInformations)
                .ToQuery()
                .SendAsync(cancellationToken);
        }
    }
}
