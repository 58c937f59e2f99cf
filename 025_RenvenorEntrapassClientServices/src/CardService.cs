/*
 * Gives callers one typed entry point for card operations on the remote service. Each method wraps
 * its arguments in a dedicated REST query or command object and runs it against the configured
 * endpoint. It hands back the IAsyncData<IRestResponse> that Execute produces. Nothing is checked,
 * transformed or cached here: the sdKey and every other argument reach the request object
 * unchanged, and reading the response is left to the caller. The only shared input is the endpoint
 * address, taken from server configuration at each call, so the methods need no particular call
 * order.
 */
using System;
using System.IO;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Client.Services.Commands.Cards;
using Renvenor.Entrapass.Client.Services.Queries.Cards;
using Renvenor.Entrapass.Client.Services.Commands.Pictures;
using Indeed;
using Renvenor.Entrapass.Configuration;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Arrays;

namespace Renvenor.Entrapass.Client.Services
{
    public class CardService : ICardService
    {
        /// <summary>
        /// The getter calls ServerConfig.Get on every access instead of storing the value in a
        /// field. No address is captured when the service is constructed; each request asks the
        /// configuration again when it is built.
        /// </summary>
        private string apiEndpoint { get { return ServerConfig.Get(ServerConfigKeys.EndPointServiceAddress); } }

        #region ICardService Members

        /// <summary>
        /// Pairs with UpdateCardInformationLabels further down, which sends labels back as an
        /// ArrayOfCardInfoLabelDTO rather than per card.
        /// </summary>
        public IAsyncData<IRestResponse> GetCardInformationLabels(Guid sdKey)
        {
            var query = new GetCardInformationsRestQuery(sdKey);

            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// includePartNumbers arrives as a string rather than a bool and is forwarded in whatever
        /// text form the caller supplies; no parsing happens here.
        /// </summary>
        public IAsyncData<IRestResponse> GetHidMobileAccessGetUserInformation(Guid sdKey, string cardId, string includePartNumbers)
        {
            var query = new Queries.Cards.GetHidMobileAccessGetUserInformationRestQuery(sdKey, cardId, includePartNumbers);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// sendInvite and issueMobileId are strings too and are passed through untouched with
        /// partNumber and containerId. One command object carries all of them to a single Execute
        /// call.
        /// </summary>
        public IAsyncData<IRestResponse> HidMobileAccessSendInviteAndIssueMobileIdCommand(Guid sdKey, string cardId, string sendInvite, string issueMobileId, string partNumber, string containerId)
        {
            var query = new Commands.Cards.HidMobileAccessSendInviteAndIssueMobileIdRestCommand(sdKey, cardId, sendInvite, issueMobileId, partNumber, containerId);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// Identifies the target by hidUserId next to cardId; the mobile-id variant below takes
        /// cardNumber and mobileId instead.
        /// </summary>
        public IAsyncData<IRestResponse> HidMobileAccessDeleteHIDUserCommand(Guid sdKey, string cardId, string hidUserId)
        {
            var cmd = new Commands.Cards.HidMobileAccessDeleteHIDUserRestCommand(sdKey, cardId, hidUserId);
            return cmd.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> HidMobileAccessDeleteMobileIdCommand(Guid sdKey, string cardId, string cardNumber, string mobileId)
        {
            var cmd = new Commands.Cards.HidMobileAccessDeleteMobileIdRestCommand(sdKey, cardId, cardNumber, mobileId);
            return cmd.Execute(apiEndpoint);
        }

        /// <summary>
        /// All eight inputs go positionally to GetListOfCardsRestQuery. numberOfCards is the only
        /// int; the rest are strings passed without validation, so null or empty values reach the
        /// query as they are.
        /// </summary>
        public IAsyncData<IRestResponse> GetListOfCards(Guid sdKey, string filter, string contains, int numberOfCards,
            string listIndex, string listStartValue, string extendedFields, string listFieldFilter)
        {
            var query = new GetListOfCardsRestQuery(sdKey, filter, contains, numberOfCards, listIndex, listStartValue,
                extendedFields, listFieldFilter);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetCard(Guid sdKey, string cardId)
        {
            var query = new GetCardRestQuery(sdKey, cardId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetCardLastTransactions(Guid sdKey, string cardId)
        {
            var query = new GetCardLastTransactionsRestQuery(sdKey, cardId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetCardSignature(Guid sdKey, string cardId)
        {
            var query = new GetCardSignatureRestQuery(sdKey, cardId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetListOfCardFilters(Guid sdKey)
        {
            var query = new GetListOfCardFiltersRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetListOfCardTypes(Guid sdKey)
        {
            var query = new GetListOfCardTypesRestQuery(sdKey);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// AddCard and UpdateCard both hand the full CardDTO to their command, while DeleteCard
        /// needs only the cardId.
        /// </summary>
        public IAsyncData<IRestResponse> AddCard(Guid sdKey, CardDTO c)
        {
            var command = new AddCardRestCommand(sdKey, c);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> DeleteCard(Guid sdKey, string cardId)
        {
            var command = new DeleteCardRestCommand(sdKey, cardId);
            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> UpdateCard(Guid sdKey, CardDTO c)
        {
            var command = new UpdateCardRestCommand(sdKey, c);
            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Sends the whole label array in one command; this method does not check individual
        /// entries.
        /// </summary>
        public IAsyncData<IRestResponse> UpdateCardInformationLabels(Guid sdKey, ArrayOfCardInfoLabelDTO cardInfoLabels)
        {
            var command = new UpdateCardInformationsRestCommand(sdKey, cardInfoLabels);
            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// The Stream is handed on without being read, rewound or disposed in this method, so its
        /// lifetime stays with whoever opened it. The extension travels as a separate string.
        /// </summary>
        public IAsyncData<IRestResponse> SetCardSignature(Guid sdKey, Stream imageStream, string cardId, string extension)
        {
            var command = new AddUpdateCardSignatureRestCommand(sdKey, imageStream, cardId, extension);

            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Same argument shape as SetCardSignature, but built as a SavePictureRestCommand, a
        /// different request type.
        /// </summary>
        public IAsyncData<IRestResponse> SetCardPicture(Guid sdKey, Stream imageStream, string cardId, string extension)
        {
            var command = new SavePictureRestCommand(sdKey, imageStream, cardId, extension);

            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetBadgeLayouts(Guid sdKey)
        {
            var command = new GetBadgeLayoutsRestQuery(sdKey);

            return command.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> SetBadgeActivateById(Guid sdKey, string cardId)
        {
            var command = new BadgeActivateByCardIdRestCommand(sdKey, cardId);

            return command.Execute(apiEndpoint);
        }

        /// <summary>
        /// Badge requests come in two forms, by cardId and by cardNumber, each with its own request
        /// type; the cancel pair below mirrors this split.
        /// </summary>
        public IAsyncData<IRestResponse> RequestBadgeByCardId(Guid sdKey, string cardId)
        {
            // Named with its full namespace, so this query type is taken from Commands.Cards.
            var query = new Renvenor.Entrapass.Client.Services.Commands.Cards.RequestBadgeByCardIdRestQuery(sdKey, cardId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> RequestBadgeByCardNumber(Guid sdKey, string cardNumber)
        {
            var query = new Renvenor.Entrapass.Client.Services.Commands.Cards.RequestBadgeByCardNumberRestQuery(sdKey, cardNumber);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> CancelBadgeRequestByCardIdRestCommand(Guid sdKey, string cardId)
        {
            var query = new CancelBadgeRequestByCardIdRestCommand(sdKey, cardId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> CancelBadgeRequestByCardNumberRestCommand(Guid sdKey, string cardNumber)
        {
            var query = new CancelBadgeRequestByCardNumberRestCommand(sdKey, cardNumber);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetCardTenants(Guid sdKey, string cardId)
        {
            var query = new GetListOfCardTenantsRestQuery(sdKey, cardId);
            return query.Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetDoorExceptions(Guid sdKey, string cardId)
        {
            var query = new GetDoorExceptionsRestQuery(sdKey, cardId);
            return query.Execute(apiEndpoint);
        }

        /// <summary>
        /// From here on, each method builds and executes the request in one expression; this
        /// behaves the same as the two-step form above.
        /// </summary>
        public IAsyncData<IRestResponse> GetAllCardInfoLists(Guid sdKey)
        {
            return (new GetAllCardInfoListsRestQuery(sdKey)).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetCardBadges(Guid sdKey, string cardId, string badgeLayoutId)
        {
            return (new GetCardBadgesRestQuery(sdKey, cardId, badgeLayoutId)).Execute(apiEndpoint);
        }

        /// <summary>
        /// numberOfCards is the only int; filter, listFilterType, paginationIndex and infoFilter
        /// are forwarded as strings without checks.
        /// </summary>
        public IAsyncData<IRestResponse> GetGlobalFindCards(Guid sdKey, string filter, int numberOfCards, string listFilterType,
            string paginationIndex, string infoFilter)
        {
            return (new GetGlobalFindCardsRestQuery(sdKey, filter, numberOfCards, listFilterType, paginationIndex, infoFilter)).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> NewBadgePrinted(Guid sdKey, string cardId)
        {
            return (new NewBadgePrintedRestCommand(sdKey, cardId)).Execute(apiEndpoint);
        }

        /// <summary>
        /// includeAllDoors is forwarded as a real bool, unlike the string flags in the HID methods.
        /// </summary>
        public IAsyncData<IRestResponse> GetCardDoorAccess(Guid sdKey, string cardId, bool includeAllDoors)
        {
            return (new GetCardDoorAccessRestQuery(sdKey, cardId, includeAllDoors)).Execute(apiEndpoint);
        }

        /// <summary>
        /// The id arrays for card types, access levels and doors are passed to their queries
        /// without a null or empty check, so an empty array still reaches Execute.
        /// </summary>
        public IAsyncData<IRestResponse> GetCardsByCardTypes(Guid sdKey, string[] cardTypeIds)
        {
            return (new GetCardsByCardTypesRestQuery(sdKey, cardTypeIds)).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetCardsByAccessLevels(Guid sdKey, string[] accessLevelIds)
        {
            return (new GetCardsByAccessLevelsRestQuery(sdKey, accessLevelIds)).Execute(apiEndpoint);
        }

        public IAsyncData<IRestResponse> GetCardsByDoors(Guid sdKey, string[] doorIds)
        {
            return (new GetCardsByDoorAccessRestQuery(sdKey, doorIds)).Execute(apiEndpoint);
        }

        /// <summary>
        /// Only cardId selects the record; as elsewhere in this class, it is forwarded without a
        /// null check.
        /// </summary>
        public IAsyncData<IRestResponse> GetCardRelatedInfos(Guid sdKey, string cardId)
        {
            return (new GetCardRelatedInfosRestQuery(sdKey, cardId)).Execute(apiEndpoint);
        }

        #endregion
    }
}
