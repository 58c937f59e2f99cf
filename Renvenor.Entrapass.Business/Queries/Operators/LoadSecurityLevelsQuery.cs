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
    /// The security levels an operator can be given (ArrayOfLightComponentOfSecurityLevel); a server error comes as the error.
    /// </summary>
    public class LoadSecurityLevelsQuery : IAsyncQuery<RenvenorContext>
    {
        public LoadSecurityLevelsQuery(RenvenorContext context)
        {
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IOperatorService>().GetSecurityLevels(Context.Operator.SdKey).ErrorsAsExceptions();
        }
    }
}
