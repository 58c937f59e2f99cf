/*
 * Shows the edit screen for one KTES controller: a header with an enable switch and Save/Cancel
 * buttons, above a body holding an information control and a set of tabs. The constructor builds
 * only the header and the view model. Created loads the controller data first and then builds the
 * body, binds the switch and wires the buttons. Save validates, saves through the view model and
 * closes the view with OK on success, while Cancel closes it with Cancel.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesAssociation;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesComment;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesConfiguration;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesInformation;
using Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Controls.KtesVisitorCallSettings;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.TabularContent;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.HardwareSetup.Controllers.Views
{
    public class KtesControllerView : TabViewBase
    {
        #region Fields

        /// <summary>
        /// Every child control and binding reads this view model, and its KtesModel stays null
        /// until SetAsync completes in Created.
        /// </summary>
        private readonly KtesControllerViewModel viewModel;

        private CSwitchButton enableSwitchButton;
        private COkCancel okCancelButton;
        private NDockPanel headerPanel;
        private CStackPanel mainLayoutPanel;
        private KtesInformationControl controllerInformationControl;
        private TabularContentControl tabularContentControl;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the view name from Installation, HardwareSetup, Controller and Edit; the public
        /// constructor chains here, so this runs first.
        /// </summary>
        private KtesControllerView() : base(ViewNameHelper.CreateViewName(
            ViewTopSection.Installation,
            ViewSubSection.HardwareSetup,
            HardwareSetupComponents.Controller,
            ViewOperation.Edit))
        {
            this.InitializeVariable();
        }

        public KtesControllerView(ControllerFieldModel viewModel, int ownerId) : this()
        {
            Title = SR.EditController;
            this.viewModel = new KtesControllerViewModel(viewModel, ownerId);

            // Only the header parts are created here, because the body depends on data that is
            // loaded later in Created.
            InitializeComponents();
            InitializeVariable();

            // okCancelButton is created in InitializeComponents, so that call has to come before
            // this one.
            SetActionButtons(okCancelButton);
        }

        #endregion

        #region Methods

        private void InitializeVariable()
        {
            Help = GetHelpFilePath.KTESAdvanceSettings;
        }


        #endregion

        #region Overrides

        public override void Resume(ENWindowResult windowResult, object data)
        {
            State = ContentWidgetState.Resume;

            // Passes the returned window result and data on to both body controls.
            tabularContentControl.Resume(windowResult, data);
            controllerInformationControl.Resume(windowResult, data);
        }

        public override async void Created()
        {
            base.Created();
            // This await must come before the body is built and bound, since IsControllerEnabled,
            // the tab flags and the controller type title all read data loaded by SetAsync.
            await viewModel.SetAsync(viewModel.ControllerFieldModel.Id, CancellationToken);

            InitializeControls();
            InitializeBindings();
            InitializeCommands();
        }

        private void InitializeBindings()
        {
            // Toggling the switch writes DisableController on the model through
            // IsControllerEnabled, and the model's current state sets the switch.
            Binding(viewModel, v => v.IsControllerEnabled)
                .On(enableSwitchButton, t => t.Checked)
                .TwoWay();
        }

        private void InitializeCommands()
        {
            // The Save command is tied to the OK button with KtesControllerValidator attached, and
            // its ExecutionMode.OnError continuation asks the tab control to validate its tabs.
            this.Command(viewModel, m => async () => await SaveClick())
                      .ClickOn(okCancelButton.OkButton, true)
                      .Validate(new KtesControllerValidator())
                      .ContinueWith(() =>
                      {
                          tabularContentControl.ValidateTabs();
                      }, ExecutionMode.OnError);

            this.Command(viewModel, m => () =>
                        {
                            Navigation.PopView(ENWindowResult.Cancel);
                        })
                        .ClickOn(okCancelButton.CancelButton, false);
        }

        private async Task SaveClick()
        {
            // IsBusy is cleared in finally, so it is reset whether the save succeeds, returns
            // false or throws.
            IsBusy = true;
            try
            {
                // SaveAsync already shows service errors and returns false, so a failed save
                // leaves the view open with its edits; only true clears change tracking and pops
                // the view with OK.
                if (await viewModel.SaveAsync(CancellationToken))
                {
                    ClearTrackingChanges();
                    Navigation.PopView(ENWindowResult.OK);
                }
            }
            catch (Exception ex)
            {
                ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, ex.Message, ex);
                Console.WriteLine(ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public override NWidget GetTopWidget()
        {
            return headerPanel;
        }

        public override NWidget GetCenterWidget()
        {
            return mainLayoutPanel;
        }

        private void InitializeComponents()
        {
            mainLayoutPanel = new CStackPanel
            {
                UserClass = "HarwareSetupContainer",
            };
            mainLayoutPanel.SetFx("MinHeight", "$Parent.DesiredHeight");

            headerPanel = new NDockPanel()
            {
                UserClass = "ConnectionHeaderPanel",
                VerticalPlacement = ENVerticalPlacement.Center
            };

            enableSwitchButton = new CSwitchButton(SR.Enable, SR.Disable)
            {
                VerticalPlacement = ENVerticalPlacement.Center
            };

            okCancelButton = new COkCancel(SR.Save)
            {
                VerticalPlacement = ENVerticalPlacement.Center
            };

            headerPanel.Add(enableSwitchButton);
            headerPanel.Add(okCancelButton, ENDockArea.Right);
        }

        private void InitializeControls()
        {
            controllerInformationControl = this.CreateControl(() => new KtesInformationControl(viewModel));
            mainLayoutPanel.Add(controllerInformationControl);
            mainLayoutPanel.Add(this.CreateTabularContent());
        }

        private TabularContentControl CreateTabularContent()
        {
            // The tab header reads the controller type label, a colon and the translated KtType
            // name, and KtType.Value requires KtType to have a value.
            tabularContentControl = this.CreateControl(() =>
                new TabularContentControl(SR.ControllerType + SR.ColonCharacter + viewModel.ControllerFieldModel.KtType.Value.GetTranslatedName()));

            // Each tab is added only when its flag is set; SetTabularContent sets all four, so the
            // tabs appear as Configuration, Visitor Call Settings, Association and Comments in
            // that order.
            if (viewModel.HasConfigurationControl)
            {
                var controller = this.CreateControl(() => new KtesConfigurationControl(viewModel));
                tabularContentControl.Add(SR.Configuration, controller);
            }

            if (viewModel.HasVisitorCallSettingsControl)
            {
                var controller = this.CreateControl(() => new KtesVisitorCallSettingsControl(viewModel));
                tabularContentControl.Add(SR.VisitorCallSettings, controller);
            }

            if (viewModel.HasAssociationControl)
            {
                var controller = this.CreateControl(() => new KtesAssociationControl(viewModel));
                tabularContentControl.Add(SR.Association, controller);
            }

            if (viewModel.HasCommentControl)
            {
                var controller = this.CreateControl(() => new KtesCommentControl(viewModel));
                tabularContentControl.Add(SR.Comments, controller);
            }

            return tabularContentControl;
        }

        #endregion
    }
}
