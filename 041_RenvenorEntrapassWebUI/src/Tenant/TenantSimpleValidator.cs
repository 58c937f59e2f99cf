/*
 * Checks a TenantModel with a lighter rule set: code and PIN must be non-empty and digits only,
 * and name and first phone must be non-empty. It has no length limits, group dependency or
 * uniqueness lookup, so it needs no constructor arguments or service calls.
 */
using System.Text.RegularExpressions;
using FluentValidation;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Tenant
{
  public class TenantSimpleValidator : AbstractValidator<TenantModel>
  {

    public TenantSimpleValidator()
    {
      #region === Validate Tenant Code ===

      RuleFor(x => x.TenantCode).NotEmpty();
      RuleFor(x => x.TenantCode).Matches(new Regex("^[0-9]+$"));

      #endregion

      #region === Validate Tenant Name ===

      RuleFor(x => x.TenantName).NotEmpty();

      #endregion

      #region === Validate First Phone Number ===

      RuleFor(x => x.FirstPhoneNumber).NotEmpty();

      #endregion
      #region === Validate Personal Pin ===

      RuleFor(x => x.Nip).NotEmpty().WithMessage(SR.PinEmptyErrorMessage);

      RuleFor(x => x.Nip).Matches(new Regex("^[0-9]+$"));

      #endregion
    }
  }
}
