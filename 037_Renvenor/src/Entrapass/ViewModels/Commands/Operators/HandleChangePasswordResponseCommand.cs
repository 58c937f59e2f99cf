/*
 * Applies the result of a change-password request to its dialog. It first clears the busy flag. A
 * standard error shows its message. Otherwise the string value decides the outcome: an empty value
 * confirms and closes the dialog, and any other text is shown as the error.
 */
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Login;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    internal class HandleChangePasswordResponseCommand : BaseResponseModelCommand<IValueRestResponse<string>, ChangePasswordViewModel>
    {
        public HandleChangePasswordResponseCommand(IRestResponse restResponse)
            : base(restResponse)
        {
        }

        public override void Apply(ChangePasswordViewModel model)
        {
            // Cleared before any branch, so the dialog stops showing busy whatever the outcome.
            model.IsBusy = false;

            if (IsStandardError)
            {
                model.ErrorMessage = StandardError.Message;
                model.ErrorMessageIsVisible = true;
            }
            else
            {
                // A null or empty value means success. For example, "" runs
                // ConfirmAndCloseCommand, while any non-empty text is displayed as the error
                // message.
                if (string.IsNullOrEmpty(Response.Value))
                    model.ConfirmAndCloseCommand.Execute(null);
                else
                {
                    model.ErrorMessage = Response.Value; 
                    model.ErrorMessageIsVisible = true;
                }
            }
        }
    }
}
