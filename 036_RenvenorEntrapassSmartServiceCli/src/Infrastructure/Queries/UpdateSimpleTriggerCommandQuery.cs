/*
 * Sends a SimpleTriggerDto as an XML PUT to the SimpleTriggers endpoint for one id and returns the
 * service's command result.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;


namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public class UpdateSimpleTriggerCommandQuery : ICommandQuery<ServiceCommandResultDto>
    {
        #region Private Fields

        private readonly string id;

        /// <summary>
        /// emailTrigger holds the SimpleTriggerDto that becomes the request body. It is set once
        /// and never reassigned.
        /// </summary>
        private readonly SimpleTriggerDto emailTrigger;

        #endregion

        #region Construction

        public UpdateSimpleTriggerCommandQuery(string id, SimpleTriggerDto emailTrigger)
        {
            this.id = id;
            this.emailTrigger = emailTrigger;
        }

        #endregion

        #region Implementation of ICommandQuery

        /// <summary>
        /// The chain adds SimpleTriggers, the id, the session key and then the XML body. Exceptions
        /// raised while building surface synchronously, because nothing here is awaited.
        /// </summary>
        public Task<ServiceCommandResultDto> ExecuteAsync(ISystemBase system, string sessionKey,
            CancellationToken cancellationToken)
        {
            return QueryBuilder.Create(system.Uri)
                               .Endpoint("SimpleTriggers")
                               .Id(id)
                               .SessionKey(sessionKey)
                               .PutXml(emailTrigger)
                               .ToQuery()
                               .SendAsync<ServiceCommandResultDto>(cancellationToken);
        }

        #endregion
    }
}
