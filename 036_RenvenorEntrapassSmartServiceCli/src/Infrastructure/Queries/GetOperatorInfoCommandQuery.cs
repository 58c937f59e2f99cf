/*
 * Reads one operator's info as an OperatorInfoDto with a GET on OperatorInfos. The request carries
 * the numeric id, the session key and two lookup values, activeDirectoryID and LDAPUniqueID, which
 * are held as strings.
 */
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class GetOperatorInfoCommandQuery : ICommandQuery<OperatorInfoDto>
    {
        private readonly int id;
        private readonly string activeDirectoryID;
        private readonly string LDAPUniqueID;

        /// <summary>
        /// The three values are stored as given, and none is checked or combined before the request
        /// is built.
        /// </summary>
        public GetOperatorInfoCommandQuery(int id, string activeDirectoryID,string LDAPUniqueID)
        {
            this.id = id;
            this.activeDirectoryID = activeDirectoryID;
            this.LDAPUniqueID = LDAPUniqueID;
        }

        public Task<OperatorInfoDto> ExecuteAsync(ISystemBase system, string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("OperatorInfos")
                .Id(id)
                .SessionKey(sessionKey)
                .UrlParameter("activeDirectoryID", activeDirectoryID)
                .UrlParameter("LDAPUniqueID", LDAPUniqueID)
                .Get()
                .ToQuery()
                .SendAsync<OperatorInfoDto>(cancellationToken);
        }
    }
}
