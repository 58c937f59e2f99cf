/*
 * Asks the operator service for the workspaces of the context's operator, sent under the
 * operator's SdKey, and turns a server error into the error of the returned async data.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.Operators
{
    /// <summary>
    /// The workspaces an operator can be given (ArrayOfLightComponentOfWorkspace); a server error comes as the error.
    /// </summary>
    public class LoadWorkspacesQuery : IAsyncQuery<RenvenorContext>
    {
        public LoadWorkspacesQuery(RenvenorContext context)
        {
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // The service is resolved, and Context.Operator read, only when Execute runs, so the
            // operator must be set by then.
            return ServiceProvider.Instance.Resolve<IOperatorService>().GetWorkspaces(Context.Operator.SdKey).ErrorsAsExceptions();
        }
    }
}
