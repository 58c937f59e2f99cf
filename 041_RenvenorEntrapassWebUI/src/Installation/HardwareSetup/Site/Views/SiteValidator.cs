/*
 * Rejects a site whose PrimaryName is empty, reporting the shared mandatory field message.
 */
using FluentValidation;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Site.Views
{
    public class SiteValidator : AbstractValidator<SiteModel>
    {
        public SiteValidator()
        {
            RuleFor(x => x.PrimaryName)
                .NotEmpty().WithMessage(_ => SR.MandatoryField);
        }
    }
}
