/*
 * Synchronizes card records for one LDAP configuration. It queries Active Directory for users,
 * saves added or updated cards with their photos to the card repository, then deletes cards
 * reported as removed. StartSynching sets up the repository and query client in fields that every
 * other method reads, so it must run first on each call. Each card operation is counted through
 * the sync history service. Each stage reports Succeed, Warning or Error, which StartSynching logs
 * and returns, and exceptions at every level are turned into Error.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NLog;
using Renvenor.Entrapass.Ldap.ActiveDirectoryService.LdapQueries;
using Renvenor.Entrapass.Ldap.Business.Models;
using Renvenor.Entrapass.Ldap.SmartService.Infrastructure.Repositories;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;

namespace Renvenor.Entrapass.Ldap.Business.Services
{
    public class SyncCardService : ISyncCardService
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private readonly ISmartServiceContext context;
        /// <summary>
        /// Replaced on every StartSynching call; it holds the query results that the later steps
        /// read: updated cards, deleted cards, user principals and the field mapping.
        /// </summary>
        private IAdQueryClient adQueryClient;
        private CardRepository cardRepository;
        private readonly ILdapSyncHistoryService syncHistoryService;

        public SyncCardService(
            ISmartServiceContext smartServiceContext,
            ILdapSyncHistoryService syncHistoryService)
        {
            this.context = smartServiceContext;
            this.syncHistoryService = syncHistoryService;
        }

        public async Task<SyncResultType> StartSynching(LdapConfigurationModel ldapconfig)
        {
            this.cardRepository = new CardRepository(this.context);

            try
            {
                this.adQueryClient = new AdQueryClient(ldapconfig.GetSimpleMapping(), this.context.SmartService.LoginOptions.System);

                // A false result from the user query is treated as a connection problem and
                // reported as Warning rather than Error, and no cards are touched.
                if (this.adQueryClient.GetAllUsersByStatus(ldapconfig))
                {
                    var processTransferCardResult = await this.ProcessTransfer(ldapconfig);
                    switch (processTransferCardResult)
                    {
                        case SyncResultType.Error:
                            {
                                Log.Warn(Renvenor.Entrapass.Ldap.Resources.Lsr.CardsTransferredError);
                                break;
                            }
                        case SyncResultType.Warning:
                            {
                                Log.Warn(Renvenor.Entrapass.Ldap.Resources.Lsr.CardsTransferredWarning);
                                break;
                            }
                        case SyncResultType.Succeed:
                            {
                                Log.Info(Renvenor.Entrapass.Ldap.Resources.Lsr.CardsTransferredSuccessfully);
                                break;
                            }
                        default:
                            // Any other enum value throws here, inside the try, so the catch below
                            // turns it into an Error result.
                            throw new ArgumentOutOfRangeException(processTransferCardResult.ToString());
                    }

                    return processTransferCardResult;
                }

                Log.Warn(Renvenor.Entrapass.Ldap.Resources.Lsr.CouldNotConnectToActiveDirectory, ldapconfig.Description1, ldapconfig.ActiveDirectoryId);
                return SyncResultType.Warning;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return SyncResultType.Error;
            }
        }

        /// <summary>
        /// Runs add/update before delete and returns both outcomes combined through GetResult; a
        /// failing add/update stage does not stop the delete stage.
        /// </summary>
        private async Task<SyncResultType> ProcessTransfer(LdapConfigurationModel ldapconfig)
        {
            try
            {
                // Add/Update new tycouser entries into incremental model
                var processAddUpdateCardsResult = await this.ProcessAddUpdateCards(ldapconfig);

                switch (processAddUpdateCardsResult)
                {
                    case SyncResultType.Error:
                        {
                            Log.Error(Renvenor.Entrapass.Ldap.Resources.Lsr.CardsSavedError);
                            break;
                        }
                    case SyncResultType.Warning:
                        {
                            Log.Warn(Renvenor.Entrapass.Ldap.Resources.Lsr.CardsSavedWarning);
                            break;
                        }
                    case SyncResultType.Succeed:
                        {
                            Log.Info(Renvenor.Entrapass.Ldap.Resources.Lsr.CardsSavedSuccess);
                            break;
                        }
                    default:
                        // An unexpected value throws here, and the catch below reports the whole
                        // transfer as Error without running the deletions.
                        throw new ArgumentOutOfRangeException(processAddUpdateCardsResult.ToString());
                }

                // Delete successfully cards from smartlink process in last step.
                var processDeleteCardsResult = await this.ProcessDeletedCards(ldapconfig);
                switch (processDeleteCardsResult)
                {
                    case SyncResultType.Succeed:
                        {
                            Log.Info(Renvenor.Entrapass.Ldap.Resources.Lsr.CardsDeletedSuccess);
                            break;
                        }
                    case SyncResultType.Warning:
                        {
                            Log.Warn(Renvenor.Entrapass.Ldap.Resources.Lsr.CardsDeletedWarning);
                            break;
                        }
                    case SyncResultType.Error:
                        {
                            Log.Error(Renvenor.Entrapass.Ldap.Resources.Lsr.CardsDeletedError);
                            break;
                        }
                    default:
                        throw new ArgumentOutOfRangeException(processDeleteCardsResult.ToString());
                }

                return new[] { processAddUpdateCardsResult, processDeleteCardsResult }.GetResult();
            }
            catch (Exception ex)
            {
                Log.Error(ex, Renvenor.Entrapass.Ldap.Resources.Lsr.SyncError);
                return SyncResultType.Error;
            }
        }

        private async Task<SyncResultType> ProcessDeletedCards(LdapConfigurationModel ldapconfig)
        {
            // Starts as Succeed and can only become Error, so this stage never reports Warning. A
            // null DeletedCards list counts as success with nothing to do.
            SyncResultType result = SyncResultType.Succeed;
            var cards = this.adQueryClient.DeletedCards;
            if (cards != null)
            {
                Log.Info(Renvenor.Entrapass.Ldap.Resources.Lsr.ProcessDeletedCards);
                foreach (var card in cards)
                {
                    var deleteResult = await this.cardRepository.DeleteCard(card);
                    // Every attempt is counted, and a success is also counted as succeeded. A
                    // failed delete marks the stage as Error, but the loop goes on with the
                    // remaining cards.
                    this.syncHistoryService.IncrementTransactions(ldapconfig.ActiveDirectoryId);
                    if (!deleteResult)
                    {
                        Log.Error(Renvenor.Entrapass.Ldap.Resources.Lsr.CouldNotDeleteCard, card.LdapId);
                        result = SyncResultType.Error;
                    }
                    else
                    {
                        this.syncHistoryService.IncrementSucceededTransactions(ldapconfig.ActiveDirectoryId);
                    }
                }
            }

            return result;
        }

        private byte[] GetPicture(Guid ldapUniqueId, IEnumerable<ActiveDirectoryService.Extensions.RenvenorUserPrincipal> flatListOfUsers)
        {
            // Photos are looked up only when the field mapping includes a jpegphoto or
            // thumbnailphoto attribute, compared case-insensitively; otherwise no user is scanned
            // and the result is null.
            var mapping = this.adQueryClient.CardFieldSimpleMappingModel;
            var pictureExists = false;
            string displayName = null;

            try
            {
                foreach (var map in mapping)
                {
                    if ("jpegphoto".Equals(map.LdapAttributeName, StringComparison.OrdinalIgnoreCase) ||
                        "thumbnailphoto".Equals(map.LdapAttributeName, StringComparison.OrdinalIgnoreCase))
                    {
                        pictureExists = true;
                        break;
                    }
                }

                if (pictureExists)
                {
                    // extracting the picture byte array.
                    foreach (var publicPrincipal in flatListOfUsers)
                    {
                        // The display name is captured before the id check so that, if an
                        // exception is thrown, the warning names the user being examined at that
                        // moment.
                        displayName = publicPrincipal.DisplayName;

                        if (publicPrincipal.ObjectGuid != ldapUniqueId) continue;

                        // The first user whose object GUID matches wins. Its JPEG photo is
                        // preferred and the thumbnail is the fallback, and a user with neither
                        // yields null.
                        return publicPrincipal.JpegPhoto ?? publicPrincipal.ThumbnailPhoto;
                    }
                }

                return null;
            }
            catch (Exception)
            {
                Log.Warn(Renvenor.Entrapass.Ldap.Resources.Lsr.PictureNotExists, displayName);
                // A failure here only costs the picture: the caller still adds the card with a
                // null photo.
                return null;
            }
        }

        private async Task<SyncResultType> ProcessAddUpdateCards(LdapConfigurationModel ldapconfig)
        {
            // Save all cards.
            var result = SyncResultType.Succeed;
            try
            {
                // If UpdatedCards is null, the foreach below throws and this stage returns Error.
                var cardModels = this.adQueryClient.UpdatedCards;

                // The configuration is set once, before any AddCard call in the loop.
                this.cardRepository.Configuration = ldapconfig;
                Log.Info(Renvenor.Entrapass.Ldap.Resources.Lsr.BeginAddUpdateCards);
                foreach (var card in cardModels)
                {
                    // Every card is marked Normal before it is saved, whatever state the query
                    // produced.
                    card.State = StateType.Normal;

                    byte[] picture = null;

                    // An empty unique id skips the photo lookup. A value that the Guid constructor
                    // rejects throws, which ends the loop at the catch below with Error for the
                    // whole stage and leaves later cards unsaved.
                    if (card.LdapUniqueId.Length > 0)
                    {
                        picture = this.GetPicture(new Guid(card.LdapUniqueId), this.adQueryClient.AllUserPrincipals);
                    }

                    var addResult = await this.cardRepository.AddCard(card, picture);
                    this.syncHistoryService.IncrementTransactions(ldapconfig.ActiveDirectoryId);
                    // As with deletions, a failed add marks the stage as Error, but the remaining
                    // cards are still processed.
                    if (!addResult)
                    {
                        Log.Error(Renvenor.Entrapass.Ldap.Resources.Lsr.CardUpdateError, card.UserName);
                        result = SyncResultType.Error;
                    }
                    else
                    {
                        this.syncHistoryService.IncrementSucceededTransactions(ldapconfig.ActiveDirectoryId);
                    }
                }

                return result;
            }
            catch (Exception)
            {
                return SyncResultType.Error;
            }
        }
    }
}
