/*
 * Each method builds one command query, awaits it through the CommandHandler member with
 * ConfigureAwait(false) and converts the answer. Row data goes through RowMap, item lists and
 * single DTOs through Map, and the card record through CardModelsMap in both directions. Numbers
 * and flags reach the queries as strings, and optional ones stay null rather than turning into
 * text. Add and save write the returned id back onto the model, and picture and signature uploads
 * report success through Succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Mapping;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Card holders with their cards: the list pages, the record (read and written through
    /// CardModelsMap), pictures, signatures, badges and the lists of card fields.
    /// </summary>
    public class CardService : ServiceBase, ICardService
    {
        public CardService(ISmartService smartService) : base(smartService)
        {
        }

        public async Task<IEnumerable<CardFieldModel>> GetListAsync(CardExtraFieldType extraFields = CardExtraFieldType.Standard, CardOptions cardOptions = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Null options are replaced by a new CardOptions, so every member read below then
            // comes from its defaults.
            var options = cardOptions ?? new CardOptions();
            // Optional counts and the list index stay null when unset. The extra fields are joined
            // with commas, so an array of "A" and "B" becomes "A,B" and an empty array becomes an
            // empty string.
            var query = new GetCardsCommandQuery(options.Filter, options.Contains, options.NumberOfCards?.ToStringInvariant(), options.ListIndex?.ToStringInvariant(),
                options.ListStartValue.ToStringInvariant(), string.Join(",", extraFields.ToStringArray()), options.ListFieldFilter);
            // RowMap maps the rows straight into field models, not through Map.
            return RowMap.ToModels<CardFieldModel>(await CommandHandler.ExecuteGetAsync(query, cancellationToken).ConfigureAwait(false));
        }

        /// <summary>
        /// The null-conditional hands null to Map instead of throwing here when the handler returns
        /// nothing; the next two lists work the same way.
        /// </summary>
        public async Task<IEnumerable<CardInfoLabelModel>> GetInfoLabelListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<CardInfoLabelModel>>((await CommandHandler.ExecuteGetAsync(new GetCardInfoLabelsCommandQuery(), cancellationToken).ConfigureAwait(false))?.Items);

        public async Task<IEnumerable<AllCardInfoModel>> GetAllCardInfoListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<AllCardInfoModel>>((await CommandHandler.ExecuteGetAsync(new GetAllCardInfoListCommandQuery(), cancellationToken).ConfigureAwait(false))?.Items);

        public async Task<IEnumerable<BarcodeModel>> GetBarcodeListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<BarcodeModel>>((await CommandHandler.ExecuteGetAsync(new GetBarcodeListCommandQuery(), cancellationToken).ConfigureAwait(false))?.Items);

        public async Task<IEnumerable<CardTypesModel>> GetTypeListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => RowMap.ToModels<CardTypesModel>(await CommandHandler.ExecuteGetAsync(new GetCardTypesCommandQuery(), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Without a version the query gets null, while version 2 goes in as "2"; the answer is
        /// mapped into a generic CommandResultModel.
        /// </summary>
        public async Task<CommandResultModel> GetCardPictureAsync(int cardId, int? pictureVersion = null, CancellationToken cancellationToken = default(CancellationToken))
            => Map<CommandResultModel>(await CommandHandler.ExecuteGetAsync(new GetCardPictureCommandQuery(cardId, pictureVersion?.ToStringInvariant()), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<BadgeLayoutModel>> GetBadgeLayoutListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => RowMap.ToModels<BadgeLayoutModel>(await CommandHandler.ExecuteGetAsync(new GetBadgeLayoutsCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<CardBadgeModel> GetCardBadgeAsync(int cardId, string badging, CancellationToken cancellationToken = default(CancellationToken))
            => Map<CardBadgeModel>(await CommandHandler.ExecuteGetAsync(new GetCardBadgeCommandQuery(cardId, badging), cancellationToken).ConfigureAwait(false));

        public async Task<CommandResultModel> GetSignatureAsync(int cardId, int? pictureVersion = null, CancellationToken cancellationToken = default(CancellationToken))
            => Map<CommandResultModel>(await CommandHandler.ExecuteGetAsync(new GetCardSignatureCommandQuery(cardId, pictureVersion?.ToStringInvariant()), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<TenantFromCardHolderModel>> GetTenantFromCardHolderAsync(int cardId, CancellationToken cancellationToken = default(CancellationToken))
            => RowMap.ToModels<TenantFromCardHolderModel>(await CommandHandler.ExecuteGetAsync(new GetTenantFromCardHolderCommandQuery(cardId), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<CardFilterModel>> GetFilterListAsync(CancellationToken cancellationToken = default(CancellationToken))
            => RowMap.ToModels<CardFilterModel>(await CommandHandler.ExecuteGetAsync(new GetCardFiltersCommandQuery(), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<CardDoorAccessFieldModel>> GetDoorAccessAsync(int cardId, bool? includeAllDoors = null, CancellationToken cancellationToken = default(CancellationToken))
            => RowMap.ToModels<CardDoorAccessFieldModel>(await CommandHandler.ExecuteGetAsync(new GetDoorAccessCommandQuery(cardId, includeAllDoors.ToNullableOneZero()), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// This ExecuteUpdateAsync call yields an int, which is returned as is. The update calls in
        /// this class return an int, a bool or a result DTO, depending on the query.
        /// </summary>
        public async Task<int> NewBadgePrintedAsync(int cardId, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new NewBadgePrintedCommandQuery(cardId.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// The id the server gives the new card is set on the model.
        /// </summary>
        public async Task<bool> AddAsync(CardModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // New cards always go out with "0" as their key, and the id that comes back replaces
            // model.Id. True follows whenever the add completes.
            model.Id = await CommandHandler.ExecuteAddAsync(new AddCardCommandQuery("0", CardModelsMap.ToDto(model)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        public async Task<bool> UpdateAsync(CardModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The update's result is discarded, so true follows whenever the call returns without
            // throwing.
            await CommandHandler.ExecuteUpdateAsync(new UpdateCardCommandQuery(model.Id.ToStringInvariant(), CardModelsMap.ToDto(model)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Adds or updates (the import form); the id of the card is set on the model.
        /// </summary>
        public async Task<bool> SaveAsync(CardModel model, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The current id goes out as the key, and the id that comes back, whether new or the
            // same, replaces model.Id.
            model.Id = await CommandHandler.ExecuteSaveAsync(new AddUpdateCardCommandQuery(model.Id.ToStringInvariant(), CardModelsMap.ToDto(model)), cancellationToken).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Succeeded, below, reduces the upload's result DTO to a bool.
        /// </summary>
        public async Task<bool> SetPictureAsync(int id, Stream picture, string extension, CancellationToken cancellationToken = default(CancellationToken))
            => Succeeded(await CommandHandler.ExecuteUpdateAsync(new SetCardPictureCommandQuery(id, picture, extension), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// This is the same upload, keyed by the directory id and the LDAP guid instead of a card
        /// id.
        /// </summary>
        public async Task<bool> SetPictureAsync(Guid ldapId, int activeDirectoryId, Stream picture, string extension, CancellationToken cancellationToken = default(CancellationToken))
            => Succeeded(await CommandHandler.ExecuteUpdateAsync(new SetCardPictureCommandQuery(ldapId, activeDirectoryId, picture, extension), cancellationToken).ConfigureAwait(false));

        public async Task<bool> SetSignatureAsync(int id, Stream picture, string extension, CancellationToken cancellationToken = default(CancellationToken))
            => Succeeded(await CommandHandler.ExecuteUpdateAsync(new SetCardSignatureCommandQuery(id, picture, extension), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Deleting by card id leaves the directory id and the guid null.
        /// </summary>
        public Task<bool> DeleteAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteCardCommandQuery(id, null, null), cancellationToken);

        /// <summary>
        /// Deleting by directory entry sends card id 0, the directory id as a string and the guid
        /// in its default 36-character hyphenated form.
        /// </summary>
        public Task<bool> DeleteAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteDeleteAsync(new DeleteCardCommandQuery(0, activeDirectoryId.ToStringInvariant(), ldapId.ToString()), cancellationToken);

        /// <summary>
        /// Both flags go through ToOneZero before they join the query, and CardModelsMap builds the
        /// CardModel from the answer.
        /// </summary>
        public async Task<CardModel> GetAsync(int id, bool shortReturn = false, bool includeLastAccess = false, CancellationToken cancellationToken = default(CancellationToken))
            => CardModelsMap.ToModel(await CommandHandler.ExecuteGetAsync(new GetCardByIdCommandQuery(id, shortReturn.ToOneZero(), includeLastAccess.ToOneZero()), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// Returns the handler's bool for the activation directly.
        /// </summary>
        public async Task<bool> ActivateBadgeByCardIdAsync(int id, CancellationToken cancellationToken = default(CancellationToken))
            => await CommandHandler.ExecuteUpdateAsync(new BadgeActivateByCardIdCommandQuery(id.ToStringInvariant()), cancellationToken).ConfigureAwait(false);

        /// <summary>
        /// A missing count stays null, while categories and the physical address are passed through
        /// unchanged.
        /// </summary>
        public async Task<CardRelatedInfoModel> GetLastTransactionsAsync(int id, int? count, string categories, string physicalAddress, CancellationToken cancellationToken = default(CancellationToken))
            => Map<CardRelatedInfoModel>(await CommandHandler.ExecuteGetAsync(new GetCardRelatedInfoByIdCommandQuery(id, count?.ToStringInvariant(), categories, physicalAddress), cancellationToken).ConfigureAwait(false));

        /// <summary>
        /// The labels are copied into an array, mapped to CardInfoLabelDto items and wrapped in one
        /// CardInfoLabelsDto. A null list makes ToArray throw ArgumentNullException before any call
        /// is made. The handler's task is returned unawaited, so its result is not exposed.
        /// </summary>
        public Task UpdateInfoLabelListAsync(IEnumerable<CardInfoLabelModel> cardInfos, CancellationToken cancellationToken = default(CancellationToken))
            => CommandHandler.ExecuteUpdateAsync(new SetCardInfoLabelsCommandQuery(new CardInfoLabelsDto { Items = Map<CardInfoLabelDto[]>(cardInfos.ToArray()) }), cancellationToken);

        /// <summary>
        /// True only for a non-null result without a fault; a null answer counts as failure.
        /// </summary>
        private static bool Succeeded(ServiceCommandResultInfoDto result) => result != null && !result.HasFault;
    }
}
