/*
 * Card contract: add, update, save and delete cards and attach a picture or signature, each call
 * async, cancellable and reporting success as a bool.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using Models.Cards;

    public interface ICardManager
    {
        Task<bool> AddAsync(CardModel model, CancellationToken cancellationToken);
        Task<bool> UpdateAsync(CardModel model, CancellationToken cancellationToken);
        Task<bool> SaveAsync(CardModel model, CancellationToken cancellationToken);
        Task<bool> DeleteAsync(int id, CancellationToken cancellationToken);
        /// <summary>
        /// Alternative key: a card can be addressed by a Guid together with an int instead of by
        /// its int id.
        /// </summary>
        Task<bool> DeleteAsync(Guid ldapId, int activeDirectoryId, CancellationToken cancellationToken);

        #region Picture
        Task<bool> SetPictureAsync(int id, Stream picture, string extension, CancellationToken cancellationToken);
        Task<bool> SetPictureAsync(Guid ldapId, int activeDirectoryId, Stream picture, string extension, CancellationToken cancellationToken);
        #endregion

        #region Signature
        /// <summary>
        /// Signature upload has only the int id form, with no Guid-based overload.
        /// </summary>
        Task<bool> SetSignatureAsync(int id, Stream picture, string extension, CancellationToken cancellationToken);
        #endregion
    }
}
