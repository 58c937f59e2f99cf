/*
 * Lets a user pick one of the field tech accounts held by the view model and switch to it. The
 * constructor builds a single-column list in the full-width panel and wires the OK command and the
 * row click. Created then hides the unused buttons, disables OK and fills the list once the grid
 * is ready. Clicking a row stores the chosen account on the shared SystemViewModel and enables OK.
 * OK switches to that account, then either opens the password change view or connects under the
 * account's description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Login
{
    public class FieldTechView : SystemDetailViewBase
    {
        /// <summary>
        /// Width of the Description column. With more than eight accounts it is reduced by 13, for
        /// example to 411.
        /// </summary>
        private const double FieldTechAccountsListWidth = 424;
        private TableListView switchAccountListBoxCard;
        private readonly SystemViewModel viewModel;

        /// <summary>
        /// InitializeComponents must run before InitializeCommands, because InitializeCommands
        /// subscribes to RowClick on the list that InitializeComponents creates.
        /// </summary>
        public FieldTechView(SystemFlowViewModel systemFlowViewModel, SystemViewModel viewModel) : base("Choose a field tech", systemFlowViewModel, viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeComponents();
            this.InitializeCommands();
            PrimaryButton = this.OkButton;
        }

        /// <summary>
        /// IsBusy stays set while the accounts load. OK stays disabled until a row is clicked, so
        /// SwitchAccountModel is set before the OK command can run.
        /// </summary>
        public override async void Created()
        {
            base.Created();
            EditButton.Visibility = ENVisibility.Collapsed;
            this.TitleLabel.Text = SR.ChooseAccount;
            this.BackButton.Visibility = ENVisibility.Collapsed;
            this.OkButton.Content = new NLabel(SR.Choose);
            this.OkButton.Enabled = false;
            this.CancelButton.Visibility = ENVisibility.Collapsed;
            this.AddButton.Visibility = ENVisibility.Collapsed;
            this.IsBusy = true;
            IEnumerable<LightAccountModel> techFieldAccounts = this.viewModel.TechFieldAccounts();
            await LoadFieldTechAccounts(techFieldAccounts);
            this.IsBusy = false;
        }
        
        private void InitializeCommands()
        {
            this.Command(this.viewModel, m => new Action(async () =>
                {
                    await this.SwitchAccount(m);
                }))
                .ClickOn(this.OkButton);
            this.switchAccountListBoxCard.RowClick += this.SwitchAccountListBoxCard_RowClick;
        }

        private async Task LoadFieldTechAccounts(IEnumerable<LightAccountModel> techFieldAccounts)
        {
            // There is no timeout: the method only returns once Font is set, and Created keeps
            // IsBusy true until then.
            var readyFlag = this.switchAccountListBoxCard.TableGrid.Font;
            //waiting for grid to load...
            while (readyFlag == null)
            {
                await Task.Delay(1);
                readyFlag = this.switchAccountListBoxCard.TableGrid.Font;
            }

            // Materialized once, so the count check and the data source use the same array.
            var accounts = techFieldAccounts.ToArray();
            // Above eight accounts the Description column is 411 wide instead of 424; eight or
            // fewer use the full 424.
            if (accounts.Length > 8)
            {
                this.switchAccountListBoxCard.SetDataSource(accounts, builder =>
                {
                    builder
                        .Create(t => t.Description, null, true, ENColumnFreezeMode.None, true, null, FieldTechAccountsListWidth - 13, null, true, true);

                    // The Id column gets width 0, so only Description takes visible space.
                    builder.Create(t => t.Id, null, false, ENColumnFreezeMode.None, true, null, 0, null, true, true);
                });
            }
            else
            {
                this.switchAccountListBoxCard.SetDataSource(accounts, builder =>
                {
                    builder
                        .Create(t => t.Description, null, true, ENColumnFreezeMode.None, true, null, FieldTechAccountsListWidth, null, true, true);

                    builder.Create(t => t.Id, null, false, ENColumnFreezeMode.None, true, null, 0, null, true, true);
                });
            }
        }

        /// <summary>
        /// Switches to the selected account's Id. IsBusy is cleared before the password check, so
        /// it ends false whether the change password view opens or the connection proceeds.
        /// </summary>
        private async Task SwitchAccount(SystemViewModel m)
        {
            try
            {
                this.IsBusy = true;
                await m.FieldTechSwitchAccount(m.SwitchAccountModel.Id);
                this.IsBusy = false;
                if (this.viewModel.NeedToUpdatePassword())
                {
                    Navigation.PushView(() => new ChangePasswordView(SystemFlowViewModel, viewModel));
                    return;
                }
                // Connects under the chosen account's Description, whereas LoginView's direct path
                // passes null.
                this.SystemFlowViewModel.Connect(m.SwitchAccountModel.Description);
            }
            catch (Exception ex)
            {
                // A failure in either the switch or the connect clears busy and shows the message
                // along with the exception details.
                this.IsBusy = false;
                ApplicationContext.Current.WindowManager.ShowDetailedError(
                    SR.Error, ex.Message, ex);
            }
        }

        private void SwitchAccountListBoxCard_RowClick(object sender, object e)
        {
            this.OkButton.Enabled = true;
            // The row click argument is cast directly to LightAccountModel, so it must be the
            // bound row item.
            this.viewModel.SwitchAccountModel = (LightAccountModel)e;
        }

        /// <summary>
        /// Gives hovered list labels a tooltip and sets its content to the label text only when the
        /// label's desired width exceeds the list widget's width.
        /// </summary>
        private void SwitchAccountListBoxCard_ColumnMouseIn(object sender, NMouseOverChangeEventArgs e)
        {
            NLabel toolTipLabel = null;
            if (e.NewTarget is NLabel)
            {
                toolTipLabel = (NLabel)e.NewTarget;
            }
            else if (e.NewTarget.GetChildren()?.Items[0] is NLabel)
            {
                toolTipLabel = (NLabel)e.NewTarget.GetChildren()?.Items[0];
            }

            if (toolTipLabel != null)
            {
                // The tooltip is created once per label and reused on later hovers.
                if (toolTipLabel.Tooltip == null)
                {
                    toolTipLabel.Tooltip = new CTooltip
                    {
                        ContentType = ENTooltipContentType.Element,
                        ShowDuration = -1,
                        NextShowDelay = 0,
                        Position = ENTooltipPosition.ToRight,
                        ShowOnDisabled = true
                    };
                }

                if (toolTipLabel != null)
                {
                    if (toolTipLabel.DesiredWidth > this.switchAccountListBoxCard.GetWidget().Width)
                    {
                        ((CTooltip)toolTipLabel.Tooltip).SetContent(toolTipLabel.Text);
                        ((CTooltip)toolTipLabel.Tooltip).ShowDuration = -1;
                    }
                    else
                    {
                        ((CTooltip)toolTipLabel.Tooltip).ShowDuration = 0;
                    }
                }
            }
        }

        private void InitializeComponents()
        {
            // The list has no column headers or context menu, and horizontal scrolling appears
            // only when needed.
            this.switchAccountListBoxCard = new TableListView
            {
                DisplayColumnHeaders = false,
                HScrollMode = ENScrollMode.WhenNeeded,
                DisplayContextMenu = false
            };
            // The list replaces the center panel: only the full-width panel is shown, with its
            // inner panel hidden.
            this.CenterPanel.Visibility = ENVisibility.Collapsed;
            this.FullWidthPanel.Visibility = ENVisibility.Visible;
            this.FullWidthInnerPanel.Visibility = ENVisibility.Collapsed;
            this.FullWidthPanel.Add(this.switchAccountListBoxCard);
            this.switchAccountListBoxCard.ColumnMouseIn += this.SwitchAccountListBoxCard_ColumnMouseIn;
        }
    }
}
