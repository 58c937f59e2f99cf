using System;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Commands.Operators;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.ViewModels.Commands.Operators;
using Renvenor.Entrapass.ViewModels.Enums;

namespace Renvenor.Entrapass.ViewModels.Login
{
    /// <summary>
    /// Forgotten password: the operator gives its e-mail address and the server mails a new
    /// password; the window then shows that it was sent (OK), or stays on the form (Send).
    /// </summary>
    public class ForgottenPasswordViewModel : ChildWindowViewModelBase
    {
        public string Email
        {
            get { return GetValue(() => Email); }
            set { SetValue(() => Email, value); }
        }

        public ForgottenWindowStateEnum ForgottenWindowState
        {
            get { return GetValue(() => ForgottenWindowState); }
            set { SetValue(() => ForgottenWindowState, value); }
        }

        public void ChangeForgottenWindowState(ForgottenWindowStateEnum state)
        {
            ForgottenWindowState = state;
        }

        public ICommand SendCommand
        {
            get
            {
                return CommandProvider.Get("SendCommand", builder => builder.Execute(() =>
                {
                    IsBusy = true;
                    new ResetPasswordCommand(RenvenorContext, Email).Execute()
                        .Subscribe(response => new HandleResetPasswordResponseCommand(response).Apply(this),
                                   error => new HandleResetPasswordResponseCommand(((RestResponseException)error).RestResponse).Apply(this));
                }));
            }
        }
    }
}
