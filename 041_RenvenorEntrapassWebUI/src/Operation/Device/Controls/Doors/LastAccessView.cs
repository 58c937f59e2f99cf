/*
 * Shows a modal OK/Cancel window with the last access text for one door. Show builds the view,
 * attaches its native window model, binds view-model properties to the footer's cancel button and
 * to a message label, and then opens the window. When the view is created, the view model loads
 * the text from the door service. A load cancelled through the view's own token is ignored; any
 * other failure closes the window and rethrows. The controls are built in the private constructor,
 * so they exist before any binding is set.
 */
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using System;

namespace Renvenor.Entrapass.Web.UI.Operation.Device.Controls.Doors
{
    public class LastAccessView : WindowViewBase
    {
        private readonly int doorId;
        private readonly DoorTypes? doorType;
        private readonly LastAccessViewModel viewModel;

        private NStackPanel mainPanel;
        private NStackPanel contentPanel;

        private CH5Label messageLabel;

        /// <summary>
        /// Runs before the public constructor's body, so the panel and the label already exist when
        /// SetBindings targets them.
        /// </summary>
        private LastAccessView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Operation, ViewSubSection.Devices, "Doors-LastAccess"))
        {
            this.InitializeComponents();
        }

        public LastAccessView(int doorId, DoorTypes? doorType) : this()
        {
            this.Title = SR.LastAccessToThisDoor;
            this.doorId = doorId;
            this.doorType = doorType;
            this.viewModel = new LastAccessViewModel();
        }

        /// <summary>
        /// This is async void, so its caller cannot await it: the load continues after base.Created
        /// returns.
        /// </summary>
        public override async void Created()
        {
            base.Created();

            try
            {
                await viewModel.LoadAsync(this.doorId, this.doorType, this.CancellationToken);
            }
            catch (OperationCanceledException) when (this.CancellationToken.IsCancellationRequested)
            {
                // The window was closed before the load finished; nothing left to do.
            }
            catch (Exception)
            {
                // Closing first means a failed load does not leave an empty modal window open
                // while the exception propagates.
                ApplicationContext.Current.WindowManager.Close(NativeWindowViewModel);
                throw;
            }
        }

        protected override NWidget GetContentWidget()
        {
            return this.mainPanel;
        }

        public void SetBindings()
        {
            //transform binding okCancel visibility
            var okCancelBinding = this.Binding(this.viewModel, t => t.IsCancelButtonVisible);
            // The footer's cancel button visibility follows IsCancelButtonVisible, which the view
            // model fixes at false, through the boolean-to-visibility converter.
            okCancelBinding.On(NativeWindowViewModel.Footer.OkCancel.CancelButton, t => t.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false).OneWay(true);

            var messageBinding = this.Binding(this.viewModel, t => t.LastAccessMessage);
            messageBinding.On(this.messageLabel, t => t.Text).OneWay(true);
        }

        public static void Show(int cardId, DoorTypes? doorType)
        {
            var lastAccessView = ViewManager.Create<LastAccessView>(() => new LastAccessView(cardId, doorType));

            // Must be assigned before SetBindings, which reads the footer's cancel button from
            // this model.
            lastAccessView.NativeWindowViewModel = new Web.UI.NativeWindow.NativeWindowViewModel(lastAccessView)
            {
                Modal = true,
                OkCancel = true,
            };

            lastAccessView.SetBindings();
            ApplicationContext.Current.WindowManager.Show(lastAccessView.NativeWindowViewModel);
        }

        private void InitializeComponents()
        {
            this.mainPanel = new NStackPanel
            {
                FitMode = Nevron.Nov.Layout.ENStackFitMode.None
            };

            contentPanel = new NStackPanel { Direction = Nevron.Nov.Layout.ENHVDirection.LeftToRight, UserClass = "LastAccessPanel" };

            messageLabel = new CH5Label { TextWrapMode = Nevron.Nov.Graphics.ENTextWrapMode.None, TextAlignment = ENContentAlignment.TopLeft, UserClass = "LastAccessMessageLabel" };

            this.contentPanel.Add(this.messageLabel);

            this.mainPanel.Add(this.contentPanel);
        }
    }
}
