/*
 * Moves the forgotten-password window to its next state after a reset request. The busy flag is
 * cleared first. A standard error sends the window back to the Send state so the user can retry,
 * and any other response moves it to OK.
 */
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Enums;
using Renvenor.Entrapass.ViewModels.Login;

namespace Renvenor.Entrapass.ViewModels.Commands.Operators
{
    internal class HandleResetPasswordResponseCommand : BaseResponseModelCommand<Operator, ForgottenPasswordViewModel>
    {
        internal HandleResetPasswordResponseCommand(IRestResponse restResponse) : base(restResponse)
        {
        }

        public override void Apply(ForgottenPasswordViewModel model)
        {
            model.IsBusy = false;
            // OK is the default, so every response that is not a StandardErrorDTO, including an
            // exception response, ends in the OK state.
            var newState = ForgottenWindowStateEnum.OK;
            
            if (IsStandardError)
                newState = ForgottenWindowStateEnum.Send;

            model.ChangeForgottenWindowState(newState);
        }
    }
}
