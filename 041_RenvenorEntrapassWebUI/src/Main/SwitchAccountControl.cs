/*
 * Shows a switch-account panel with a tree of master accounts and their sub-accounts, loaded
 * asynchronously from the view model. Typing in the search box filters the tree. Double-clicking a
 * sub-account, or pressing the root button, switches the active account. A switch may first ask
 * for confirmation, raises a cancellable AccountChanging event, calls the view model, then updates
 * the workspace's ActiveAccount, the bound account name and the "Selected" highlight. It then
 * raises AccountChanged and reapplies menu permissions. Created must run after construction,
 * because it starts the account load and the operator-space restore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.Loader;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Main
{
    /// <summary>
    /// Its root widget is switchAccountPanel, which starts hidden. OpenSwitchAccountPanel shows it
    /// and ClosePanel hides it again.
    /// </summary>
    public class SwitchAccountControl : ControlBase
    {
        /// <summary>
        /// Holds CurrentAccount, which is bound one way to the currentAccount label and also
        /// returned by AccountName.
        /// </summary>
        private SwitchAccountViewModel viewModel;
        /// <summary>
        /// Hierarchy from the last load. It is read only in LoadAccountsListAsync, to decide
        /// whether anything can be switched to.
        /// </summary>
        private IEnumerable<MasterAccountFieldModel> accountsList;
        /// <summary>
        /// The sub-account item that currently carries the "Selected" user class. It is null while
        /// the root account (0) is active.
        /// </summary>
        private NTreeViewItem selectedAccountTreeViewItem;

        private NStackPanel switchAccountPanel;
        private NStackPanel headerPanel;
        private NStackPanel contentPanel;

        private AutoCompleteControl autoCompleteSearch;
        private NLabel switchAccountTitle;
        private NLabel currentAccount;
        private CLabelButton rootAccountButton;
        private CImageButton closePanel;
        private CTreeView accountsTreeView;
        private CH1Label noResultLabel;
        private NUserPanel accountLoader;
        private NSingleVisiblePanel singleVisibleResultPanel;


        /// <summary>
        /// InitializeComponent must run first: SetBindings and the handler hookups below use the
        /// widgets it creates.
        /// </summary>
        public SwitchAccountControl()
        {
            this.InitializeComponent();

            this.viewModel = new SwitchAccountViewModel();

            this.SetBindings();

            this.accountsTreeView.SelectedPathChanged += this.AccountsTreeView_SelectedPathChanged;
            this.rootAccountButton.Click += this.RootAccount_Click;
            this.closePanel.Click += this.ClosePanel_Click;
            this.autoCompleteSearch.FilterChanged += this.SearchBox_FilterChanged;
        }

        /// <summary>
        /// Raised by ClosePanel with the close event args as sender, not this control.
        /// </summary>
        public event EventHandler SwitchAccountClosed;
        /// <summary>
        /// Raised after a successful switch with the new account name, or with an empty string when
        /// returning to root.
        /// </summary>
        public event EventHandler<AccountChangedEventArgs> AccountChanged;
        /// <summary>
        /// Raised before any switch; a handler that sets Cancel stops the switch before anything
        /// changes.
        /// </summary>
        public event EventHandler<CancelEventArgs> AccountChanging;
        /// <summary>
        /// Raised when the loaded hierarchy offers nothing to switch to, or when the operator's
        /// Hattrix flag is not true.
        /// </summary>
        public event EventHandler SwitchAccountEmpty; 

        public string AccountName
        {
            get { return this.viewModel.CurrentAccount; }
        }

        /// <summary>
        /// Starts the account load without awaiting it, so it runs while the operator space loads.
        /// It is awaited only at the end.
        /// </summary>
        public override async void Created()
        {
            base.Created();

            // The loads below can end before they are awaited: the rest runs once the main tabs that
            // make this panel are built (they become MainTab, and listen to this panel, only afterwards).
            await Task.Yield();

            Task loadAccountsListTask = this.LoadAccountsListAsync();

            await ApplicationContext.Current.LoadOperatorSpace();

            // Restores the operator's saved tabs and floating windows once the operator space has
            // loaded.
            ApplicationContext.Current.MainTab.LoadOperatorSpace(ApplicationContext.Current.OperatorSpace.Tabs);
            List<WindowCustomization> floatingWindows = ApplicationContext.Current.OperatorSpace.FloatingWindows.ToList();
            ApplicationContext.Current.WindowManager.LoadOperatorSpaceFloatingWindows(floatingWindows);

            // ActiveAccount 0 is the root account, so "return to system" is only enabled while a
            // sub-account is active.
            this.rootAccountButton.Enabled = ApplicationContext.Current.OperatorService.Workspaces.ActiveAccount != 0;

            // LoadAccountsListAsync handles its own errors, so this await only waits for it to
            // finish.
            await loadAccountsListTask;
        }

        private void SetAccountNameAsRoot()
        {
            this.viewModel.CurrentAccount = SR.RootAccount;
        }

        private void SetBindings()
        {
            this.Binding(this.viewModel, m => m.CurrentAccount)
                .On(this.currentAccount, w => w.Text)
                .OneWay();
        }

        /// <summary>
        /// Each master item stays visible only if at least one child matches; matching masters are
        /// expanded, and all masters collapse when the filter is cleared. For example, with filter
        /// "ab", a master with children "Abc" and "Xyz" shows only "Abc" and is expanded. A master
        /// with no children is always hidden, and if no master survives, the no-results label
        /// replaces the tree.
        /// </summary>
        private void SearchBox_FilterChanged(object sender, AutoCompleteEventArgs e)
        {
            // Never changes, so every visible child marks its group as having results.
            bool showGroup = true;
            bool areResults = false;
            for (int masterAccountIndex = 0; masterAccountIndex < this.accountsTreeView.Items.Count; masterAccountIndex++)
            {
                bool areSubAccountResults = false;
                for (int accountIndex = 0; accountIndex < this.accountsTreeView.Items[masterAccountIndex].Items.Count; accountIndex++)
                {
                    var filterText = e.AutoSearchBoxText;
                    var subAccountItem = this.accountsTreeView.Items[masterAccountIndex].Items[accountIndex];
                    if (string.IsNullOrEmpty(filterText))
                    {
                        this.accountsTreeView.Items[masterAccountIndex].Items[accountIndex].Visibility = ENVisibility.Visible;
                        this.accountsTreeView.Items[masterAccountIndex].Visibility = ENVisibility.Visible;
                        areSubAccountResults |= showGroup;
                    }
                    else if (((NLabel)subAccountItem.Header.GetChildAt(0)).Text.ContainsIgnore(e.AutoSearchBoxText))
                    {
                        this.accountsTreeView.Items[masterAccountIndex].Items[accountIndex].Visibility = ENVisibility.Visible;
                        this.accountsTreeView.Items[masterAccountIndex].Visibility = ENVisibility.Visible;
                        areSubAccountResults |= showGroup;
                    }
                    else
                    {
                        this.accountsTreeView.Items[masterAccountIndex].Items[accountIndex].Visibility = ENVisibility.Hidden;
                    }
                }

                areResults |= areSubAccountResults;
                if (!areSubAccountResults)
                {
                    this.accountsTreeView.Items[masterAccountIndex].Visibility = ENVisibility.Hidden;
                    this.accountsTreeView.Items[masterAccountIndex].Expanded = false;
                }
                else if (e.AutoSearchBoxText != string.Empty)
                {
                    if (!this.accountsTreeView.Items[masterAccountIndex].Expanded)
                        this.accountsTreeView.Items[masterAccountIndex].Expanded = true;
                }
                else
                    this.accountsTreeView.Items[masterAccountIndex].Expanded = false;
            }

            if (areResults)
            {
                this.singleVisibleResultPanel.VisibleElement = this.accountsTreeView;
                this.noResultLabel.Visibility = ENVisibility.Hidden;
                this.accountsTreeView.Visibility = ENVisibility.Visible;
            }
            else
            {
                this.singleVisibleResultPanel.VisibleElement = this.noResultLabel;
                this.noResultLabel.Visibility = ENVisibility.Visible;
                this.accountsTreeView.Visibility = ENVisibility.Hidden;
            }
        }

        /// <summary>
        /// Clears any selection the tree view makes itself; the current account is shown through
        /// the "Selected" user class instead.
        /// </summary>
        private void AccountsTreeView_SelectedPathChanged(NValueChangeEventArgs arg)
        {
            if (arg.NewValue != null)
                this.accountsTreeView.SelectedItem = null;
        }

        /// <summary>
        /// Shows the loader while fetching; the finally block puts the tree back even after an
        /// error or an empty result. The tree is filled only when the operator's Hattrix flag is
        /// true and some master account, other than the operator's own AccountID, has a sub-account
        /// with a different Id. When that holds, every master account is added, not only the ones
        /// that passed the check.
        /// </summary>
        private async Task LoadAccountsListAsync()
        {
            try
            {
                this.singleVisibleResultPanel.VisibleElement = this.accountLoader;

                this.accountsList = await this.viewModel.GetAccountHierarchyAsync(this.CancellationToken);

                if (ApplicationContext.Current.SmartService.Operator.Hattrix == true)
                {
                    if (this.accountsList.Any(a =>
                        a.Id != ApplicationContext.Current.SmartService.Operator.AccountID.ToNullableInt32() && a.Accounts.Any(aa => aa.Id != ApplicationContext.Current.SmartService.Operator.AccountID.ToNullableInt32())))
                    {
                        foreach (MasterAccountFieldModel masterAccount in this.accountsList)
                        {
                            NTreeViewItem masterAccountItem = new NTreeViewItem(new NLabel(masterAccount.Description));
                            masterAccountItem.Tag = masterAccount;
                            masterAccountItem.MouseDown += this.MasterAccountItem_MouseDown;
                            masterAccountItem.AddUserClass("MasterAccount");

                            // Sub-accounts are sorted by Description; master accounts keep the
                            // order returned by the view model.
                            foreach (AccountFieldModel account in masterAccount.Accounts.ToList().OrderBy(a => a.Description))
                            {
                                var accountItem = new NTreeViewItem(new NLabel(account.Description));
                                try
                                {
                                    // If constructing the tooltip throws InvalidCastException, the
                                    // item is still added, only without a tooltip.
                                    accountItem.Tooltip = new CTooltip(SR.DoubleClickToSwitch) { FirstShowDelay = 1000, NextShowDelay = 1000, Position = ENTooltipPosition.BottomCenter }; ;
                                }
                                catch (InvalidCastException)
                                {

                                }
                                accountItem.Tag = account;

                                masterAccountItem.Items.Add(accountItem);

                                accountItem.MouseDown += this.AccountItem_MouseDownAsync;
                            }

                            this.accountsTreeView.Items.Add(masterAccountItem);
                        }
                    }
                    else
                    {
                        this.SwitchAccountEmpty?.Invoke(this, EventArgs.Empty);
                    }
                }
                else
                {
                    this.SwitchAccountEmpty?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception exc)
            {
                ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, exc.Message, exc);
            }
            finally
            {
                this.singleVisibleResultPanel.VisibleElement = this.accountsTreeView;
            }
        }

        /// <summary>
        /// Stops propagation so the tree view does not treat the click as a selection; any click
        /// toggles expansion.
        /// </summary>
        private void MasterAccountItem_MouseDown(NMouseButtonEventArgs arg)
        {
            arg.StopPropagation();

            NTreeViewItem masterAccountItem = (NTreeViewItem)arg.CurrentTargetNode;

            masterAccountItem.Expanded = !masterAccountItem.Expanded;
        }

        /// <summary>
        /// Async void handler, so all errors are caught here and shown in a dialog. A switch needs
        /// a double click (Clicks == 2) on an item that is not marked "Selected" and whose Id
        /// differs from the active account.
        /// </summary>
        private async void AccountItem_MouseDownAsync(NMouseButtonEventArgs arg)
        {
            arg.StopPropagation();

            try
            {
                var selectedAccount = (NTreeViewItem)arg.CurrentTargetNode;

                if (!selectedAccount.HasUserClass("Selected"))
                {
                    if (ApplicationContext.Current.OperatorService.Workspaces.ActiveAccount != ((AccountFieldModel)(selectedAccount.Tag)).Id)
                    {
                        if (arg.Clicks == 2)
                        {
                            await SwitchAccountAsync(() => SwitchAccountAsync(selectedAccount));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, exc.Message, exc);
            }
        }

        /// <summary>
        /// When the warning setting is on, doSwitch runs only if the result is Yes. The "don't show
        /// again" choice is saved whatever the answer, so ticking it and pressing No still turns
        /// the warning off.
        /// </summary>
        private async Task SwitchAccountAsync(Func<Task> doSwitch)
        {
            if (ApplicationContext.Current.AppConfig.DisplaySwitchAccountWarning)
            {
                NativeWindowViewModel windowViewModel =
                    ApplicationContext.Current.WindowManager.ShowWarningConfirmation(null, SR.SwitchAccount,
                        SR.SwitchAccountConfirmationMessage, SR.Yes, SR.No, showDontShowAgainCheckBox: true,
                        hasYesNoFooterButtons: true);

                if (windowViewModel.WindowResult == ENWindowResult.Yes)
                {
                    await doSwitch();
                }

                if (windowViewModel.Footer.DontShowAgainCheckBox.Checked)
                {
                    ApplicationContext.Current.AppConfig.DisplaySwitchAccountWarning = false;
                }
            }
            else
            {
                await doSwitch();
            }
        }

        /// <summary>
        /// A null item does nothing. The item is disabled and the view is busy while the view model
        /// call runs. If that call throws, nothing after the finally block runs, so ActiveAccount,
        /// the name and the highlight keep their old values.
        /// </summary>
        private async Task SwitchAccountAsync(NTreeViewItem selectedAccount)
        {
            if (selectedAccount != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                this.AccountChanging?.Invoke(this, args);

                if (args.Cancel) return;

                int loggedAccount = ((AccountFieldModel)(selectedAccount.Tag)).Id;

                selectedAccount.Enabled = false;
                this.View.IsBusy = true;
                try
                {
                    await this.viewModel.SwitchAccountAsync(loggedAccount);
                }
                finally
                {
                    // IsBusy and the disabled item are restored even if the view model call
                    // throws; the exception propagates to the caller's error dialog.
                    this.View.IsBusy = false;
                    selectedAccount.Enabled = true;
                }

                ApplicationContext.Current.OperatorService.Workspaces.ActiveAccount = loggedAccount;
                // Reads the same header NLabel that the search filter matches against.
                this.viewModel.CurrentAccount = ((NLabel)selectedAccount.Header.Content).Text;
                this.AccountChanged?.Invoke(this, new AccountChangedEventArgs(this.AccountName));

                // Moves the "Selected" class from the previous item so only one item carries it.
                if (this.selectedAccountTreeViewItem != null)
                    this.selectedAccountTreeViewItem.RemoveUserClass("Selected");

                this.selectedAccountTreeViewItem = selectedAccount;
                this.selectedAccountTreeViewItem.AddUserClass("Selected");

                // A sub-account is now active, so returning to root (0) becomes possible.
                this.rootAccountButton.Enabled = true;

                this.UpdateMenuItemPermissions();
            }
        }

        /// <summary>
        /// Does nothing while already at root (ActiveAccount 0). There is no finally block, so the
        /// catch must clear IsBusy itself when the view model call throws.
        /// </summary>
        private async Task SwitchRootAccountAsync()
        {
            try
            {
                if (ApplicationContext.Current.OperatorService.Workspaces.ActiveAccount != 0)
                {
                    CancelEventArgs args = new CancelEventArgs();
                    this.AccountChanging?.Invoke(this, args);

                    if (args.Cancel) return;

                    this.View.IsBusy = true;
                    await this.viewModel.SwitchAccountAsync(0);
                    this.View.IsBusy = false;

                    ApplicationContext.Current.OperatorService.Workspaces.ActiveAccount = 0;
                    this.SetAccountNameAsRoot();
                    this.rootAccountButton.Enabled = false;
                    // Root is reported with an empty name, while the label shows SR.RootAccount.
                    this.AccountChanged?.Invoke(this, new AccountChangedEventArgs(string.Empty));

                    if (this.selectedAccountTreeViewItem != null)
                    {
                        this.selectedAccountTreeViewItem.RemoveUserClass("Selected");
                        this.selectedAccountTreeViewItem = null;
                    }

                    this.UpdateMenuItemPermissions();
                }
            }
            catch (Exception exc)
            {
                this.View.IsBusy = false;
                ApplicationContext.Current.WindowManager.ShowDetailedError(SR.Error, exc.Message, exc);
            }
        }

        /// <summary>
        /// Menu entries depend on the active account, so permissions are reapplied after every
        /// switch.
        /// </summary>
        private void UpdateMenuItemPermissions()
        {
            ApplicationContext.Current.Menu.ReapplyPermission();

        }

        private void ClosePanel_Click(NEventArgs arg)
        {
            this.ClosePanel(arg);
        }

        /// <summary>
        /// Goes through the same confirmation wrapper as a sub-account switch.
        /// </summary>
        private async void RootAccount_Click(NEventArgs arg)
        {
            await SwitchAccountAsync(() => SwitchRootAccountAsync());

        }

        /// <summary>
        /// Only hides the panel; the tree and the search filter keep their state for the next
        /// OpenSwitchAccountPanel.
        /// </summary>
        private void ClosePanel(NEventArgs arg)
        {
            this.switchAccountPanel.Visibility = ENVisibility.Hidden;

            this.SwitchAccountClosed?.Invoke(arg, EventArgs.Empty);
        }

        /// <summary>
        /// The caller places this panel in the layout; it is hidden until OpenSwitchAccountPanel.
        /// </summary>
        public override NWidget GetWidget()
        {
            return this.switchAccountPanel;
        }

        /// <summary>
        /// Makes the panel built in InitializeComponent visible again after it starts hidden or
        /// after ClosePanel.
        /// </summary>
        public void OpenSwitchAccountPanel()
        {
            this.switchAccountPanel.Visibility = ENVisibility.Visible;
        }

        /// <summary>
        /// Builds a header (title with close button, then the search box and root button) above
        /// singleVisibleResultPanel. That panel holds the tree, the no-results label and the
        /// loader, and shows one of them at a time through VisibleElement. The loader's size
        /// follows its parent through the "$Parent" expressions, so it covers the whole result
        /// area.
        /// </summary>
        private void InitializeComponent()
        {
            this.switchAccountPanel = new NStackPanel();
            this.switchAccountPanel.AddUserClass("SwitchAccount");
            this.switchAccountPanel.AddUserClass("Dark");
            this.switchAccountPanel.Direction = ENHVDirection.TopToBottom;
            this.switchAccountPanel.FillMode = ENStackFillMode.Last;
            this.switchAccountPanel.FitMode = ENStackFitMode.Last;
            this.switchAccountPanel.Visibility = ENVisibility.Hidden;

            this.singleVisibleResultPanel = new NSingleVisiblePanel() { UserClass = "ResultContainer" };

            // Header Panel

            this.headerPanel = new NStackPanel();
            this.headerPanel.Direction = ENHVDirection.TopToBottom;
            this.headerPanel.FillMode = ENStackFillMode.Last;
            this.headerPanel.FitMode = ENStackFitMode.Center;
            this.headerPanel.UserClass = "Header";

            // First Line
            var switchAccountTitlePanel = new NStackPanel();
            switchAccountTitlePanel.Direction = ENHVDirection.LeftToRight;
            switchAccountTitlePanel.FillMode = ENStackFillMode.First;
            switchAccountTitlePanel.AddUserClass("HeaderFirstLine");
            switchAccountTitlePanel.AddUserClass("Separator");

            this.switchAccountTitle = new CH3Label(SR.SwitchAccount);
            this.closePanel = new CLabelSecondaryImageButton(CResources.Image_Various_align_left_normal_png)
            {
                InverseImage = CResources.Image_Various_align_left_inverse_png,
                InverseImageAlpha30 = CResources.Image_Various_align_left_inverse_30_png,
                PreferredSize = new NSize(20d, 20d),
                Margins = new NMargins(0, 2, 0, 0)
            };
            this.closePanel.ImageBox.PreferredSize = new NSize(20, 22);

            switchAccountTitlePanel.Add(this.switchAccountTitle);
            switchAccountTitlePanel.Add(this.closePanel);

            // Second Line
            var contentPanel = new NStackPanel();
            contentPanel.Direction = ENHVDirection.TopToBottom;
            contentPanel.VerticalPlacement = ENVerticalPlacement.Center;
            contentPanel.HorizontalPlacement = ENHorizontalPlacement.Center;
            this.currentAccount = new CH3Label(SR.CurrentAccount);
            this.currentAccount.AddUserClass("Italic");
            this.rootAccountButton = new CLabelButton(SR.ReturnToSystem) { UserClass = "RootAccount", Enabled = false };
            this.autoCompleteSearch = new AutoCompleteControl(null, null, SR.SearchHint);
            this.autoCompleteSearch.AutoSearchType = AutoSearchOption.OnTyping;
            contentPanel.Add(this.autoCompleteSearch);
            contentPanel.Add(this.rootAccountButton);

            this.headerPanel.Add(switchAccountTitlePanel);
            this.headerPanel.Add(contentPanel);

            // Results
            this.accountsTreeView = new CTreeView()
            {
                VScrollMode = ENScrollMode.Auto,
                HScrollMode = ENScrollMode.Disabled,
                NoScrollHAlign = ENNoScrollHAlign.Stretch,
                NoScrollVAlign = ENNoScrollVAlign.Stretch,
                HorizontalPlacement = ENHorizontalPlacement.Stretch,
                VerticalPlacement = ENVerticalPlacement.Center
            };
            this.noResultLabel = new CH1Label(SR.NoResultsFound) { UserClass = "NoResultLabel", Visibility = ENVisibility.Hidden };
            this.noResultLabel.AddUserClass("Italic");
            this.accountLoader = new NUserPanel()
            {
                X = 0,
                Y = 0
            };
            this.accountLoader.Add(new LoaderControl(this.accountLoader));
            this.accountLoader.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.Height");
            this.accountLoader.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width");

            this.singleVisibleResultPanel.Add(this.accountsTreeView);
            this.singleVisibleResultPanel.Add(this.noResultLabel);
            this.singleVisibleResultPanel.Add(this.accountLoader);


            this.switchAccountPanel.Add(this.headerPanel);
            this.switchAccountPanel.Add(this.singleVisibleResultPanel);
        }
    }
}
