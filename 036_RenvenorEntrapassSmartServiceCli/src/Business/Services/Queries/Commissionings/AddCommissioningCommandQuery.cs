/*
 * Posts a commissioning record to the Commissionings endpoint, keyed by the record's own
 * ComponentId, with the session key as sdkey and the whole CommissioningDto as the XML body; the
 * reply is read as an IntResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Commissionings
{
    public class AddCommissioningCommandQuery : ICommandQuery<IntResult>
    {
        private readonly ISystemBase system;
        private readonly CommissioningDto commissioning;

        public AddCommissioningCommandQuery(ISystemBase system, CommissioningDto commissioning)
        {
            this.system = system;
            this.commissioning = commissioning;
        }

        /// <summary>
        /// ComponentId is read when this runs, not in the constructor, so changes made to the same
        /// dto before execution reach both the URL id and the body; a null dto throws
        /// NullReferenceException here.
        /// </summary>
        public Task<IntResult> ExecuteAsync(string sessionKey, CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                .Endpoint("Commissionings")
                .Id(commissioning.ComponentId)
                .UrlParameter("sdkey", sessionKey)
                .PostXml(commissioning)
                .ToQuery()
                .SendAsync<IntResult>(cancellationToken);
        }
    }
}
