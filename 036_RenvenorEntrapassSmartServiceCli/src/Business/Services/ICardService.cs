/*
 * Declares asynchronous card operations: listing cards and lookup tables, reading pictures,
 * signatures, badges, door access and recent transactions, and adding, updating, saving, deleting
 * and activating cards. Cards are addressed by int id, and picture upload and delete can also take
 * a Guid ldapId with an activeDirectoryId. Each method returns a Task and takes an optional
 * CancellationToken.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface ICardService
    {
        /// <summary>
        /// With no arguments, the Standard extra fields are requested and cardOptions is null.
        /// </summary>
        Task<IEnumerable<CardFieldModel>> GetListAsync(CardExtraFieldType extraFields = CardExtraFieldType.Standard, CardOptions cardOptions = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<CardInfoLabelModel>> GetInfoLabelListAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<AllCardInfoModel>> GetAllCardInfoListAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<BarcodeModel>> GetBarcodeListAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<CardTypesModel>> GetTypeListAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// pictureVersion defaults to null, and the picture comes back as a CommandResultModel
        /// rather than a stream. GetSignatureAsync has the same shape.
        /// </summary>
        Task<CommandResultModel> GetCardPictureAsync(int cardId, int? pictureVersion = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<BadgeLayoutModel>> GetBadgeLayoutListAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<CardBadgeModel> GetCardBadgeAsync(int cardId, string badging, CancellationToken cancellationToken = default(CancellationToken));
        Task<CommandResultModel> GetSignatureAsync(int cardId, int? pictureVersion = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<TenantFromCardHolderModel>> GetTenantFromCardHolderAsync(int cardId, CancellationToken cancellationToken = default(CancellationToken));
        Task<IEnumerable<CardFilterModel>> GetFilterListAsync(CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// includeAllDoors is a nullable bool, so a caller can pass true or false or leave it null.
        /// </summary>
        Task<IEnumerable<CardDoorAccessFieldModel>> GetDoorAccessAsync(int cardId, bool? includeAllDoors = null, CancellationToken cancellationToken = default(CancellationToken));
        Task<int> NewBadgePrintedAsync(int cardId, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> AddAsync(CardModel model, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> UpdateAsync(CardModel model, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// SaveAsync takes the same CardModel as AddAsync and UpdateAsync and also returns a bool.
        /// </summary>
        Task<bool> SaveAsync(CardModel model, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// The picture arrives as a Stream, with its extension passed separately as a string.
        /// </summary>
        Task<bool> SetPictureAsync(int id, Stream picture, string extension, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// This overload picks the card by Guid ldapId and activeDirectoryId instead of an int id.
        /// DeleteAsync has the same pair of overloads.
        /// </summary>
        Task<bool> SetPictureAsync(Guid ldapId, int activeDirectoryId, Stream picture, string extension, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> SetSignatureAsync(int id, Stream picture, string extension, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> DeleteAsync(int id, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> DeleteAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// shortReturn and includeLastAccess are adjacent bools that both default to false, so
        /// passing them by name keeps them from being swapped.
        /// </summary>
        Task<CardModel> GetAsync(int id, bool shortReturn = false, bool includeLastAccess = false, CancellationToken cancellationToken = default(CancellationToken));
        Task<bool> ActivateBadgeByCardIdAsync(int id, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// count is nullable, while categories and physicalAddress are plain strings with no
        /// default, so a caller must pass all three.
        /// </summary>
        Task<CardRelatedInfoModel> GetLastTransactionsAsync(int id, int? count, string categories, string physicalAddress, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Unlike the other methods, this returns a plain Task with no result value.
        /// </summary>
        Task UpdateInfoLabelListAsync(IEnumerable<CardInfoLabelModel> cardInfos, CancellationToken cancellationToken = default(CancellationToken));
    }
}
