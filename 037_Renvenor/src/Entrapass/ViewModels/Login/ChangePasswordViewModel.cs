/*
 * Sends the old and new passwords with ChangePasswordCommand and routes both outcomes to
 * HandleChangePasswordResponseCommand, applied to this view model.
 */
using System;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Commands.Operators;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.ViewModels.Commands.Operators;

namespace Renvenor.Entrapass.ViewModels.Login
{
    /// <summary>
    /// The signed-in operator changes its password: the window closes when the server has changed
    /// it, else shows why not.
    /// </summary>
    public class ChangePasswordViewModel : ChildWindowViewModelBase
    {
        public string OldPassword
        {
            get { return GetValue(() => OldPassword); }
            set { SetValue(() => OldPassword, value); }
        }

        public string NewPassword
        {
            get { return GetValue(() => NewPassword); }
            set { SetValue(() => NewPassword, value); }
        }

        public string ErrorMessage
        {
            get { return GetValue(() => ErrorMessage); }
            set { SetValue(() => ErrorMessage, value); }
        }

        public bool ErrorMessageIsVisible
        {
            get { return GetValue(() => ErrorMessageIsVisible); }
            set { SetValue(() => ErrorMessageIsVisible, value); }
        }

        public ICommand ChangePasswordCommand
        {
            get
            {
                return CommandProvider.Get("ChangePasswordCommand", builder => builder.Execute(() =>
                {
                    // The previous error is hidden before each attempt.
                    ErrorMessageIsVisible = false;
                    IsBusy = true;
                    // A failure arrives as a RestResponseException. Its RestResponse goes to the
                    // same handler as a success response, so the answer is dealt with in one place
                    // whether it succeeded or failed.
                    new ChangePasswordCommand(RenvenorContext, OldPassword, NewPassword).Execute()
                        .Subscribe(response => new HandleChangePasswordResponseCommand(response).Apply(this),
                                   error => new HandleChangePasswordResponseCommand(((RestResponseException)error).RestResponse).Apply(this));
                }));
            }
        }
    }
}
