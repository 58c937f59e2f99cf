/*
 * Validates the tenant list view model and rejects an empty primary name with the mandatory-field
 * message.
 */
using FluentValidation;
using Renvenor.Entrapass.Web.UI.Operation.Tenant;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Tenant
{
    public class TenantListValidator : AbstractValidator<TenantListDetailViewModel>
    {
        public TenantListValidator()
        {
            RuleFor(model => model.PrimaryName).NotEmpty().WithMessage(SR.MandatoryField);
        }
    }
}
