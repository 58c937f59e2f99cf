using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Services;

namespace Renvenor.Entrapass.SmartService.Client
{
  /// <summary>
  /// Blocking wrappers for the card service. Most calls pass CancellationToken.None, so once
  /// started they cannot be cancelled from here and run until the service call completes or fails.
  /// </summary>
  public static class CardServiceExtensions
  {
    /// <summary>
    /// Get Card list
    /// </summary>
    public static IEnumerable<CardFieldModel> GetList(this ICardService service, CardExtraFieldType extraFields = CardExtraFieldType.Standard, CardOptions cardOptions = null)
    {
      // Omitting the arguments asks for standard extra fields and no card options.
      return AsyncHelper.RunSync(() => service.GetListAsync(extraFields, cardOptions));
    }

    /// <summary>
    /// Get card info label list
    /// </summary>
    public static IEnumerable<CardInfoLabelModel> GetInfoLabelList(this ICardService service)
    {
      return AsyncHelper.RunSync(() => service.GetInfoLabelListAsync(CancellationToken.None));
    }

    /// <summary>
    /// Get all the card info
    /// </summary>
    public static IEnumerable<AllCardInfoModel> GetAllCardInfoList(this ICardService service)
    {
      return AsyncHelper.RunSync(() => service.GetAllCardInfoListAsync(CancellationToken.None));
    }

    /// <summary>
    /// Get card type list
    /// </summary>
    public static IEnumerable<CardTypesModel> GetCardTypeList(this ICardService service)
    {
      return AsyncHelper.RunSync(() => service.GetTypeListAsync(CancellationToken.None));
    }

    /// <summary>
    /// Get card picture
    /// </summary>
    public static CommandResultModel GetCardPicture(this ICardService service, int cardId, int? pictureVersion = null)
    {
      // A null picture version is passed through as is, leaving the service to choose which
      // version to return. The picture comes back wrapped in a command result, not as a stream.
      return AsyncHelper.RunSync(() => service.GetCardPictureAsync(cardId, pictureVersion, CancellationToken.None));
    }

    /// <summary>
    /// Get badge layout list
    /// </summary>
    public static IEnumerable<BadgeLayoutModel> GetBadgeLayoutList(this ICardService service)
    {
      return AsyncHelper.RunSync(() => service.GetBadgeLayoutListAsync(CancellationToken.None));
    }

    /// <summary>
    /// Get card picture signature
    /// </summary>
    public static CommandResultModel GetSignature(this ICardService service, int cardId, int? pictureVersion = null)
    {
      // Works the same way as GetCardPicture, including passing a null version straight through,
      // but for the signature image.
      return AsyncHelper.RunSync(() => service.GetSignatureAsync(cardId, pictureVersion, CancellationToken.None));
    }

    /// <summary>
    /// Get barcode list
    /// </summary>
    public static IEnumerable<BarcodeModel> GetBarcodeList(this ICardService service)
    {
      return AsyncHelper.RunSync(() => service.GetBarcodeListAsync(CancellationToken.None));
    }

    /// <summary>
    /// Get Card Tenant from Card Holder property
    /// </summary>
    /// <param name="cardId">The card identifier.</param>
    public static IEnumerable<TenantFromCardHolderModel> GetTenantFromCardHolder(this ICardService service, int cardId)
    {
      return AsyncHelper.RunSync(() => service.GetTenantFromCardHolderAsync(cardId, CancellationToken.None));
    }

    /// <summary>
    /// Get available card filter list
    /// </summary>
    public static IEnumerable<CardFilterModel> GetFilterList(this ICardService service)
    {
      return AsyncHelper.RunSync(() => service.GetFilterListAsync(CancellationToken.None));
    }

    /// <summary>
    /// Get Card Door Access
    /// </summary>
    public static IEnumerable<CardDoorAccessFieldModel> GetDoorAccess(this ICardService service, int cardId, bool? includeAllDoors = null)
    {
      // A null includeAllDoors is passed through unchanged, so the service decides which doors to
      // include when the caller gives no value.
      return AsyncHelper.RunSync(() => service.GetDoorAccessAsync(cardId, includeAllDoors, CancellationToken.None));
    }

    /// <summary>
    /// New Badge printed
    /// </summary>
    public static int NewBadgePrinted(this ICardService service, int cardId)
    {
      // Returns the integer the service reports for the printed badge.
      return AsyncHelper.RunSync(() => service.NewBadgePrintedAsync(cardId, CancellationToken.None));
    }

    /// <summary>
    /// Add CardHolder
    /// </summary>
    public static bool Add(this ICardService service, CardModel model)
    {
      // Add, Update and Save call async methods that take no token, unlike the query calls above.
      return AsyncHelper.RunSync(() => service.AddAsync(model));
    }

    /// <summary>
    /// Update Card Data
    /// </summary>
    public static bool Update(this ICardService service, CardModel model)
    {
      return AsyncHelper.RunSync(() => service.UpdateAsync(model));
    }

    /// <summary>
    /// Save card
    /// </summary>
    public static bool Save(this ICardService service, CardModel model)
    {
      return AsyncHelper.RunSync(() => service.SaveAsync(model));
    }

    /// <summary>
    /// Set Card Picture
    /// </summary>
    public static bool SetPicture(this ICardService service, int id, Stream picture, string extension)
    {
      // The stream and extension are passed straight to the service. This wrapper does not rewind,
      // read or dispose the stream, so its position and lifetime stay with the caller.
      return AsyncHelper.RunSync(() => service.SetPictureAsync(id, picture, extension));
    }

    /// <summary>
    /// Set Card Picture by ActiveDirectory 
    /// </summary>
    public static bool SetPicture(this ICardService service, Guid ldapId, int activeDirectoryId, Stream picture, string extension)
    {
      // This overload identifies the card by directory entry, a Guid plus a directory id, instead
      // of the card id; the stream handling is the same.
      return AsyncHelper.RunSync(() => service.SetPictureAsync(ldapId, activeDirectoryId, picture, extension));
    }

    /// <summary>
    /// Set Card Signature
    /// </summary>
    public static bool SetSignature(this ICardService service, int id, Stream picture, string extension)
    {
      // Takes the same arguments as SetPicture, but stores the image as the card's signature.
      return AsyncHelper.RunSync(() => service.SetSignatureAsync(id, picture, extension));
    }

    /// <summary>
    /// Delete Card Data
    /// </summary>
    public static bool Delete(this ICardService service, int id)
    {
      return AsyncHelper.RunSync(() => service.DeleteAsync(id));
    }

    /// <summary>
    /// Delete Card by ActiveDirectory
    /// </summary>
    public static bool Delete(this ICardService service, Guid ldapId, int activeDirectoryId)
    {
      // Deletes by directory entry, a Guid plus a directory id, instead of card id; the
      // false-on-failure result is returned unchanged.
      return AsyncHelper.RunSync(() => service.DeleteAsync(ldapId, activeDirectoryId));
    }
  }
}
