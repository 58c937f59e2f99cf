/*
 * Declares operator management: filtered listing, lookup by id, security levels and workspaces,
 * update, delete and the welcome email.
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IOperatorService
    {
        /// <summary>
        /// filter, contains and listIndex all travel as strings.
        /// </summary>
        IAsyncData<IRestResponse> GetListOfFilteredOperators(Guid sdKey, string filter, string contains, string listIndex);

        /// <summary>
        /// The reads take an int operatorId, while DeleteOperator and SendOperatorWelcomeEmail take
        /// it as a string.
        /// </summary>
        IAsyncData<IRestResponse> GetOperatorById(Guid sdKey, int operatorId);

        IAsyncData<IRestResponse> GetOperatorItemById(Guid sdKey, int operatorId);

        IAsyncData<IRestResponse> GetSecurityLevels(Guid sdKey);

        IAsyncData<IRestResponse> GetWorkspaces(Guid sdKey);

        IAsyncData<IRestResponse> UpdateOperator(Guid sdKey, OperatorInfoDTO operatorInfo);

        IAsyncData<IRestResponse> DeleteOperator(Guid sdKey, string operatorId);

        IAsyncData<IRestResponse> SendOperatorWelcomeEmail(Guid sdKey, string operatorId, string webWelcomeEmail);
    }
}
