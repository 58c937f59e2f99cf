/*
 * Each method awaits a single call on the SmartService context's Card section with the caller's
 * token and returns the result unchanged. Paging, filtering, ids and error handling therefore all
 * come from the client. Reads cover lists, one card, info labels, types, filters, barcodes, the
 * picture and door access. Writes cover add, update, delete and picture upload.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Service to access card holders
    /// </summary>
    public class CardHolderService
    {
        /// <summary>
        /// The shared client context; only its Card section is used.
        /// </summary>
        private readonly ISmartServiceContext context;

        public CardHolderService(ISmartServiceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// The options page the list (number of cards, first id) and filter it.
        /// </summary>
        public async Task<IEnumerable<CardFieldModel>> GetListAsync(CardExtraFieldType extraFields, CardOptions cardOptions, CancellationToken cancellationToken)
        {
            return await context.Card.GetListAsync(extraFields, cardOptions, cancellationToken);
        }

        public async Task<CardModel> GetAsync(int cardId, CancellationToken cancellationToken)
        {
            // The token is passed by name, so any optional client parameters in between keep their
            // defaults; the picture and door access reads do the same.
            return await context.Card.GetAsync(cardId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// The server gives the new card holder's id to the model.
        /// </summary>
        public async Task<bool> AddAsync(CardModel model, CancellationToken cancellationToken)
        {
            return await context.Card.AddAsync(model, cancellationToken);
        }

        /// <summary>
        /// Returns the client's boolean as it is, as AddAsync and DeleteCardAsync also do.
        /// </summary>
        public async Task<bool> UpdateAsync(CardModel model, CancellationToken cancellationToken)
        {
            return await context.Card.UpdateAsync(model, cancellationToken);
        }

        /// <summary>
        /// Named DeleteCardAsync here, but it forwards to the client's DeleteAsync.
        /// </summary>
        public async Task<bool> DeleteCardAsync(int cardId, CancellationToken cancellationToken)
        {
            return await context.Card.DeleteAsync(cardId, cancellationToken);
        }

        public async Task<IEnumerable<CardInfoLabelModel>> GetInfoLabelsAsync(CancellationToken cancellationToken)
        {
            // Forwards to the client's GetInfoLabelListAsync; only the method names differ.
            return await context.Card.GetInfoLabelListAsync(cancellationToken);
        }

        public async Task<IEnumerable<CardTypesModel>> GetTypeListAsync(CancellationToken cancellationToken)
        {
            return await context.Card.GetTypeListAsync(cancellationToken);
        }

        public async Task<IEnumerable<CardFilterModel>> GetFilterListAsync(CancellationToken cancellationToken)
        {
            return await context.Card.GetFilterListAsync(cancellationToken);
        }

        public async Task<IEnumerable<BarcodeModel>> GetBarcodeListAsync(CancellationToken cancellationToken)
        {
            return await context.Card.GetBarcodeListAsync(cancellationToken);
        }

        /// <summary>
        /// Returns the client's CommandResultModel as it is; how the picture is carried inside it
        /// is left to the caller.
        /// </summary>
        public async Task<CommandResultModel> GetPictureAsync(int cardId, CancellationToken cancellationToken)
        {
            return await context.Card.GetCardPictureAsync(cardId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// This method neither reads nor disposes the stream; it only passes the stream and the
        /// extension to the client.
        /// </summary>
        public async Task<bool> SetPictureAsync(int cardId, Stream picture, string extension, CancellationToken cancellationToken)
        {
            return await context.Card.SetPictureAsync(cardId, picture, extension, cancellationToken);
        }

        public async Task<IEnumerable<CardDoorAccessFieldModel>> GetDoorAccessAsync(int cardId, CancellationToken cancellationToken)
        {
            return await context.Card.GetDoorAccessAsync(cardId, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// The card holder's last transactions and badge requests.
        /// </summary>
        public async Task<CardRelatedInfoModel> GetCardRelatedInfoAsync(int cardId, int? count, string categories, string physicalAddress, CancellationToken cancellationToken)
        {
            // Forwards to GetLastTransactionsAsync; count may be null, and categories and
            // physicalAddress go through as the given strings.
            return await context.Card.GetLastTransactionsAsync(cardId, count, categories, physicalAddress, cancellationToken);
        }
    }
}
