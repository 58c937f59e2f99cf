/*
 * Hosts the edit screen for a single input. The constructor builds an empty layout. Once the view
 * is created, it loads the input from the input service, wraps it in an InputViewModel and fills
 * the top panel and tabs with controls bound to that view model. OK validates and saves through
 * the same service, while Cancel just pops the view, and both hand a window result back. Controls,
 * bindings and commands all need the view model, so they are wired only after the asynchronous
 * load finishes.
 */
using System;
using System.Threading.Tasks;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.TabularContent;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;
using Nevron.Nov.Graphics;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input
{
    public class InputView : TabViewBase
    {
        private InputViewModel viewModel;
        private int inputId;
        private int siteGatewayId;
        private int connectionId;
        private int controllerId;
        private string controllerDescription;
        private NStackPanel mainPanel;
        private TabularContentControl tabContentControl;
        private TimingControl timingControl;
        private NStackPanel topPanel;
        private COkCancel okCancel;
        private ShuntControl shuntControl;
        private AssociationControl associationControl;
        private CommentControl commentControl;

        /// <summary>
        /// The ids and description are only stored here; Created copies them onto the view model
        /// once the input has been loaded.
        /// </summary>
        public InputView(int inputId, int siteGatewayId, int controllerId, string controllerDescription,
            int connectionId) : base(ViewNameHelper.CreateViewName(ViewTopSection.Installation,
            ViewSubSection.HardwareSetup, HardwareSetupComponents.Input, ViewOperation.Edit))
        {
            Title = SR.EditInput;
            this.inputId = inputId;
            this.siteGatewayId = siteGatewayId;
            this.controllerId = controllerId;
            this.controllerDescription = controllerDescription;
            this.connectionId = connectionId;

            // Must run before SetActionButtons, because it creates the OK/Cancel control passed
            // there.
            InitializeComponents();

            Help = GetHelpFilePath.HardwareSetupInputWindow;
            
            SetActionButtons(okCancel);
        }

        public override async void Created()
        {
            base.Created();

            try
            {
                IsBusy = true;
                
                // The view's cancellation token lets a pending load be abandoned; the resulting
                // OperationCanceledException is swallowed below.
                var inputModel = await ApplicationContext.Current.InputService.GetAsync(inputId, CancellationToken);

                // Setting RightsNeededToSave makes the view model compute SaveEnabled from the
                // operator's rights, and the binding set up below then applies it to the OK
                // button.
                viewModel = new InputViewModel(inputModel)
                {
                    InputId = inputId,
                    SiteGatewayId = siteGatewayId,
                    ControllerId = controllerId,
                    ControllerDescription = controllerDescription,
                    ConnectionId = connectionId,
                    RightsNeededToSave=(AccessExtendedRights.Modify)
                };

                // Order matters: every control built here takes the view model, and the commands
                // attach to the OK button created in InitializeComponents.
                InitializeTopPanel();
                InitializeTabularControl();
                InitializeBindings();
                InitializeCommands();
                
                // Tracking begins only after the view model's constructor has copied and defaulted
                // the model's fields, so those writes happen before tracking starts.
                StartTrackingChanges(viewModel.InputModel);
            }
            catch (OperationCanceledException)
            {
            }
            
            // Reached both after a normal load and after a cancellation.
            IsBusy = false;
        }
        
        private void InitializeBindings()
        {
            // One-way: the OK button follows SaveEnabled but never writes back.
            Binding(viewModel, m => m.SaveEnabled)
                .On(okCancel.OkButton, w => w.Enabled)
                .OneWay();
        }

        private void InitializeTopPanel()
        {
            topPanel.Add(CreateControl(() => new EditInputTopPanelControl(viewModel)));
        }

        private void InitializeTabularControl()
        {
            // The Timing tab is added only for standard inputs not flagged as an external door;
            // the Shunt, Association and Comments tabs are always added.
            if (viewModel.IsStandardInputType)
            {
                timingControl = CreateControl(() => new TimingControl(viewModel));
                tabContentControl.Add(SR.Timing, timingControl, true);
            }

            shuntControl = CreateControl(() => new ShuntControl(viewModel));
            tabContentControl.Add(SR.Shunt, shuntControl, false);
            
            associationControl = CreateControl(() => new AssociationControl(viewModel));
            tabContentControl.Add(SR.Association, associationControl, false);
            
            commentControl = CreateControl(() => new CommentControl(viewModel));
            tabContentControl.Add(SR.Comments, commentControl, false, null, SR.AddComment);
        }
        
        /// <summary>
        /// Marks the view as resumed and passes the window result and data returned by a child view
        /// on to the tab control.
        /// </summary>
        public override void Resume(ENWindowResult windowResult, object data)
        {
            State = ContentWidgetState.Resume;
            tabContentControl.Resume(windowResult, data);
        }

        /// <summary>
        /// Tracking is cleared and the view popped only after the update completes; if Update
        /// throws, neither step runs and the view stays open.
        /// </summary>
        private async Task Save()
        {
            await ApplicationContext.Current.InputService.Update(viewModel.InputModel, CancellationToken);
            ClearTrackingChanges();
            Navigation.PopView(ENWindowResult.OK);
        }

        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        public override NWidget GetTopWidget()
        {
            return okCancel;
        }

        private void InitializeCommands()
        {
            // Save runs only after EditInputValidator accepts the view model; when validation
            // fails, the tab control validates its tabs.
            Command(viewModel, vm => async () => await Save())
                .ClickOn(okCancel.OkButton)
                .Validate(new EditInputValidator())
                .ContinueWith(() => tabContentControl.ValidateTabs(), ExecutionMode.OnError);

            Command(viewModel, vm => () => Navigation.PopView(ENWindowResult.Cancel))
                .ClickOn(okCancel.CancelButton, false);
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                FillMode = ENStackFillMode.EvenlyDivided
            };

            okCancel = new COkCancel(SR.Save) {Padding = new NMargins(0, 10, 25, 10)};
            tabContentControl = new TabularContentControl($"{SR.ControllerColon} {controllerDescription}");

            // Left empty here; Created adds the top panel control once the view model exists.
            topPanel = new NStackPanel();

            mainPanel.Add(topPanel);
            mainPanel.Add(tabContentControl);
        }
    }
}
