/*
 * Checks a tenant detail view model with one FluentValidation rule over the whole object. It adds
 * a failure for each blank tenant name, code, Nip or first phone number. Each failure is keyed as
 * "Tenant.<Property>", so it attaches to the nested field.
 */
using FluentValidation;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Tenant
{
    public class TenantDetailValidator : AbstractValidator<TenantDetailViewModel>
    {
        public TenantDetailValidator()
        {
            this.RuleFor(x => x)
                .Custom((viewModel, context) =>
                {
                    var prefix = $"{nameof(viewModel.Tenant)}.";

                    if (string.IsNullOrWhiteSpace(viewModel.Tenant.TenantName)) { context.AddFailure($"{prefix}{nameof(viewModel.Tenant.TenantName)}", SR.MandatoryField); }
                    if (string.IsNullOrWhiteSpace(viewModel.Tenant.TenantCode)) { context.AddFailure($"{prefix}{nameof(viewModel.Tenant.TenantCode)}", SR.MandatoryField); }
                    if (string.IsNullOrWhiteSpace(viewModel.Tenant.Nip)) { context.AddFailure($"{prefix}{nameof(viewModel.Tenant.Nip)}", SR.MandatoryField); }
                    if (string.IsNullOrWhiteSpace(viewModel.Tenant.FirstPhoneNumber)) { context.AddFailure($"{prefix}{nameof(viewModel.Tenant.FirstPhoneNumber)}", SR.PhoneNumberValue); }
                });
        }

        /// <summary>
        /// Treats null as shorter than any length: null?.Length &gt;= length is false, so the
        /// method returns true. For example, ("abc", 3) gives false and ("ab", 3) gives true.
        /// </summary>
        internal static bool IsShorterThan(string s, int length)
        {
            if (s?.Length >= length)
            {
                return false;
            }

            return true;
        }
    }
}
