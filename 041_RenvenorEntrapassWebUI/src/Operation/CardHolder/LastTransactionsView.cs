/*
 * Shows a modal window with a card holder's name and photo, an optional badge-request summary and
 * a scrollable list of recent card transactions. The static Show overloads pass a factory for the
 * view to a NativeWindowViewModel and open it as a 410 by 615 modal window. The private
 * constructor builds the widget tree, and the public constructors then create the view model and
 * bind its Name and Image one way onto the header. Once the view is created it loads data through
 * the view model using the view's cancellation token and rebuilds the list from the result.
 */
using System;
using Nevron.Nov.UI;
using Nevron.Nov.Layout;
using Nevron.Nov.Graphics;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.NativeWindow;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
  public class LastTransactionsView : ViewBase
  {
    #region Fields
    LastTransactionsViewModel viewModel;

    NStackPanel mainPanel;
    NStackPanel scrollContentStackPanel;
    NSingleVisiblePanel picture;
    NSingleVisiblePanel picturePlaceholder;
    NStackPanel headerPanel;
    NLabel nameLabel;
    CTextBox contentTextBox;
    NScrollContent scrollContent;
    #endregion

    #region  Constructor
    /// <summary>
    /// Both public constructors chain here, so nameLabel and picture already exist when SetBindings
    /// wires them to the view model.
    /// </summary>
    LastTransactionsView() : base("Last Transaction")
    {
      this.Title = SR.LastTransactions;

      InitializeComponents();
    }

    public LastTransactionsView(CardFieldModel model) : this()
    {
      this.viewModel = new LastTransactionsViewModel(model);
      this.SetBindings();
    }

    public LastTransactionsView(CardModel model) : this()
    {
      this.viewModel = new LastTransactionsViewModel(model);
      this.SetBindings();
    }
    #endregion

    #region Public Method
    /// <summary>
    /// Data is loaded first and the list is rebuilt only afterwards, because RefreshContent reads
    /// LastTransactions and Image. If the token is cancelled, the exception is swallowed and the
    /// window keeps its initial state: the placeholder is shown and the list is empty.
    /// </summary>
    public override async void Created()
    {
      base.Created();

      try
      {
        await this.viewModel.RefreshContentAsync(this.CancellationToken);
        this.RefreshContent();
      }
      catch (OperationCanceledException)
      {
        // ignored
      }
    }

    void SetBindings()
    {
      this.Binding<LastTransactionsViewModel, string>(this.viewModel, m => m.Name).On(this.nameLabel, t => t.Text).OneWay(true);
      // The loaded photo replaces the picture panel's background fill, so the circular panel shows
      // the card thumbnail.
      this.Binding<LastTransactionsViewModel, NImageFill>(this.viewModel, m => m.Image).On(this.picture, t => t.BackgroundFill).OneWay(true);
    }

    protected override NWidget GetContentWidget()
    {
      return this.mainPanel;
    }

    public static void Show(CardFieldModel cardFieldModel)
    {
      Show(new NativeWindowViewModel(() => new LastTransactionsView(cardFieldModel)));
    }

    public static void Show(CardModel cardModel)
    {
      Show(new NativeWindowViewModel(() => new LastTransactionsView(cardModel)));
    }

    /// <summary>
    /// Every window opened through the public overloads is modal with this fixed size.
    /// </summary>
    static void Show(NativeWindowViewModel model)
    {
      model.Modal = true;
      model.Width = 410;
      model.Height = 615;

      ApplicationContext.Current.WindowManager.Show(model);
    }
    #endregion

    #region Private Method
    /// <summary>
    /// Shows exactly one of picture and placeholder, depending on whether a photo was loaded. The
    /// list is cleared first so repeated calls do not duplicate rows.
    /// </summary>
    void RefreshContent()
    {
      if (this.viewModel.Image != null)
      {
        this.picture.Visibility = ENVisibility.Visible;
        this.picturePlaceholder.Visibility = ENVisibility.Collapsed;
      }
      else
      {
        this.picture.Visibility = ENVisibility.Collapsed;
        this.picturePlaceholder.Visibility = ENVisibility.Visible;
      }

      if (this.scrollContentStackPanel.GetChildren().Count > 0)
      {
        this.scrollContentStackPanel.RemoveAllChildren();
      }

      // LastTransactions stays null when the card Id was not positive, and the list then stays
      // empty.
      if (this.viewModel.LastTransactions != null)
      {
        // The badge-request block appears only when a status text exists: status, requester and
        // date labels, followed by a separator label with 10 above and 10 below.
        if (!string.IsNullOrEmpty(viewModel.BadgeRequestViewModel.BadgeRequestStatus))
        {
          this.scrollContentStackPanel.AddChild(new NLabel($"{SR.BadgeRequestColon} {viewModel.BadgeRequestViewModel.BadgeRequestStatus}"));
          this.scrollContentStackPanel.AddChild(new NLabel($"{SR.RequestedByColon} {viewModel.BadgeRequestViewModel.BadgeRequestedBy}"));
          this.scrollContentStackPanel.AddChild(new NLabel($"{SR.RequestedDateTimeColon} {viewModel.BadgeRequestViewModel.BadgeRequestDate}"));
          this.scrollContentStackPanel.AddChild(new NLabel(String.Empty) { UserClass = "Separator", Margins = new NMargins(0, 10, 0, 10) });
        }
        // Each transaction adds three labels (date, event card, description); the 10 bottom margin
        // on the last one separates consecutive entries.
        foreach (CardTransactionModel item in this.viewModel.LastTransactions.CardTransactions)
        {
          this.scrollContentStackPanel.AddChild(new NLabel(item.TransactionDate));
          this.scrollContentStackPanel.AddChild(new NLabel(item.EventCard));
          this.scrollContentStackPanel.AddChild(new NLabel(item.Description) { Margins = new NMargins(0, 0, 0, 10) });
        }
      }
    }
    #endregion

    void InitializeComponents()
    {
      this.mainPanel = new NStackPanel { Margins = new NMargins(5) };

      this.CreateHeaderPanel();

      this.CreateMainContentPanel();
    }

    void CreateHeaderPanel()
    {
      this.headerPanel = new NStackPanel
      {
        Direction = ENHVDirection.LeftToRight,
        FillMode = ENStackFillMode.Middle,
        Margins = new NMargins(0, 0, 0, 5)
      };

      // The 70 by 70 size with corner radius 35 draws the photo as a circle; it starts collapsed
      // until a photo is loaded.
      this.picture = new NSingleVisiblePanel
      {
        BackgroundFill = new NColorFill(NColor.Black),
        MinWidth = 70,
        MinHeight = 70,
        Visibility = ENVisibility.Collapsed
      };

      this.picture.Border = NBorder.CreateFilledBorder(NColor.Black);
      this.picture.Border.SetRadiuses(35);
      this.picture.HorizontalPlacement = ENHorizontalPlacement.Left;

      // The placeholder has the same circular shape with a generic user icon centred inside, and
      // it is visible by default.
      this.picturePlaceholder = new NSingleVisiblePanel
      {
        BackgroundFill = new NColorFill(NColor.Black),
        MinWidth = 70,
        MinHeight = 70,
        Visibility = ENVisibility.Visible
      };

      NImageBox imagebox = new NImageBox(CResources.Image_Various_user_inverse_small_png) { PreferredSize = new NSize(50, 50) };
      imagebox.VerticalPlacement = ENVerticalPlacement.Fit;
      imagebox.HorizontalPlacement = ENHorizontalPlacement.Center;
      this.picturePlaceholder.Add(imagebox);
      this.picturePlaceholder.Border = NBorder.CreateFilledBorder(NColor.Black);
      this.picturePlaceholder.Border.SetRadiuses(35);
      this.picturePlaceholder.HorizontalPlacement = ENHorizontalPlacement.Left;

      this.nameLabel = new NLabel(text: SR.Name)
      {
        VerticalPlacement = ENVerticalPlacement.Center,
        Margins = new NMargins(5, 0),
        TextWrapMode = ENTextWrapMode.NoWrap
      };

      this.headerPanel.Add(this.picturePlaceholder);
      this.headerPanel.Add(this.picture);
      this.headerPanel.Add(this.nameLabel);

      this.mainPanel.Add(this.headerPanel);
    }

    void CreateMainContentPanel()
    {
      // The fixed 500 height keeps the window size stable, and longer transaction lists scroll
      // inside this area.
      this.scrollContent = new CScrollContent
      {
        HorizontalPlacement = ENHorizontalPlacement.Fit,
        VerticalPlacement = ENVerticalPlacement.Top,
        MaxHeight = 500,
        MinHeight = 500
      };

      this.scrollContentStackPanel = new NStackPanel
      {
        Padding = new NMargins(5, 0, 0, 0),
        HorizontalPlacement = ENHorizontalPlacement.Fit,
        MinWidth = 390
      };

      this.scrollContent.Content = this.scrollContentStackPanel;

      this.mainPanel.Add(this.scrollContent);
    }
  }
}
