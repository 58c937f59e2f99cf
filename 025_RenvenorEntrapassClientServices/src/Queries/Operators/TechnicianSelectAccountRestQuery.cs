/*
 * Selects an account for a technician session by sending a PUT that carries the account ID, then
 * reads the reply as AccountSettingsDTO. The session key and account ID are captured at
 * construction and used on each Execute call.
 */
#region

using System;
using System.Runtime.Serialization.Json;
using Indeed;
using Indeed.Query;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Extensions;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Client.Services.Queries;

#endregion

namespace Renvenor.Entrapass.Client.Services.Queries.Operators
{
    public class TechnicianSelectAccountRestQuery : BaseEntrapassRest
    {
        private readonly string accountId;
        private readonly Guid sdKey;

        public TechnicianSelectAccountRestQuery(Guid sdKey, string accoutId)
        {
            // The parameter is spelled accoutId, but it is stored in accountId, which Execute
            // sends as the accountID parameter.
            accountId = accoutId;
            this.sdKey = sdKey;
        }

        public override IAsyncData<IRestResponse> Execute(string endPoint)
        {
            var builder = QueryBuilder
                .Create(endPoint)
                .Endpoint("TechnicianSelectAccount")
                .Put()
                .SessionKey(sdKey)
                .Param("accountID", accountId)
                .NoBuiltinCache();

            Tracer.Write(builder);
            IQuery query = builder.ToQuery();
            
            Func<QueryResponse, IRestResponse> func = (r) =>
                                   {
                                       return DeserializeWithoutNamespaces<AccountSettingsDTO, AccountSettingsDTO>(r.Stream);
                                   };

            return SelectResponse(query, builder.Uri.ToString(), () => string.Empty,func);
        }
    }
}
