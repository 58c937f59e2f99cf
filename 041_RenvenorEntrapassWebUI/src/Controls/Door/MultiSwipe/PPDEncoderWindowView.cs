/*
 * Shows a modal dialog where the operator picks a Salto encoder, sets the emergency-opening, PIN
 * and access-port options and chooses doors from a table, then sends that setup to the door
 * service. The static opener builds the view, whose constructor lays out the fixed widgets and
 * then starts loading the encoder list without waiting for it. Once the list arrives, the combo
 * box is filled, its first item is selected and the door table is added to the left column. After
 * the window closes with OK and an encoder chosen, the opener copies the inputs into both the view
 * model and a SaltoPPDConfigurationModel, and posts the latter.
 */
using Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Door;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Controls.ScheduleControl;
using System;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI.Controls.Door.MultiSwipe
{
    public class PPDEncoderWindowView : WindowViewBase
    {
        /// <summary>
        /// Holds the loaded encoder list, the door items handed to the table, and the values copied
        /// back from the widgets after OK.
        /// </summary>
        private readonly PPDEncoderViewModel viewModel;

        #region Components

        private NDockPanel mainLayoutPanel;
        private CStackPanel EncoderTopPanel;
        private CStackPanel EncoderListPanel;
        private CStackPanel leftColumnPanel;
        private CStackPanel rightColumnPanel;

        private NLabel encoderListLabel;
        private CComboBox encoderListComboBox;
        private CCheckbox emergencyCheckbox;
        private CTextBox passwordTextbox;
        private CCheckbox accessPortCheckbox;
        private EncoderTableControl EncoderListTable;

        #endregion

        #region Constructors

        public PPDEncoderWindowView() : base(SR.SaltoPPD)
        {
            viewModel = new PPDEncoderViewModel();

            this.InitializeComponents();
            // The returned Task is not awaited, so the constructor returns before the list is
            // loaded; until then the combo box is empty and EncoderListTable is null.
            this.InitializeEncoderTableComponents();
        }

        protected override NWidget GetContentWidget()
        {
            return this.mainLayoutPanel;
        }

        private async Task InitializeEncoderTableComponents()
        {
            // Later steps depend on this load: the combo box is filled from its result before
            // SetDefaultValue picks index 0, and the table is built only after the load returns.
            await this.viewModel.GetSaltoEncoderList(default);
            this.InitializeComboBoxes();
            this.SetDefaultValue();
            this.CreateEncoderTableControl();
        }
        #endregion

        #region Methods

        public static PPDEncoderWindowView OpenPPDEncoderWindow()
        {

            // Returns null without opening anything when Salto is not configured, so callers must
            // check the result before using it.
            if (!ApplicationContext.Current.SmartService.Operator.IsSaltoConfigured)
            {
                return null;
            }
            PPDEncoderWindowView dialog = ViewManager.Create<PPDEncoderWindowView>(() => new PPDEncoderWindowView());
            var window = new NativeWindowViewModel(dialog)
            {
                Modal = true,
                OkCancel = true,
                Width = 1160,
                Height = 450
            };
            // The OK button is relabelled, but it still produces ENWindowResult.OK for the check
            // below.
            window.Footer.OkCancel.OkButton.Content = new NLabel(SR.ConnectPPD);

            ApplicationContext.Current.WindowManager.Show(window);
            // Cancel, or OK with nothing selected, skips the save, but the dialog is still
            // returned. For example, an empty encoder list leaves the index at -1.
            if (window.WindowResult == ENWindowResult.OK && dialog.encoderListComboBox.SelectedItem != null)
            {
                // Checkbox states are stored as the integers 1 and 0 rather than as booleans.
                dialog.viewModel.EmergencyOpening = dialog.emergencyCheckbox.Checked ? 1 : 0;
                dialog.viewModel.AccessPort = dialog.accessPortCheckbox.Checked ? 1 : 0;
                dialog.viewModel.SelectedEncoderID = dialog.encoderListComboBox.SelectedItem.Tag.ToString();
                dialog.viewModel.SelectedEncoderName = dialog.encoderListComboBox.SelectedItem.Text;
                dialog.viewModel.PIN = dialog.passwordTextbox.Text.Trim();
                dialog.viewModel.SelectedDoorID = dialog.EncoderListTable.viewModel.SelectedDoorID;
                var tab = new SaltoPPDConfigurationModel();
                // Tag holds the encoder ID set in InitializeComboBoxes. Convert.ToInt32 throws a
                // FormatException if its text is not an integer, and that happens before the
                // service call is made.
                tab.EncoderID = Convert.ToInt32(dialog.encoderListComboBox.SelectedItem.Tag.ToString());
                tab.EncoderName = dialog.encoderListComboBox.SelectedItem.Text;
                tab.EnableMenuInitializeDoors = dialog.accessPortCheckbox.Checked ? 1 : 0;
                tab.EnableMenuEmergencyOpen = dialog.emergencyCheckbox.Checked ? 1 : 0;
                tab.PIN = dialog.passwordTextbox.Text.Trim();
                tab.DoorIDList = new DoorIDListModel();
                // Door IDs come from the table's view model, the same value stored in
                // SelectedDoorID just above.
                tab.DoorIDList.DoorID = dialog.EncoderListTable.viewModel.SelectedDoorID;



                // This call is not awaited, so this method returns the dialog before the service
                // has answered. A failed or refused save is shown on the UI thread once it answers.
                SmartServiceContext.Current.Door.SetSaltoDBPPDDoorListAsync(4, tab, default).ContinueWith(task =>
                {
                    // Because of the && order, task.Result is read only for a completed task, so a
                    // faulted or canceled task does not throw here. A completed task that returns
                    // false also counts as a failure.
                    bool success = task.Status == TaskStatus.RanToCompletion && task.Result;
                    if (!success)
                    {
                        // A faulted task shows its innermost exception's message. A canceled task
                        // or a false result carries no exception, so the ConnectionFailed text is
                        // shown instead.
                        ApplicationContext.Current.Dispatcher.InvokeAsync(() => ApplicationContext.Current.WindowManager.ShowError(SR.Error, task.Exception?.GetBaseException().Message ?? SR.ConnectionFailed));
                    }
                });

            }
            return dialog;

        }

        public void SetDefaultValue()
        {
            // With three encoders this selects index 0; with none it sets -1, leaving SelectedItem
            // null.
            this.encoderListComboBox.SelectedIndex = this.encoderListComboBox.Items.Count > 0 ? 0 : -1;
        }

        #endregion

        #region Private Methods

        private void InitializeComponents()
        {
            double padding = 10;
            mainLayoutPanel = new NDockPanel
            {
                UserClass = "ControllerConfigControl",
                VerticalSpacing = 15d,

            };

            EncoderTopPanel = new CStackPanel()
            {
                HorizontalSpacing = 45d,
                Direction = ENHVDirection.LeftToRight,
                Padding = new NMargins(20, 10, 10, 0)
            };

            EncoderListPanel = new CStackPanel()
            {
                Direction = ENHVDirection.LeftToRight
            };

            var encoderPanelContent = new CStackPanel()
            {
                HorizontalSpacing = 10,
                Direction = ENHVDirection.LeftToRight,
                Margins = new NMargins(10, 0, 10, 10),
            }.Apply(x => x.SetFx("MinHeight", "$Parent.MinHeight - 20"));


            // Widths add up to 880 + 10 spacing + 240 + 10 and 10 margins = 1150, within the 1160
            // width the opener gives the window.
            leftColumnPanel = new CStackPanel()
            {
                UserClass = "ControllerConfigControlStackSize",
                MinWidth = 880,
            };
            rightColumnPanel = new CStackPanel()
            {
                VerticalSpacing = padding * 3,
                UserClass = "ControllerConfigControlStackSize",
                Direction = ENHVDirection.TopToBottom,
                MinWidth = 240,
                MaxWidth = 240,
                BackgroundFill = new NColorFill(NColor.LightGray),
                Padding = new NMargins(10, 10, 10, 10),
            };
            leftColumnPanel.SetFx("MinHeight", "$Parent.MinHeight");
            var topItemsLabel = new CH4Label(SR.Actionstodo).Apply(x => x.UserClass = "Separator")
                                              .Apply(x => x.HorizontalPlacement = ENHorizontalPlacement.Center)
                                              .Apply(x => x.AddUserClass("ControllerConfigTitle", false));
            emergencyCheckbox = new CCheckbox(SR.AllowEmergencyOpening);


            var passwordStackPanel = new CStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                Children =
                {
                    new CLabel(SR.Password),
                    (passwordTextbox = new CTextBox { MinWidth = 150, PasswordChar = '*',Margins = new NMargins(10,0,0,0) }),
                }
            };

            accessPortCheckbox = new CCheckbox(SR.InitializeAccessPort);

            rightColumnPanel.Add(topItemsLabel);
            rightColumnPanel.Add(emergencyCheckbox);
            rightColumnPanel.Add(passwordStackPanel);
            rightColumnPanel.Add(accessPortCheckbox);

            encoderPanelContent.Add(leftColumnPanel);
            encoderPanelContent.Add(rightColumnPanel);


            encoderListLabel = new NLabel(SR.SaltoEncoder);
            encoderListComboBox = new CComboBox()
            {
                UserClass = "ContactComboBox"
            };


            this.EncoderTopPanel.Add(this.encoderListLabel);
            this.EncoderTopPanel.Add(this.encoderListComboBox);

            this.EncoderListPanel.Add(encoderPanelContent);

            // The encoder picker docks at the top and the column area takes the remaining space in
            // the centre.
            this.mainLayoutPanel.Add(this.EncoderTopPanel, ENDockArea.Top);
            this.mainLayoutPanel.Add(this.EncoderListPanel, ENDockArea.Center);

        }
        private void InitializeComboBoxes()
        {
            var data = this.viewModel.EncoderListModel;
            // A null list leaves the combo box empty. Each item shows the encoder's Name and
            // carries its ID in Tag for the save.
            data?.ForEach(sa =>
            {
                this.encoderListComboBox.Items.Add(new NComboBoxItem(sa.Name) { Tag = sa.ID });
            });
        }

        private void CreateEncoderTableControl()
        {
            var stackPanel = new NStackPanel
            {
                UserClass = "ConfigurationScheduleEditComponentsHorizontalPlacementLeft"
            }.Apply(x => x.SetFx("PreferredHeight", "$Parent.Height"));

            // The table receives the view model's DoorItemModel. Its own view model's
            // SelectedDoorID is what the opener reads after OK.
            this.EncoderListTable = this.CreateControl(() => new EncoderTableControl(this.viewModel.DoorItemModel));
            stackPanel.Add(this.EncoderListTable);
            this.leftColumnPanel.Add(stackPanel);
        }
        #endregion
    }
}
