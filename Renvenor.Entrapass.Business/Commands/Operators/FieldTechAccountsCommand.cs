using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Operators
{
    /// <summary>
    /// Switches the session of the context's operator, a field technician, to one of its
    /// accounts; the answer is the operator's settings in that account, a server error comes as
    /// the error.
    /// </summary>
    public class FieldTechAccountsCommand
    {
        private readonly TechnicianLoginAccountDTO account;

        public FieldTechAccountsCommand(TechnicianLoginAccountDTO account)
        {
            this.account = account;
        }

        public IAsyncData<IRestResponse> Apply(RenvenorContext context)
        {
            return ServiceProvider.Instance.Resolve<ILoginService>().TechnicianSelectAccount(context.Operator.SdKey, account.AccountID).ErrorsAsExceptions();
        }
    }
}
