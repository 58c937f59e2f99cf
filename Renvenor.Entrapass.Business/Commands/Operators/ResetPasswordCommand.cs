/*
 * Calls ILoginService.EmailPassword with just the e-mail address. Unlike the other commands,
 * Execute never reads Context.Operator, so no operator key is needed to run it.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Operators
{
    /// <summary>
    /// Forgotten password: the server mails a new password to the operator of the e-mail address.
    /// </summary>
    public class ResetPasswordCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string email;

        public ResetPasswordCommand(RenvenorContext context, string email)
        {
            Context = context;
            this.email = email;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // The address goes to the service as given; nothing here checks its format.
            return ServiceProvider.Instance.Resolve<ILoginService>().EmailPassword(email).ErrorsAsExceptions();
        }
    }
}
