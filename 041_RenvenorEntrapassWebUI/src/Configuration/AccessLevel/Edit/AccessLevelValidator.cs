/*
 * Validates the access level edit view model by requiring a non-empty primary name, and reports
 * the shared mandatory field message.
 */
using FluentValidation;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.AccessLevel.Edit
{
    public class AccessLevelValidator : AbstractValidator<AccessLevelEditViewModel>
    {
        public AccessLevelValidator()
        {
            this.RuleFor(model => model.AccessLevel.PrimaryName).NotEmpty()
                .WithMessage(SR.MandatoryField);
        }
    }
}
