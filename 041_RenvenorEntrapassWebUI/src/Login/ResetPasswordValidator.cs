/*
 * Validates the reset password form on SystemViewModel: EmailText must be non-empty and a valid
 * email address, and each rule reports its own resource message when it fails.
 */
using System.Linq.Expressions;
using FluentValidation;
using FluentValidation.Validators;
using Renvenor.Entrapass.Web.UI.Resources;
using SR = Renvenor.Entrapass.Web.UI.Resources.SR;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public class ResetPasswordValidator : AbstractValidator<SystemViewModel>
    {
        public ResetPasswordValidator()
        {
            this.RuleFor(x => x.EmailText)
                .NotEmpty()
                .WithMessage(SR.PleaseVerifyTheFieldsBelow)
                .EmailAddress()
                .WithMessage(SR.InvalidEmailErrorMessage);
        }
    }
}
