/*
 * Fetches a single access level. Execute resolves IAccessLevelService from
 * ServiceProvider.Instance at call time and passes the operator's SdKey together with the stored
 * light component converted by ToDTO. The response is returned as the service gives it, without
 * ErrorsAsExceptions, and each Execute call makes a new service call.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.AccessLevels
{
    /// <summary>
    /// Loads one access level (AccessLevelDTO, with its items) by its light component.
    /// </summary>
    public class LoadAccessLevelByIdQuery : IAsyncQuery<RenvenorContext>
    {
        private readonly LightComponentOfAccessLevelInfo accessLevel;

        public LoadAccessLevelByIdQuery(LightComponentOfAccessLevelInfo accessLevel, RenvenorContext context)
        {
            this.accessLevel = accessLevel;
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IAccessLevelService>().GetAccessLevelById(Context.Operator.SdKey, accessLevel.ToDTO());
        }
    }
}
