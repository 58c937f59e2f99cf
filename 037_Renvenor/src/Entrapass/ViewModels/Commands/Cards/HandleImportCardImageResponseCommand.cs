/*
 * Turns the server response for one imported card's image into that card's visible result. An
 * exception response or a standard error sets the error text and the Error type. Any other
 * response sets a success message built from the card's import action, with a type mapped from
 * that action. Every branch writes to the card given at construction and makes its result visible.
 */
namespace Renvenor.Entrapass.ViewModels.Commands.Cards
{
    using Renvenor.Entrapass.Business.Exceptions;
    using Renvenor.Entrapass.Framework.Rest;
    using Renvenor.Entrapass.ViewModels.Commands;
    using Renvenor.Entrapass.ViewModels.Enums;
    using Renvenor.Entrapass.ViewModels.Operation.Cards;

    internal class HandleImportCardImageResponseCommand : BaseResponseModelCommand<IRestResponse, ImportCardsWindowViewModel>
    {
        /// <summary>
        /// The card row that Apply writes to; the window model passed to Apply is not used.
        /// </summary>
        private readonly ImportCardsWindowViewModel.ImportedCard importedCard;

        internal HandleImportCardImageResponseCommand(IRestResponse restResponse, ImportCardsWindowViewModel.ImportedCard importedCard)
            : base(restResponse)
        {
            this.importedCard = importedCard;
        }

        public override void Apply(ImportCardsWindowViewModel model)
        {
            // Exception responses are checked before standard errors, so a response that is both
            // reports the exception message.
            if (IsExceptionResponse)
            {
                this.importedCard.ResultMessage = this.ExceptionResponse.Value.Message;
                this.importedCard.ResultType = ImportCardActionResultType.Error;
                this.importedCard.IsResultVisible = true;
            }
            else if (IsStandardError)
            {
                this.importedCard.ResultMessage = this.StandardError.Message;
                this.importedCard.ResultType = ImportCardActionResultType.Error;
                this.importedCard.IsResultVisible = true;
            }
            else
            {
                // The message is the import action's string form followed by " Ok". The type comes
                // from the same mapping helper that HandleImportCardResponseCommand provides.
                this.importedCard.ResultMessage = string.Format("{0} Ok", this.importedCard.CardInfo.ImportAction);
                this.importedCard.ResultType = HandleImportCardResponseCommand.GetResultTypeFromImportAction(importedCard.CardInfo.ImportAction);
                this.importedCard.IsResultVisible = true;
            }
        }
    }
}
