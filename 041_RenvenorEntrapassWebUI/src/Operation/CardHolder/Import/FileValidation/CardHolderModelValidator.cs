/*
 * Checks imported CSV card-holder rows with FluentValidation.
 */
using FluentValidation;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder.CsvModel;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Import.FileValidation
{
    public class CardHolderModelValidator : AbstractValidator<CsvCardModel>
    {
        public CardHolderModelValidator()
        {
            RuleFor(x => x.TransactionCode)
                .Must(s => s == "+" || s == "-")
                .WithMessage("TransactionCode Error");
        }
    }
}
