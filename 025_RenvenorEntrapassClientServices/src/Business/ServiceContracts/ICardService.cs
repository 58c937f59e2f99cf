/*
 * Contract for card operations, each taking sdKey and returning IAsyncData of an IRestResponse. It
 * covers card lookup, listing and editing, info labels, pictures and signatures, badge layouts and
 * badge requests, HID mobile access commands, and queries of the doors, tenants and transactions
 * related to a card.
 */
using System;
using System.IO;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface ICardService
    {
        IAsyncData<IRestResponse> GetCardInformationLabels(Guid sdKey);

        /// <summary>
        /// The HID mobile access calls take all options as strings, including values such as
        /// includePartNumbers, sendInvite and issueMobileId.
        /// </summary>
        IAsyncData<IRestResponse> GetHidMobileAccessGetUserInformation(Guid sdKey, string cardId, string includePartNumbers);

        IAsyncData<IRestResponse> HidMobileAccessSendInviteAndIssueMobileIdCommand(Guid sdKey, string cardId, string sendInvite, string issueMobileId, string partNumber, string containerId);

        IAsyncData<IRestResponse> HidMobileAccessDeleteHIDUserCommand(Guid sdKey, string cardId, string hidUserId);

        IAsyncData<IRestResponse> HidMobileAccessDeleteMobileIdCommand(Guid sdKey, string cardId, string cardNumber, string mobileId);

        /// <summary>
        /// Listing is bounded by numberOfCards and positioned by listIndex and listStartValue, with
        /// filter, contains and listFieldFilter narrowing it.
        /// </summary>
        IAsyncData<IRestResponse> GetListOfCards(Guid sdKey, string filter, string contains, int numberOfCards, string listIndex, string listStartValue, string extendedFields, string listFieldFilter);

        IAsyncData<IRestResponse> GetCard(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> GetCardLastTransactions(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> GetCardSignature(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> GetListOfCardFilters(Guid sdKey);

        IAsyncData<IRestResponse> GetListOfCardTypes(Guid sdKey);

        /// <summary>
        /// Add and update send a whole CardDTO, while delete needs only the card id.
        /// </summary>
        IAsyncData<IRestResponse> AddCard(Guid sdKey, CardDTO c);

        IAsyncData<IRestResponse> DeleteCard(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> UpdateCard(Guid sdKey, CardDTO c);

        IAsyncData<IRestResponse> UpdateCardInformationLabels(Guid sdKey, ArrayOfCardInfoLabelDTO cardInfoLabels);

        /// <summary>
        /// Both image setters take a stream and a file extension string along with the card id; the
        /// caller owns the stream.
        /// </summary>
        IAsyncData<IRestResponse> SetCardSignature(Guid sdKey, Stream imageStream, string cardId, string extension);

        IAsyncData<IRestResponse> SetCardPicture(Guid sdKey, Stream imageStream, string cardId, string extension);

        IAsyncData<IRestResponse> GetBadgeLayouts(Guid sdKey);

        /// <summary>
        /// The badge calls come in pairs, one form by card id and one by card number.
        /// </summary>
        IAsyncData<IRestResponse> SetBadgeActivateById(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> RequestBadgeByCardId(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> RequestBadgeByCardNumber(Guid sdKey, string cardNumber);

        IAsyncData<IRestResponse> CancelBadgeRequestByCardIdRestCommand(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> CancelBadgeRequestByCardNumberRestCommand(Guid sdKey, string cardNumber);

        IAsyncData<IRestResponse> GetCardTenants(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> GetDoorExceptions(Guid sdKey, string cardId);

        IAsyncData<IRestResponse> GetAllCardInfoLists(Guid sdKey);

        IAsyncData<IRestResponse> GetCardBadges(Guid sdKey, string cardId, string badgeLayoutId);

        /// <summary>
        /// Uses its own paging and filter arguments, separate from GetListOfCards.
        /// </summary>
        IAsyncData<IRestResponse> GetGlobalFindCards(Guid sdKey, string filter, int numberOfCards, string listFilterType, string paginationIndex, string infoFilter);

        IAsyncData<IRestResponse> NewBadgePrinted(Guid sdKey, string cardId);

        /// <summary>
        /// includeAllDoors is a bool here, unlike the string flags elsewhere in this contract.
        /// </summary>
        IAsyncData<IRestResponse> GetCardDoorAccess(Guid sdKey, string cardId, bool includeAllDoors);

        /// <summary>
        /// The three GetCardsBy calls take arrays of ids, so one request covers several types,
        /// levels or doors.
        /// </summary>
        IAsyncData<IRestResponse> GetCardsByCardTypes(Guid sdKey, string[] cardTypeIds);

        IAsyncData<IRestResponse> GetCardsByAccessLevels(Guid sdKey, string[] accessLevelIds);

        IAsyncData<IRestResponse> GetCardsByDoors(Guid sdKey, string[] doorIds);

        IAsyncData<IRestResponse> GetCardRelatedInfos(Guid sdKey, string cardId);
    }
}
