/*
 * Adds, clones or edits one hardware connection. The three public constructors differ only in the
 * view name, parent model, source connection and rights they pass to the shared private
 * constructor, which builds the panels and the Save/Cancel buttons before any data exists. Created
 * then loads the connection, builds the view model, the sections and the bindings in that order,
 * and starts change tracking. Save runs ConnectionValidator first and then SaveClick, which adds
 * or updates the connection and pops the view; Cancel pops the view without saving.
 */
using System;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.TabularContent;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Connection
{
    /// <summary>
    /// Add, clone or edit screen for one connection: loads the connection, builds its top panel and
    /// tabs on the loaded model, and saves it once the connection validator passes.
    /// </summary>
    public class ConnectionView : TabViewBase
    {
        /// <summary>
        /// Null when editing. Set for add and clone; when a source connection is also given, the
        /// loaded copy is saved as a new connection.
        /// </summary>
        private readonly ModelBase parentModel;
        private readonly ConnectionFieldModel connection;
        /// <summary>
        /// Add, Clone or Write, depending on the constructor. Created hands it to the view model as
        /// RightsNeededToSave, and the Save button's Enabled is bound to the view model's
        /// SaveEnabled.
        /// </summary>
        private readonly AccessExtendedRights rightsNeededToSave;
        private ConnectionViewModel viewModel;
        private COkCancel okCancelButton;
        private NStackPanel mainPanel;
        private NStackPanel topPanel;
        private TabularContentControl tabContentControl;

        /// <summary>
        /// The shared constructor of the three modes. It creates only the empty panels and buttons,
        /// because the view model they bind to is made later in Created.
        /// </summary>
        private ConnectionView(string analyticViewName, ModelBase parentModel, ConnectionFieldModel connection, AccessExtendedRights rightsNeededToSave) : base(analyticViewName)
        {
            IsScrollable = true;
            this.parentModel = parentModel;
            this.connection = connection;
            this.rightsNeededToSave = rightsNeededToSave;
            Help = GetHelpFilePath.ConnectionView;
            InitializeComponents();
            // Must follow InitializeComponents, which creates okCancelButton; called earlier, it
            // would receive null.
            SetActionButtons(okCancelButton);
        }

        /// <summary>
        /// Adds a connection under the site or gateway.
        /// </summary>
        public ConnectionView(ModelBase parentModel) : this(ViewNameHelper.CreateViewName(ViewTopSection.Installation, ViewSubSection.HardwareSetup, HardwareSetupComponents.Connection, ViewOperation.Add), parentModel, null, AccessExtendedRights.Add)
        {
            Title = SR.NewConnection;
        }

        /// <summary>
        /// Adds a copy of the connection under the site or gateway.
        /// </summary>
        public ConnectionView(ModelBase parentModel, ConnectionFieldModel connectionToClone) : this(ViewNameHelper.CreateViewName(ViewTopSection.Installation, ViewSubSection.HardwareSetup, HardwareSetupComponents.Connection, ViewOperation.Duplicate), parentModel, connectionToClone, AccessExtendedRights.Clone)
        {
            Title = SR.NewConnection;
        }

        /// <summary>
        /// Edits the connection.
        /// </summary>
        public ConnectionView(ConnectionFieldModel connection) : this(ViewNameHelper.CreateViewName(ViewTopSection.Installation, ViewSubSection.HardwareSetup, HardwareSetupComponents.Connection, ViewOperation.Edit), null, connection, AccessExtendedRights.Write)
        {
            Title = SR.ExistingConnection;
        }

        /// <summary>
        /// The sections are built once the connection is loaded, because they bind to its model. A
        /// clone is the loaded connection saved as a new one.
        /// </summary>
        public override async void Created()
        {
            base.Created();

            try
            {
                IsBusy = true;

                var connectionModel = new ConnectionModel();
                // With no source connection (add mode) the fresh ConnectionModel is kept as it is.
                if (connection != null)
                {
                    connectionModel = await ApplicationContext.Current.ConnectionService.GetAsync(connection.Id, CancellationToken);
                    if (parentModel != null)
                    {
                        // Clone case. Zeroing the Id sends SaveClick to AddAsync: a clone of
                        // connection 12 loads connection 12, sets Id to 0 and is added as a new
                        // one.
                        connectionModel.Id = 0;
                    }
                }

                viewModel = new ConnectionViewModel(parentModel, connectionModel)
                {
                    RightsNeededToSave = rightsNeededToSave
                };

                // The sections are built before the bindings because SetBindings reaches
                // okCancelButton and tabContentControl, and the sections bind to the view model
                // made just above.
                InitializeControls();
                SetBindings();

                // Tracking starts only once the loaded model is bound, so it is watched from its
                // loaded values.
                StartTrackingChanges(viewModel.ConnectionModel);
                IsBusy = false;
            }
            catch (OperationCanceledException) { }
        }

        private void SetBindings()
        {
            this.Binding(this.viewModel, m => m.SaveEnabled)
                .On(okCancelButton.OkButton, w => w.Enabled)
                .OneWay();

            // Before SaveClick runs, the command validates with ConnectionValidator. On a
            // validation error it also runs ValidateTabs, so the tabs check their own fields.
            this.Command(this.viewModel, m => async () => await SaveClick())
                .ClickOn(okCancelButton.OkButton, true)
                .Validate(new ConnectionValidator())
                .ContinueWith(() => tabContentControl.ValidateTabs(), ExecutionMode.OnError);

            this.Command(() =>
            {
                // Cancel pops the view with a Cancel result and leaves the connection unsaved.
                Navigation.PopView(ENWindowResult.Cancel);
            })
             .ClickOn(okCancelButton.CancelButton, false);
        }

        /// <summary>
        /// An Id above 0 updates the connection; otherwise it is added. The view closes accepted,
        /// so the hierarchy reloads the branch.
        /// </summary>
        private async Task SaveClick()
        {
            IsBusy = true;

            try
            {
                if (this.viewModel.ConnectionModel.Id > 0)
                {
                    await ApplicationContext.Current.ConnectionService.UpdateAsync(this.viewModel.ConnectionModel, CancellationToken);
                }
                else
                {
                    await ApplicationContext.Current.ConnectionService.AddAsync(this.viewModel.ConnectionModel, CancellationToken);
                }

                // Reached only after the add or update returns. Clearing tracked changes first
                // means the view is popped with no pending edits left.
                ClearTrackingChanges();
                Navigation.PopView(ENWindowResult.Accept);
            }
            catch (OperationCanceledException) { }
            finally { IsBusy = false; }
        }

        /// <summary>
        /// Forwards the result of a view that this screen opened to the tab control, which passes
        /// it on to its tabs.
        /// </summary>
        public override void Resume(ENWindowResult windowResult, object data)
        {
            State = ContentWidgetState.Resume;
            tabContentControl.Resume(windowResult, data);
        }

        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        public override NWidget GetTopWidget()
        {
            return okCancelButton;
        }

        private void InitializeComponents()
        {
            // EvenlyDivided splits the height between the top panel and the tabs.
            mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                FillMode = ENStackFillMode.EvenlyDivided
            };

            topPanel = new NStackPanel();
            tabContentControl = new TabularContentControl();

            mainPanel.Add(topPanel);
            mainPanel.Add(tabContentControl);

            // The OK button of the pair is labelled Save, and it is the button the save command
            // and the SaveEnabled binding use.
            okCancelButton = new COkCancel(SR.Save)
            {
                Padding = new NMargins(0, 10, 25, 10)
            };
        }

        private void InitializeControls()
        {
            // The top control shares the same view model as the tabs, so edits made in either
            // place land on one ConnectionModel.
            topPanel.Add(CreateControl(() => new ConnectionTopControl(viewModel)));

            // The tab controls set their bindings when first resumed, that is when their tab is
            // first shown.
            tabContentControl.Add(SR.CommunicationPort, CreateControl(() => new CommunicationControl(viewModel)), true);
            tabContentControl.Add(SR.Gateway, CreateControl(() => new GatewayControl(viewModel)));
            tabContentControl.Add(SR.Association, CreateControl(() => new AssociationControl(viewModel)));
            tabContentControl.Add(SR.AdditionalInformation, CreateControl(() => new AdditionalInformationControl(viewModel)));
            tabContentControl.Add(SR.Comments, CreateControl(() => new CommentControl(viewModel)), false, null, SR.AddComment);
        }
    }
}
