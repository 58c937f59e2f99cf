/*
 * Operator management calls. Each method wraps its arguments in one query or command object and
 * executes it against the configured endpoint, returning the pending response. Reads go through
 * queries and changes through commands, and every call carries the session key.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Operators;
using Renvenor.Entrapass.Client.Services.Queries.Operators;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Client.Services
{
    public class OperatorService : IOperatorService
    {
        /// <summary>
        /// The address is looked up from ServerConfig on each call rather than cached.
        /// </summary>
        private string apiEndpoint { get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); } }

        #region IOperatorService Members

        /// <summary>
        /// The filter, contains and listIndex strings pass to the query unchanged; their meaning is
        /// settled by the query and the server.
        /// </summary>
        public IAsyncData<IRestResponse> GetListOfFilteredOperators(Guid sdKey, string filter, string contains, string listIndex)
        {
            var query = new GetListOfFilteredOperatorsRestQuery(sdKey, filter, contains, listIndex);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// The two reads take an int id, but DeleteOperator and SendOperatorWelcomeEmail take a
        /// string, so callers may need to convert.
        /// </summary>
        public IAsyncData<IRestResponse> GetOperatorById(Guid sdKey, int operatorId)
        {
            var query = new GetOperatorByIdRestQuery(sdKey, operatorId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetOperatorItemById(Guid sdKey, int operatorId)
        {
            var query = new GetOperatorItemByIdRestQuery(sdKey, operatorId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetSecurityLevels(Guid sdKey)
        {
            var query = new GetSecurityLevelsRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetWorkspaces(Guid sdKey)
        {
            var query = new GetWorkspacesRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// The DTO goes to UpdateOperatorsRestCommand as it is; nothing here checks or copies it.
        /// </summary>
        public IAsyncData<IRestResponse> UpdateOperator(Guid sdKey, OperatorInfoDTO operatorInfo)
        {
            var command = new UpdateOperatorsRestCommand(sdKey, operatorInfo);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeleteOperator(Guid sdKey, string operatorId)
        {
            var command = new DeleteOperatorRestCommand(sdKey, operatorId);
            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// The welcome-email text is handed to the command together with the operator id.
        /// </summary>
        public IAsyncData<IRestResponse> SendOperatorWelcomeEmail(Guid sdKey, string operatorId, string webWelcomeEmail)
        {
            var command = new SendOperatorWelcomeEmailRestCommand(sdKey, operatorId, webWelcomeEmail);
            return command.Execute(apiEndpoint);
        }

        #endregion
    }
}
