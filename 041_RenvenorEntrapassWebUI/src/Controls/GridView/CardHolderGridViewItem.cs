/*
 * Builds one card holder tile for a grid view: a picture control stacked above a panel of labels
 * for the user name, card type, state and first card number. The constructor stores the view
 * model, builds the widgets, binds them, and then fills a tooltip that lists every card number.
 * All bindings are one-way, so the labels follow the view model's text and visibility flags but
 * never write back to it. The tile's size comes from fixed theme constants, not from its content.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder;

namespace Renvenor.Entrapass.Web.UI.Controls.GridView
{
    /// <summary>
    ///     The CardHolderGridViewItem, the main purpose is to present data.
    /// </summary>
    public class CardHolderGridViewItem : GridViewItem
    {
        /// <summary>
        /// The three initialisers must run in this order because the bindings and the tooltip use
        /// the labels and the view model. Binding before InitializeComponents would target null
        /// fields.
        /// </summary>
        public CardHolderGridViewItem(CardholderListItemViewModel viewModel)
            : base(false)
        {
            CardholderViewModel = viewModel;
            InitializeComponents();
            InitializeBindings();
            InitializeTooltip();
        }

        public CardholderListItemViewModel CardholderViewModel { get; }

        //Control
        private CardholderListItemPictureControl cardholderPictureControl;

        //Widgets
        private NStackPanel userInfomationPanel;
        private CH5Label userNameLabel;
        private NLabel cardTypeLabel;
        private NLabel stateLabel;
        private NLabel cardNumberLabel;

        /// <summary>
        /// The text bindings show model values, while the Use* flags drive each label's Visibility,
        /// so a field can be hidden per view model without rebuilding the tile.
        /// </summary>
        private void InitializeBindings()
        {
            Binding(CardholderViewModel, vm => vm.Model.UserName).On(this.userNameLabel, w => w.Text).OneWay(true);
            Binding(CardholderViewModel, vm => vm.Model.CardTypeDescription)
                .On(this.cardTypeLabel, w => w.Text).OneWay(true);
            Binding(CardholderViewModel, vm => vm.CardholderState)
                .On(this.stateLabel, w => w.Text).OneWay(true);
            Binding(CardholderViewModel, vm => vm.FirstCardNumber)
                .On(this.cardNumberLabel, w => w.Text).OneWay(true);

            Binding(CardholderViewModel, vm => vm.UseUserName).On(this.userNameLabel, w => w.Visibility).OneWay(true);
            Binding(CardholderViewModel, vm => vm.UseCardState).On(this.stateLabel, w => w.Visibility).OneWay(true);
            Binding(CardholderViewModel, vm => vm.UseFkCardType)
                .On(this.cardTypeLabel, w => w.Visibility).OneWay(true);
        }

        /// <summary>
        /// Builds one label per entry of CardNumbers and shows a null entry as empty text. The
        /// tooltip appears after a one-second delay.
        /// </summary>
        private void InitializeTooltip()
        {
            var container = new NStackPanel { UserClass = "ToolTipPanel" };
            var cardNumbers = CardholderViewModel.CardNumbers;
            foreach (var cardNumber in cardNumbers)
            {
                var label = new CH4Label(cardNumber ?? "") { Margins = new NMargins(5, 0) };
                container.Add(label);
            }

            TooltipContent = container;
            TooltipDelay = new TimeSpan(0, 0, 1);

            if (cardNumbers.Length != 0 && !string.IsNullOrEmpty(cardNumbers[0]))
            {
                ShowTooltip = false;
            }
        }

        public override double GridItemWidth()
        {
            return ThemeConstants.GridView.CardHolderGridViewItemWidth;
        }

        public override double GridItemHeight()
        {
            return ThemeConstants.GridView.CardHolderGridViewItemHeight;
        }

        private void InitializeComponents()
        {
            // The picture control is created through CreateControl with the same view model as the
            // labels, so it is tied to the same card holder.
            this.cardholderPictureControl =
                CreateControl(() => new CardholderListItemPictureControl(CardholderViewModel, false));

            this.userInfomationPanel = new NStackPanel { UserClass = "UserInfoPanel" };
            this.userNameLabel = new CH5Label { TextWrapMode = ENTextWrapMode.WordWrap };
            var cardTypeAndStatePanel =
                new NStackPanel { Padding = new NMargins(0) };
            this.cardTypeLabel = new NLabel();
            this.stateLabel = new NLabel();
            cardTypeAndStatePanel.Add(this.cardTypeLabel);
            cardTypeAndStatePanel.Add(this.stateLabel);
            this.cardNumberLabel = new NLabel();
            this.userInfomationPanel.Add(this.userNameLabel);
            this.userInfomationPanel.Add(cardTypeAndStatePanel);
            this.userInfomationPanel.Add(this.cardNumberLabel);

            // container comes from the base class. Setting TopToBottom places the picture above
            // the user information panel, in the order the two are added.
            this.container.Direction = ENHVDirection.TopToBottom;
            this.container.AddUserClass("CardHolderItemPanel");
            this.container.Add(this.cardholderPictureControl);
            this.container.Add(this.userInfomationPanel);
        }
    }
}
