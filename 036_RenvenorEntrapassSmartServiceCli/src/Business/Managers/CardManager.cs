/*
 * Exposes card create, update, save, delete, picture and signature operations for one smart
 * service connection. Each method wraps a cardService call in a handler of the matching kind from
 * a shared CommandHandler. It then returns that handler's ExecuteAsync task for the caller's
 * token. The lambda receives its own token ct from the handler and always passes the same
 * smartService, so every call targets the connection given at construction.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    public class CardManager : ICardManager
    {
        private readonly ISmartService smartService;
        private readonly ICardService cardService;
        /// <summary>
        /// Created once per manager and bound to the same smartService as the service calls.
        /// </summary>
        private readonly CommandHandler commandHandler;

        /// <summary>
        /// Uses the shared CardService.Current instance.
        /// </summary>
        public CardManager(ISmartService smartService)
            : this(smartService, CardService.Current)
        {
        }

        public CardManager(ISmartService smartService, ICardService cardService)
        {
            this.smartService = smartService;
            this.cardService = cardService;
            commandHandler = new CommandHandler(this.smartService);
        }

        /// <summary>
        /// Nothing runs until ExecuteAsync; the lambda only captures the model, so later changes to
        /// it before the handler invokes the lambda are seen by the service.
        /// </summary>
        public Task<bool> AddAsync(CardModel model, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultAddCommandHandler(
                    ct => cardService.AddAsync(smartService, model, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<bool> UpdateAsync(CardModel model, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultUpdateCommandHandler(
                    ct => cardService.UpdateAsync(smartService, model, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<bool> SaveAsync(CardModel model, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultSaveCommandHandler(
                    ct => cardService.SaveAsync(smartService, model, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        public Task<bool> DeleteAsync(int id, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultDeleteCommandHandler(
                    ct => cardService.DeleteAsync(smartService, id, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Identifies the card by the pair of a directory Guid and an activeDirectoryId instead of
        /// the numeric id.
        /// </summary>
        public Task<bool> DeleteAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultDeleteCommandHandler(
                    ct => cardService.DeleteAsync(smartService, ldapId, activeDirectoryId, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Runs under an update handler. The stream and extension are only captured here and reach
        /// the service when the handler invokes the lambda, so the stream must stay usable until
        /// the returned task finishes.
        /// </summary>
        public Task<bool> SetPictureAsync(int id, Stream picture, string extension, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultUpdateCommandHandler(
                ct => cardService.SetPictureAsync(smartService, id, picture, extension, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Same as the id-based overload but addresses the card by directory Guid and
        /// activeDirectoryId.
        /// </summary>
        public Task<bool> SetPictureAsync(Guid ldapId, int activeDirectoryId, Stream picture, string extension, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultUpdateCommandHandler(
                ct => cardService.SetPictureAsync(smartService, ldapId, activeDirectoryId, picture, extension, ct));

            return handler.ExecuteAsync(cancellationToken);
        }

        /// <summary>
        /// Uses the update handler as well; the parameter named picture carries the signature image
        /// and is passed through unchanged.
        /// </summary>
        public Task<bool> SetSignatureAsync (int id, Stream picture, string extension, CancellationToken cancellationToken)
        {
            var handler = commandHandler.GetDefaultUpdateCommandHandler(
                ct => cardService.SetSignatureAsync(smartService, id, picture, extension, ct));

            return handler.ExecuteAsync(cancellationToken);
        }
    }
}
