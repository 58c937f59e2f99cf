/*
 * Shows a modal cardholder list so the user can pick one cardholder to link.
 * OpenLinkCardHolderWindow builds the view through ViewManager and wraps it in a modal OK/Cancel
 * native window whose OK button reads Link. It shows that window and returns the view, and the
 * caller reads SelectedCard from it. Double-clicking a row accepts the dialog the same way the
 * Link button does.
 */
using System;
using Nevron.Nov.UI;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Operation.CardHolder;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;

namespace Renvenor.Entrapass.Web.UI.Controls.LinkCardHolder
{
    public class LinkCardHolderWindow : WindowViewBase
    {
        private NativeWindowViewModel nativeWindowViewModel;
        private NDockPanel mainPanel;
        private CardHolderListControl cardHolderList;

        /// <summary>
        /// The constructor is protected. OpenLinkCardHolderWindow is the creation path here, and it
        /// also calls SetNativeWindow, which the double-click handler depends on.
        /// </summary>
        protected LinkCardHolderWindow()
            : base(Resources.SR.LinkCardholder)
        {
            InitializeComponents();
        }

        public override async void Created()
        {
            try
            {
                // The busy flag covers base setup and the list's initialization, and a
                // cancellation is absorbed by the empty catch below.
                IsBusy = true;
                base.Created();

                cardHolderList.Initialize();

                IsBusy = false;
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override NWidget GetContentWidget()
        {
            return mainPanel;
        }

        public override void Resume(ENWindowResult windowResult, object data)
        {
        }

        private void SetNativeWindow(NativeWindowViewModel nativeWindowViewModel)
        {
            this.nativeWindowViewModel = nativeWindowViewModel;

            this.nativeWindowViewModel.Footer.OkCancel.OkButton.Content = new NLabel(Resources.SR.Link);

            // The list control enables the Link button according to the current card selection.
            cardHolderList.BindButtonEnableOnCardSelect(this.nativeWindowViewModel.Footer.OkCancel.OkButton);

            SetActionButtons(this.nativeWindowViewModel.Footer.OkCancel);
        }

        public static LinkCardHolderWindow OpenLinkCardHolderWindow()
        {
            var windowCreationFunction = new Func<LinkCardHolderWindow>(() => new LinkCardHolderWindow());

            // The constructor has already built the components, which SetNativeWindow needs for
            // cardHolderList.
            var linkCardHolderWindow = ViewManager.Create(windowCreationFunction);

            var nativeWindowViewModel = new NativeWindowViewModel(linkCardHolderWindow)
            {
                Modal = true,
                OkCancel = true,
                Width = 1200.0,
                Height = 800.0
            };

            linkCardHolderWindow.SetNativeWindow(nativeWindowViewModel);
            ApplicationContext.Current.WindowManager.Show(nativeWindowViewModel);

            return linkCardHolderWindow;
        }

        /// <summary>
        /// Reads straight through to the list control's current selection.
        /// </summary>
        public CardholderListItemViewModel SelectedCard
        {
            get { return cardHolderList.SelectedCard; }
        }

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel
            {
                UserClass = "DockPanel",
                Margins = new NMargins(0, 5, 0, 0),
                BackgroundFill = new NColorFill(NColor.White),
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };

            cardHolderList = this.CreateControl(() => new CardHolderListControl(null, TableListViewOnRowDoubleClick, null, null));
            // Only the second row, the list itself and the pagination strip are docked below, and
            // the first row stays hidden.
            cardHolderList.FirstRowStackPanel.Visibility = ENVisibility.Collapsed;
            cardHolderList.SetTableListViewVisibility(ENVisibility.Visible);

            mainPanel.Add(cardHolderList.SecondRowStackPanel, ENDockArea.Top);
            mainPanel.Add(cardHolderList, ENDockArea.Center);
            mainPanel.Add(cardHolderList.PaginationStackPanel, ENDockArea.Bottom);
        }

        private void TableListViewOnRowDoubleClick(object sender, object o)
        {
            // The result is marked OK before closing, so the caller treats a double-click the same
            // as pressing Link.
            nativeWindowViewModel.WindowResult = ENWindowResult.OK;
            nativeWindowViewModel.Close();
        }
    }
}
