/*
 * Turns the server's answer to one imported card into that card's result. The constructor keeps
 * the answer and the card row. Apply reads the answer's kind from the base class and writes a
 * message and a result type onto the card. It leaves its model argument untouched.
 */
namespace Renvenor.Entrapass.ViewModels.Commands.Cards
{
    using Renvenor.Entrapass.Business.Enums;
    using Renvenor.Entrapass.Framework.Rest;
    using Renvenor.Entrapass.ViewModels.Commands;
    using Renvenor.Entrapass.ViewModels.Enums;
    using Renvenor.Entrapass.ViewModels.Operation.Cards;

    /// <summary>
    /// Shows on an imported card what the server answered to its add, update or delete: the
    /// error's message, or the action done.
    /// </summary>
    internal class HandleImportCardResponseCommand : BaseResponseModelCommand<IRestResponse, ImportCardsWindowViewModel>
    {
        private readonly ImportCardsWindowViewModel.ImportedCard importedCard;

        internal HandleImportCardResponseCommand(IRestResponse restResponse, ImportCardsWindowViewModel.ImportedCard importedCard)
            : base(restResponse)
        {
            this.importedCard = importedCard;
        }

        /// <summary>
        /// The result type of a done action; an action that is none of add, update, delete is an
        /// error.
        /// </summary>
        internal static ImportCardActionResultType GetResultTypeFromImportAction(CardImportAction importAction)
        {
            switch (importAction)
            {
                case CardImportAction.Add:
                    return ImportCardActionResultType.Add;
                case CardImportAction.Update:
                    return ImportCardActionResultType.Update;
                case CardImportAction.Delete:
                    return ImportCardActionResultType.Delete;
                default:
                    return ImportCardActionResultType.Error;
            }
        }

        public override void Apply(ImportCardsWindowViewModel model)
        {
            // The exception case is tested first, so an answer that never reached the server is
            // reported by its exception's message before any standard error.
            if (IsExceptionResponse)
            {
                importedCard.ResultMessage = ExceptionResponse.Value.Message;
                importedCard.ResultType = ImportCardActionResultType.Error;
            }
            else if (IsStandardError)
            {
                importedCard.ResultMessage = StandardError.Message;
                importedCard.ResultType = ImportCardActionResultType.Error;
            }
            else
            {
                // The action's enum name followed by " Ok"; for example, an Update answer shows
                // "Update Ok".
                importedCard.ResultMessage = string.Format("{0} Ok", importedCard.CardInfo.ImportAction);
                importedCard.ResultType = GetResultTypeFromImportAction(importedCard.CardInfo.ImportAction);
            }

            // Set after every branch, so the result shows for errors and successes alike.
            importedCard.IsResultVisible = true;
        }
    }
}
