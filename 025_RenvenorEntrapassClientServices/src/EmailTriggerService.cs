/*
 * Sends email trigger lookups, inserts, edits and deletions to the Entrapass REST API. Every
 * method wraps its arguments in a new query or command object and returns that object's Execute
 * result for the configured endpoint untouched, leaving response handling to the caller.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Client.Services.Commands.EmailTrigger;
using Renvenor.Entrapass.Client.Services.Queries.EmailTrigger;


// Entrapass Background Service Webclient implementation for the IEmailTriggerService

namespace Renvenor.Entrapass.Client.Services 
{
    public class EmailTriggerService : IEmailTriggerService
    {
        // get the URI of the Entrapass Rest API endpoint
        private string apiEndpoint {
            // Looked up on each access, so a changed EndPointServiceAddress setting takes effect
            // on the next call.
            get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); }
        }

        #region Queries
        public IAsyncData<IRestResponse> GetEmailTriggerById(Guid sdKey, string emailTriggerId)
        {
            GetEmailTriggerByIdRestQuery query = new GetEmailTriggerByIdRestQuery(sdKey, emailTriggerId);
            return query.Execute(apiEndpoint); 
        }
        #endregion

        #region Commands

        public IAsyncData<IRestResponse> AddEmailTrigger(Guid sdKey, EmailTriggerDTO h)
        {
            AddEmailTriggerRestCommand command = new AddEmailTriggerRestCommand(sdKey, h);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> EditEmailTrigger(Guid sdKey, EmailTriggerDTO h)
        {
            // The edit takes the whole EmailTriggerDTO, the same shape that AddEmailTrigger takes,
            // rather than only the changed fields.
            EditEmailTriggerRestCommand command = new EditEmailTriggerRestCommand(sdKey, h);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeleteEmailTrigger(Guid sdKey, string emailTriggerId)
        {
            // Deletion needs only the string id; no DTO is involved.
            DeleteEmailTriggerRestCommand command = new DeleteEmailTriggerRestCommand(sdKey, emailTriggerId);
            return command.Execute(apiEndpoint);
        }

        #endregion

    }
}
