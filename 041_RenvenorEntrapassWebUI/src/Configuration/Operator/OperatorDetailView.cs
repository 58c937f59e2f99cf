/*
 * Builds and runs an operator editor tab. The two constructors differ in view name and in the
 * right needed to save: Add for a new operator, Update for an existing one. Both lay out the
 * labelled rows at once, but the combo boxes, bindings and commands wait for Created, because they
 * read the view model after Initialize. Save validates, calls SaveAsync and, on success, clears
 * change tracking and pops the view with the operator's id; Cancel pops with no id.
 */
using System;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Configuration.Operator.Control;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator
{
    /// <summary>
    /// The operator editor tab (add, or edit of the operator of an id): name, login name, password,
    /// e-mail, security level, workspace and, for a new operator, the welcome e-mails; Save pops the
    /// view with the operator's id.
    /// </summary>
    public class OperatorDetailView : TabViewBase
    {
        /// <summary>
        /// Null for a new operator; Created passes it to Initialize and uses it to enable the
        /// welcome e-mails.
        /// </summary>
        private readonly int? operatorId;
        private readonly OperatorDetailViewModel viewModel;

        private NDockPanel mainPanel;
        private NDockPanel savePanel;
        private NStackPanel contentPanel;
        private CTextBox nameTextBox;
        private CTextBox loginNameTextBox;
        private CTextBox passwordTextBox;
        private CTextBox emailTextBox;
        private CComboBox securityLevelComboBox;
        private CComboBox workspaceComboBox;
        private OperatorWelcomeMessageControl welcomeMessageControl;
        private COkCancel okCancel;

        public OperatorDetailView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Operator, ViewOperation.Add))
        {
            viewModel = new OperatorDetailViewModel { RightsNeededToSave = AccessExtendedRights.Add };
            Title = SR.Operator;
            InitializeComponents();
        }

        public OperatorDetailView(int operatorId) : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Operator, ViewOperation.Edit))
        {
            this.operatorId = operatorId;
            viewModel = new OperatorDetailViewModel { RightsNeededToSave = AccessExtendedRights.Update };
            Title = SR.Operator;
            InitializeComponents();
        }

        public override async void Created()
        {
            base.Created();
            IsBusy = true;
            try
            {
                await viewModel.Initialize(operatorId, CancellationToken);
                // Runs after Initialize because it reads the view model's lists and OperatorInfo.
                FillComboBoxes();
                InitializeBindings();
                InitializeCommands();
                // The welcome e-mails go to a new operator only.
                welcomeMessageControl.Enabled = operatorId == null;
                // Tracking starts only once the form has been filled from the loaded operator.
                StartTrackingChanges(viewModel.OperatorInfo);
            }
            catch (OperationCanceledException)
            {
            }

            // Reached after a normal load and after a cancelled one alike, because cancellation is
            // caught above; after a cancellation, the remaining setup steps are skipped.
            IsBusy = false;
        }

        public override NWidget GetCenterWidget() => mainPanel;

        public override NWidget GetTopWidget() => savePanel;

        private void FillComboBoxes()
        {
            foreach (var level in viewModel.SecurityLevels)
            {
                securityLevelComboBox.Items.Add(new NComboBoxItem(level.Description) { Tag = level });
            }

            foreach (var workspace in viewModel.Workspaces)
            {
                workspaceComboBox.Items.Add(new NComboBoxItem(workspace.Description) { Tag = workspace });
            }

            // Selects the entries that match the operator's stored ids; an id not found gives -1,
            // which leaves the box with no selection.
            securityLevelComboBox.SelectedIndex = IndexOf(viewModel.SecurityLevels, viewModel.OperatorInfo.FkOperatorConfig);
            workspaceComboBox.SelectedIndex = IndexOf(viewModel.Workspaces, viewModel.OperatorInfo.FkOperatorFilter);
            // The handlers are attached after the initial selection, so setting that selection
            // does not write back into OperatorInfo.
            securityLevelComboBox.SelectedIndexChanged += e =>
                viewModel.OperatorInfo.FkOperatorConfig = IdOf(securityLevelComboBox.SelectedItem?.Tag);
            workspaceComboBox.SelectedIndexChanged += e =>
                viewModel.OperatorInfo.FkOperatorFilter = IdOf(workspaceComboBox.SelectedItem?.Tag);
        }

        /// <summary>
        /// Returns the first index whose Id equals id, or -1 when none does.
        /// </summary>
        private static int IndexOf<T>(System.Collections.Generic.IList<T> items, int? id) where T : DataComponentModel
        {
            for (var i = 0; i < items.Count; i++)
            {
                if (items[i].Id == id)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// A cleared selection, or a tag of another type, gives a null id.
        /// </summary>
        private static int? IdOf(object tag) => (tag as DataComponentModel)?.Id;

        private void InitializeBindings()
        {
            // The OK button follows SaveEnabled one way; the text boxes bind two ways, so typing
            // writes straight into OperatorInfo.
            this.Binding(viewModel, m => m.SaveEnabled).On(okCancel.OkButton, w => w.Enabled).OneWay();
            this.Binding(viewModel, m => m.OperatorInfo.OperatorName).On(nameTextBox, w => w.Text).TwoWay();
            this.Binding(viewModel, m => m.OperatorInfo.OperatorLoginName).On(loginNameTextBox, w => w.Text).TwoWay();
            this.Binding(viewModel, m => m.OperatorInfo.OperatorPassword).On(passwordTextBox, w => w.Text).TwoWay();
            this.Binding(viewModel, m => m.OperatorInfo.Email).On(emailTextBox, w => w.Text).TwoWay();
        }

        private void InitializeCommands()
        {
            Command(viewModel, m => async () =>
            {
                try
                {
                    // The view pops only when SaveAsync reports success; on false, the tab stays
                    // open with the user's input.
                    if (await m.SaveAsync(CancellationToken))
                    {
                        // Clearing tracking before popping means the saved values no longer count
                        // as pending changes when the tab closes.
                        ClearTrackingChanges();
                        Navigation.PopView(ENWindowResult.OK, m.OperatorInfo.Id);
                    }
                }
                catch (OperationCanceledException)
                {
                }
            })
                .ClickOn(okCancel.OkButton)
                .Validate(new OperatorDetailValidator());

            Command(() =>
            {
                IsBusy = false;
                Navigation.PopView(ENWindowResult.Cancel, null);
            }).ClickOn(okCancel.CancelButton);
        }

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel();
            savePanel = new NDockPanel { HorizontalSpacing = 10 };
            contentPanel = new NStackPanel { VerticalSpacing = 10, Padding = new Nevron.Nov.Graphics.NMargins(20) };
            okCancel = new COkCancel(SR.Save);

            nameTextBox = new CTextBox();
            loginNameTextBox = new CTextBox();
            // Typed characters are masked with '*', while the text is still bound two ways to
            // OperatorPassword.
            passwordTextBox = new CTextBox { PasswordChar = '*' };
            emailTextBox = new CTextBox();
            securityLevelComboBox = new CComboBox();
            workspaceComboBox = new CComboBox();
            // The welcome e-mail control is given this same view model.
            welcomeMessageControl = CreateControl(() => new OperatorWelcomeMessageControl(viewModel));

            contentPanel.Add(Row(SR.OperatorName, nameTextBox));
            contentPanel.Add(Row(SR.LoginName, loginNameTextBox));
            contentPanel.Add(Row(SR.Password, passwordTextBox));
            contentPanel.Add(Row(SR.Email, emailTextBox));
            contentPanel.Add(Row(SR.SecurityLevel, securityLevelComboBox));
            contentPanel.Add(Row(SR.Workspace, workspaceComboBox));
            contentPanel.Add(welcomeMessageControl);

            savePanel.Add(okCancel, ENDockArea.Right);
            mainPanel.Add(contentPanel, ENDockArea.Center);
        }

        /// <summary>
        /// Every label gets a fixed width of 150, so the fields of all rows start at the same
        /// position.
        /// </summary>
        private static NWidget Row(string label, NWidget widget)
        {
            var row = new NStackPanel { Direction = ENHVDirection.LeftToRight, HorizontalSpacing = 10 };
            row.Add(new NLabel(label) { PreferredWidth = 150 });
            row.Add(widget);
            return row;
        }
    }
}
