/*
 * Shows a card number and the card holder linked to it, over a generic LinkCardHolderViewModel
 * supplied by the owner together with a cancellation token. The constructor builds the widgets.
 * Created waits for the view model's Initialize before setting the mask and bindings, so the first
 * bound values come from loaded data. Link opens the card holder picker, and if it closes with OK
 * and a selection, fetches that card holder from the cardholder service and assigns it to the view
 * model. Unlink defers to the view model. Both buttons stay in the layout, and the view model's
 * flags decide which one is visible.
 */
using System;
using System.Threading;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.LinkCardHolder
{
    /// <summary>
    /// A card number linked to a card holder: the number's box, the linked card holder's name, and
    /// the Link (opens the card holder picker) or Unlink button, as the view model tells.
    /// </summary>
    public class LinkCardHolderControl<T, TCardNumberProperty, TCardHolderIdPropety> : ControlBase
    {
        private readonly LinkCardHolderViewModel<T, TCardNumberProperty, TCardHolderIdPropety> viewModel;
        /// <summary>
        /// The owner's token, used both for Initialize and for the card holder fetch.
        /// </summary>
        private readonly CancellationToken cancellationToken;
        private NStackPanel mainPanel;
        private CMaskedTextBox cardNumberTextBox;
        private NLabel cardHolderNameLabel;
        private NButton linkButton;
        private NButton unlinkButton;

        public LinkCardHolderControl(LinkCardHolderViewModel<T, TCardNumberProperty, TCardHolderIdPropety> viewModel, CancellationToken cancellationToken)
        {
            this.viewModel = viewModel;
            this.cancellationToken = cancellationToken;
            InitializeComponents();
        }

        public override NWidget GetWidget() => mainPanel;

        /// <summary>
        /// The linked card holder is read before the bindings push the first values.
        /// </summary>
        public override async void Created()
        {
            try
            {
                base.Created();
                // If this is cancelled, SetBindings never runs: the mask stays unset and the
                // widgets stay unbound. Other exceptions are not caught.
                await viewModel.Initialize(cancellationToken);
                SetBindings();
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void SetBindings()
        {
            // The mask is set before the two-way binding pushes the first card number.
            cardNumberTextBox.Mask = viewModel.CardHolderNumberMaskedValue;
            this.Binding(viewModel, m => m.CardNumber).On(cardNumberTextBox, t => t.Text).TwoWay();
            this.Binding(viewModel, m => m.CardHolderName).On(cardHolderNameLabel, t => t.Text).OneWay();
            this.Binding(viewModel, m => m.DisplayCardHolderLinkButton).On(linkButton, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter()).OneWay();
            this.Binding(viewModel, m => m.DisplayCardHolderPairButton).On(unlinkButton, w => w.Visibility)
                .Converter(new BooleanToENVisibilityConverter()).OneWay();
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel { UserClass = "LinkCardHolderGreyBox", VerticalSpacing = 5 };
            cardNumberTextBox = new CMaskedTextBox { UserClass = "LinkCardHolderTextBox" };
            cardHolderNameLabel = new NLabel { UserClass = "LinkedWithLabel" };
            // Both buttons are added to the layout. Their bound visibility decides which one
            // shows.
            linkButton = new CSecondaryButton(SR.Link);
            linkButton.Click += LinkButton_Click;
            unlinkButton = new CSecondaryButton(SR.Unlink);
            unlinkButton.Click += UnlinkButton_Click;

            var nameRow = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 10 };
            nameRow.Add(cardHolderNameLabel);
            nameRow.Add(linkButton);
            nameRow.Add(unlinkButton);
            mainPanel.Add(new NLabel(SR.CardNumber));
            mainPanel.Add(cardNumberTextBox);
            mainPanel.Add(nameRow);
        }

        /// <summary>
        /// The picker is modal: once it closes with Link, the chosen card holder is read and linked.
        /// </summary>
        private async void LinkButton_Click(NEventArgs arg)
        {
            var window = LinkCardHolderWindow.OpenLinkCardHolderWindow();
            // Cancelling the picker, or closing it with no card chosen, leaves the view model
            // untouched.
            if (window.NativeWindowViewModel.WindowResult != ENWindowResult.OK || window.SelectedCard == null)
            {
                return;
            }

            try
            {
                // Fetched by the chosen card's id. The result goes into the view model's
                // CardHolder, whose bound name and button flags then update.
                viewModel.CardHolder = await ApplicationContext.Current.CardholderService.GetAsync(window.SelectedCard.Model.Id.Value, cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void UnlinkButton_Click(NEventArgs arg)
        {
            // The view model performs the unlink. The bound name and buttons then follow its
            // flags.
            viewModel.UnlinkCardHolder();
        }
    }
}
