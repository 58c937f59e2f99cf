using FluentValidation;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator
{
    /// <summary>
    /// The operator editor's rules: a name and a login name, and an e-mail while a welcome e-mail is to be sent.
    /// </summary>
    public class OperatorDetailValidator : AbstractValidator<OperatorDetailViewModel>
    {
        public OperatorDetailValidator()
        {
            this.RuleFor(w => w.OperatorInfo.OperatorName).NotEmpty().WithMessage(SR.MandatoryField);
            this.RuleFor(w => w.OperatorInfo.OperatorLoginName).NotEmpty().WithMessage(SR.MandatoryField);
            this.RuleFor(w => w.OperatorInfo.Email).NotEmpty().When(w => w.IsEmailMandatory).WithMessage(SR.MandatoryField);
        }
    }
}
