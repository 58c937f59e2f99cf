/*
 * Loads a card's related information for the last-transactions window, starting from either a
 * CardModel or a CardFieldModel. RefreshContentAsync picks the model to use, fetches the data
 * through the cardholder service with no count and empty category and address filters, and wraps
 * the result in a BadgeRequestViewModel. It then sets Name from the model's UserName and Image
 * from the base64 card thumbnail. Each property is stored through GetProperty/SetProperty, which
 * lets the bound view follow changes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;

using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
  public class LastTransactionsViewModel : ViewModelBase
  {
    #region Constructors
    public LastTransactionsViewModel(CardFieldModel model)
    {
      this.cardFieldModel = model;
    }

    public LastTransactionsViewModel(CardModel model)
    {
      this.cardModel = model;
    }
    #endregion

    #region Properties
    public CardRelatedInfoModel LastTransactions
    {
      get { return this.GetProperty<CardRelatedInfoModel>(nameof(this.LastTransactions)); }
      set { this.SetProperty(value, nameof(this.LastTransactions)); }
    }

    public BadgeRequestViewModel BadgeRequestViewModel
    {
      get { return this.GetProperty<BadgeRequestViewModel>(nameof(this.BadgeRequestViewModel)); }
      set { this.SetProperty(value, nameof(this.BadgeRequestViewModel)); }
    }

    public string Name
    {
      get { return this.GetProperty<string>(nameof(this.Name)); }
      set { this.SetProperty(value, nameof(this.Name)); }
    }

    public NImageFill Image
    {
      get { return this.GetProperty<NImageFill>(nameof(this.Image)); }
      set { this.SetProperty(value, nameof(this.Image)); }
    }
    #endregion

    /// <summary>
    /// For ids of 0 or less the service is not called, and LastTransactions and
    /// BadgeRequestViewModel keep their previous values.
    /// </summary>
    private async Task GetLastTransactionsAsync(int id, int? count, string categories, string physicalAddress, CancellationToken cancellationToken)
    {
      if (id > 0)
      {
        this.LastTransactions = await this.ApplicationContext.CardholderService.GetCardRelatedInfoAsync(id, count, categories, physicalAddress, cancellationToken);
        BadgeRequestViewModel = new BadgeRequestViewModel(LastTransactions);
      }
    }

    #region Publics
    /// <summary>
    /// cardModel is tried first; a null model or one with an Id that is not positive is skipped. If
    /// neither model qualifies, nothing is loaded and no property changes.
    /// </summary>
    public async Task RefreshContentAsync(CancellationToken cancellationToken)
    {
      if (this.cardModel != null && this.cardModel.Id > 0)
      {
        await this.RefreshContentAsync(this.cardModel, cancellationToken);
      }
      else if (this.cardFieldModel != null && this.cardFieldModel.Id > 0)
      {
        await this.RefreshContentAsync(this.cardFieldModel, cancellationToken);
      }

    }
    #endregion

    #region Private Methods

    private async Task RefreshContentAsync(CardFieldModel model, CancellationToken cancellationToken)
    {
      // The outer check has already ensured Id is positive, so GetValueOrDefault yields that value
      // here.
      await this.GetLastTransactionsAsync(model.Id.GetValueOrDefault(), null, string.Empty, string.Empty, cancellationToken);
      this.RefreshName(model.UserName);
      this.RefreshPhoto();
    }

    private async Task RefreshContentAsync(CardModel model, CancellationToken cancellationToken)
    {
      await this.GetLastTransactionsAsync(model.Id, null, string.Empty, string.Empty, cancellationToken);
      this.RefreshName(model.UserName);
      this.RefreshPhoto();
    }
    
    /// <summary>
    /// A thumbnail is decoded from base64 into an image fill; a null thumbnail sets Image to null,
    /// so the view shows its placeholder.
    /// </summary>
    void RefreshPhoto()
    {
      if (this.LastTransactions.CardThumbnail != null)
      {
        this.Image = new NImageFill(NImage.FromBytes(Convert.FromBase64String(this.LastTransactions.CardThumbnail)));
        return;
      }

      this.Image = null;
    }

    void RefreshName(string userName)
    {
      this.Name = userName;
    }
    #endregion

    #region Fields
    /// <summary>
    /// Only one of these is set, depending on which constructor ran.
    /// </summary>
    CardFieldModel cardFieldModel;
    CardModel cardModel;
    #endregion
  }
}
