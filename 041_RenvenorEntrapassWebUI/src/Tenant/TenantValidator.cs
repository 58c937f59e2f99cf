/*
 * Validates a tenant against the limits of its group and against other tenants. The constructor
 * builds field rules whose maximum code and PIN lengths come from the TenantGroupModel passed in,
 * so each validator instance is tied to one group. It then registers an async check that the
 * numeric code is not held by another tenant in the same group, and a sync check on the phone
 * characters. The custom checks report a failure by returning a ValidationFailure and pass by
 * returning null.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using FluentValidation;
using FluentValidation.Results;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Tenant
{
  public class TenantValidator : ValidatorBase<TenantModel>
  {
    public TenantValidator(TenantGroupModel tenantGroup)
    {
      #region === Validate Tenant Code ===

      RuleFor(x => x.TenantCode).NotEmpty().WithMessage(SR.IDEmptyErrorMessage);
      // Length(1, n) is inclusive: with TenantCodeLength 4, "1234" passes and "12345" fails; 1 and
      // n fill the message's format slots.
      RuleFor(x => x.TenantCode).Length(1, tenantGroup.TenantCodeLength).WithMessage(string.Format(SR.IDRangeErrorMessage, 1, tenantGroup.TenantCodeLength));
      RuleFor(x => x.TenantCode).Matches(new Regex("^[0-9]+$")).WithMessage(SR.IDFormatErrorMessage);
      #endregion

      #region === Validate Tenant Name ===

      RuleFor(x => x.TenantName).NotEmpty().WithMessage(SR.NameEmptyErrorMessage);
      RuleFor(x => x.TenantName).Length(1, 20).WithMessage(string.Format(SR.NameRangeErrorMessage, 1, 20));

      #endregion

      #region === Validate First Phone Number ===

      RuleFor(x => x.FirstPhoneNumber).NotEmpty().WithMessage(SR.PhoneNumberEmptyErrorMessage);

      #endregion
      #region === Validate Personal Pin ===

      RuleFor(x => x.Nip).NotEmpty().WithMessage(SR.PinEmptyErrorMessage);
      RuleFor(x => x.Nip).Length(1, tenantGroup.TenantPinLength).WithMessage(string.Format(SR.PinRangeErrorMessage, 1, tenantGroup.TenantPinLength));
      RuleFor(x => x.Nip).Matches(new Regex("^[0-9]+$")).WithMessage(SR.PinFormatErrorMessage);
      #endregion


      CustomAsync(TenantCodeValidation);
      Custom(PhoneNumberValidation);
    }
    private async Task<ValidationFailure> TenantCodeValidation(TenantModel currentTenant)
    {
      #region === Validate Tenant Code ===
      // Codes are compared as numbers, so "0042" parses to 42 and clashes with a tenant whose
      // TenantId is 42. A code that does not parse as int, such as one past int range, skips the
      // lookup and passes.
      if (int.TryParse(currentTenant.TenantCode, out int tenantCode))
      {
        var tenantQuery = new TenantOptions{GroupId = currentTenant.TenantGroupId.GetValueOrDefault()};
        var tenants = (await ApplicationContext.Current.TenantService.GetListAsync(TenantFieldType.TenantCode, tenantQuery)).ToList();

        foreach (var item in tenants)
        {
          // The tenant being edited is skipped by Id, so saving it with its own unchanged code
          // does not report a clash.
          if (item.Id != currentTenant.Id)
          {
            if (tenantCode == item.TenantId.GetValueOrDefault())
            {
              return new ValidationFailure("TenantCode", SR.IDTakenErrorMessage);
            }
          }
        }
      }
      #endregion
      return null;
    }
    private ValidationFailure PhoneNumberValidation(TenantModel currentTenant)
    {
      //Validate phone number
      if (int.TryParse(currentTenant.TenantCode, out int tenantCode))
      {
        // The phone check runs only when TenantCode parses as int. A null phone becomes empty,
        // which never matches because the pattern needs at least one character. Allowed characters
        // are digits, #, -, whitespace, ;, comma, parentheses, + and *, so "+1 (555) 010-0000"
        // passes and "555-ABCD" fails.
        if (Regex.Matches(currentTenant.FirstPhoneNumber ?? string.Empty, "^([0-9]|#|\\-|\\s|\\;|\\,|\\(|\\)|\\+|\\*)+$").Count == 0)
        {
          return new ValidationFailure("FirstPhoneNumber", SR.PhoneNumberInvalidErrorMessage);
        }
      }
      return null;
    }
  }
}
