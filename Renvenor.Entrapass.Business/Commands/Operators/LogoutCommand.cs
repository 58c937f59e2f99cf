using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Operators
{
    /// <summary>
    /// Ends the session of the context's operator on the server; the context is left with no
    /// operator (Operator.Empty) whatever the server answers.
    /// </summary>
    public class LogoutCommand : IAsyncCommand<RenvenorContext>
    {
        public LogoutCommand(RenvenorContext context)
        {
            Context = context;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            var sdKey = Context.Operator.SdKey;
            Context.Operator = Operator.Empty;
            return ServiceProvider.Instance.Resolve<ILogoutService>().Logout(sdKey).ErrorsAsExceptions();
        }
    }
}
