using System;
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Framework.Interfaces.Commands;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Commands.Operators
{
    /// <summary>
    /// Opens a session on the context's server: the operator of the answer, with its session key
    /// and menu rights, becomes the context's operator. A refused login comes as the error, a
    /// RestResponseException carrying the server's answer.
    /// </summary>
    public class LoginCommand : IAsyncCommand<RenvenorContext>
    {
        private readonly string login;
        private readonly string password;

        public LoginCommand(RenvenorContext context, string login, string password)
        {
            Context = context;
            this.login = login;
            this.password = password;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            return ServiceProvider.Instance.Resolve<ILoginService>().Login(login, password)
                .ErrorsAsExceptions()
                .Do(response => Context.Operator = new Operator((OperatorDTO)response))
                .AsAsyncData();
        }
    }
}
