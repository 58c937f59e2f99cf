using FluentValidation;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Holiday
{
    public class HolidayDetailValidator : AbstractValidator<HolidayDetailViewModel>
    {
        public HolidayDetailValidator()
        {
            // Both fields are required; an empty name or date fails with the same mandatory-field
            // message.
            this.RuleFor(w => w.Holiday.PrimaryName).NotEmpty().WithMessage(SR.MandatoryField);
            this.RuleFor(w => w.Date).NotEmpty().WithMessage(SR.MandatoryField);
        }
    }
}
