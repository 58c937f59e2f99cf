using System;
using System.Threading;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.LinkCardHolder
{
    /// <summary>
    /// A card number that is typed, or taken from a card holder linked through the card holder list
    /// window (Link), which Unlink removes again; over <see cref="LinkCardHolderViewModel{T, TCardNumberProperty, TCardHolderIdPropety}"/>.
    /// </summary>
    public class LinkCardHolderControl<T, TCardNumberProperty, TCardHolderIdPropety> : ControlBase
    {
        private readonly LinkCardHolderViewModel<T, TCardNumberProperty, TCardHolderIdPropety> viewModel;
        private readonly CancellationToken cancellationToken;
        private NStackPanel mainPanel;
        private CTextBox cardNumberTextBox;
        private NLabel cardHolderNameLabel;
        private NButton linkButton;
        private NButton unlinkButton;

        public LinkCardHolderControl(LinkCardHolderViewModel<T, TCardNumberProperty, TCardHolderIdPropety> viewModel, CancellationToken cancellationToken)
        {
            this.viewModel = viewModel;
            this.cancellationToken = cancellationToken;
            InitializeComponents();
            InitializeBindings();
        }

        public override NWidget GetWidget() => mainPanel;

        public override async void Created()
        {
            base.Created();
            try
            {
                await viewModel.Initialize(cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void InitializeBindings()
        {
            Binding(viewModel, m => m.CardNumber).On(cardNumberTextBox, w => w.Text).TwoWay();
            Binding(viewModel, m => m.CardHolderName).On(cardHolderNameLabel, w => w.Text).OneWay();
            Binding(viewModel, m => m.DisplayCardHolderLinkButton).On(linkButton, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
            Binding(viewModel, m => m.DisplayCardHolderPairButton).On(unlinkButton, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
            Binding(viewModel, m => m.DisplayCardHolderLinkButton).On(cardNumberTextBox, w => w.Enabled).OneWay();

            Command(async () =>
            {
                var window = LinkCardHolderWindow.OpenLinkCardHolderWindow();
                if (window.NativeWindowViewModel.WindowResult == ENWindowResult.OK && window.SelectedCard != null)
                {
                    viewModel.CardHolder = await ApplicationContext.Current.CardholderService.GetAsync(window.SelectedCard.Model.Id.GetValueOrDefault(), cancellationToken);
                }
            }).ClickOn(linkButton);

            Command(() => viewModel.UnlinkCardHolder()).ClickOn(unlinkButton);
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 5, UserClass = "LinkCardHolderGreyBox" };
            cardNumberTextBox = new CTextBox { UserClass = "LinkCardHolderTextBox" };
            cardHolderNameLabel = new NLabel();
            linkButton = new NButton(SR.Link);
            unlinkButton = new NButton(SR.TenantUnlink);
            mainPanel.Add(cardNumberTextBox);
            mainPanel.Add(cardHolderNameLabel);
            mainPanel.Add(linkButton);
            mainPanel.Add(unlinkButton);
        }
    }
}
