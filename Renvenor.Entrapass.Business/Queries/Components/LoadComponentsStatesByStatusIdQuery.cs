using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Components
{
    /// <summary>
    /// The components' states changed since the status id given (the STATUSID of the last rows
    /// read), for the session of the running context. A server error comes as an answer, for the
    /// caller to tell which errors end its polling.
    /// </summary>
    public class LoadComponentsStatesByStatusIdQuery
    {
        private readonly string statusId;

        public LoadComponentsStatesByStatusIdQuery(string statusId)
        {
            this.statusId = statusId;
        }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IComponentsStatesService>().GetComponentsStatesByStatusId(RenvenorContext.Instance.Operator.SdKey, statusId);
        }
    }
}
