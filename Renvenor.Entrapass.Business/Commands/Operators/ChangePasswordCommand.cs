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
    /// Changes the password of the context's operator. The server answers a text: empty when the
    /// password was changed, else why it was not.
    /// </summary>
    public class ChangePasswordCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string oldPassword;
        private readonly string newPassword;

        public ChangePasswordCommand(RenvenorContext context, string oldPassword, string newPassword)
        {
            Context = context;
            this.oldPassword = oldPassword;
            this.newPassword = newPassword;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<IChangePasswordService>()
                .ChangePassword(Context.Operator.SdKey, oldPassword, newPassword)
                .ErrorsAsExceptions();
        }
    }
}
