/*
 * Builds a tenant-linking picker: a searchable list of tenant groups on the left and a table of
 * the chosen group's tenants on the right, with a Link/Cancel footer. Construction builds the
 * layout and, unless read-only, loads the groups asynchronously and selects the first one, whose
 * selection handler loads the table. Clicking a row stores its tenant id for quick edit and
 * enables Link only if that tenant is not already linked. LinkedTenants is the state shared by all
 * paths: linking adds to it and greys the row, every table load greys rows found in it, and
 * UnlinkTenant removes a tenant and re-enables its row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Grid;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Configuration.Tenant;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Tenant
{
    public class TenantListControl : ControlBase
    {
        /// <summary>
        /// Holds the selected group id, the clicked tenant id and the loaded group and tenant lists
        /// that the handlers read.
        /// </summary>
        private TenantListViewModel viewModel;
        private TenantWindowView tenantWindowView;
        /// <summary>
        /// When true, groups are never loaded, so the list and table stay empty and Quick Add stays
        /// disabled.
        /// </summary>
        private bool readOnly;
        private NDockPanel mainPanel;
        private NDockPanel innerDockPanel;
        private NStackPanel leftPanel;
        private NStackPanel rightPanel;
        private NStackPanel stackPanel;
        private NStackPanel footerPanel;
        private NStackPanel footerButtonPanel;
        private AutoCompleteControl autoCompleteControl;
        private NListBox tenantGroupListBox;
        private CLabelButton quickAddButton;
        private CLabelButton quickEditButton;
        private COkCancel okCancelButton;
        private TableListView table;
        /// <summary>
        /// Placeholder entry appended after the real groups; it stays null until the groups have
        /// loaded.
        /// </summary>
        private List<NListBoxItem> listBoxItems;
        private NLabel tenantListSelectedLabel;
        private NListBoxItem noResultsItem;

        public TenantListControl(bool readOnly = false)
        {
            this.viewModel = new TenantListViewModel();
            this.readOnly = readOnly;
            // The property has no initializer, so this always starts the control with an empty
            // list before the layout is built.
            if (this.LinkedTenants == null)
            {
                this.LinkedTenants = new List<SmartService.Client.Business.Models.Tenants.TenantFieldModel>();
            }
            // MainInterface is async void, so the constructor returns before the group list has
            // finished loading.
            this.InitializeComponent();
        }

		/// <summary>
		/// Raised by both Link and Cancel with the clicked button's event args; the two buttons
		/// differ in the Tag values set in MainInterface.
		/// </summary>
		public event EventHandler<NEventArgs> ReturnEvent;

        /// <summary>
        /// Mirrors the view model's selected group id; it stays null until a group is selected or a
        /// table load runs.
        /// </summary>
        public int? GroupId { get; private set; }

        public List<SmartService.Client.Business.Models.Tenants.TenantFieldModel> LinkedTenants { get; set; }

        public override NWidget GetWidget() => this.mainPanel;

        private void LinkButton_Click(NEventArgs arg)
        {
            // The table uses single selection, so this loop handles at most one row.
            for (int i = 0; i < this.table.TableGrid.Selection.SelectedCount; i++)
            {
                var selectedTenant = (TenantTableItemViewModel)this.table.TableGrid.Selection.SelectedItems[i].Tag;
                // The Id check keeps a tenant from being added twice when it is already linked.
                if (!this.LinkedTenants.Exists(q => q.Id == selectedTenant.Tenant.Id))
                {
                    // Only the id, name and first phone number are copied into the linked entry;
                    // pin and schedule are not carried over.
                    var linkTenant = new SmartService.Client.Business.Models.Tenants.TenantFieldModel
                    {
                        Id = selectedTenant.Tenant.Id,
                        TenantName = selectedTenant.Name,
                        FirstPhoneNumber = selectedTenant.PhoneNumber
                    };
                    this.LinkedTenants.Add(linkTenant);
                }

                // The row is found by the item's position in the data source, so the same item
                // stays greyed until UnlinkTenant or a table reload.
                var index = this.table.DataSource.IndexOf(this.table.TableGrid.Selection.SelectedItems[i].Tag);
                this.table.DisableRow(index);
            }
            // Link stays off until another row that is not yet linked is clicked.
            this.okCancelButton.OkButton.Enabled = false;
            this.ReturnEvent?.Invoke(this, arg);
        }

        private void CancelButton_Click(NEventArgs arg)
        {
            this.ReturnEvent?.Invoke(this, arg);
        }

        private void QuickAdd_Click(NEventArgs arg)
        {
            // Opens for the currently selected group; TenantGroupId is always set by then, because
            // Quick Add is only enabled after groups load.
            this.tenantWindowView = TenantWindowView.OpenAddControlWindow(this.GetCurrentTenantGroup());
            if (this.tenantWindowView.NativeWindowViewModel.WindowResult == ENWindowResult.Ok)
            {
                // Reloads the selected group so the new or edited tenant appears; Quick Edit is
                // turned off until a row is clicked again.
                this.InitializeTableAsync();
                this.quickEditButton.Enabled = false;
            }
        }

        private void QuickEdit_Click(NEventArgs arg)
        {
            // Uses the tenant id stored by the most recent row click.
            this.tenantWindowView = TenantWindowView.OpenEditControlWindow(this.GetCurrentTenantGroup(), this.viewModel.TenantId);
            if (this.tenantWindowView.NativeWindowViewModel.WindowResult == ENWindowResult.Ok)
            {
                this.InitializeTableAsync();
                this.quickEditButton.Enabled = false;
            }
        }

        private void AutoCompleteControl_TextBoxChanged(object sender, AutoCompleteEventArgs e)
        {
            var search = true;
            // found becomes true as soon as any item matches, because search is always true.
            var found = false;
            // The loop also covers the placeholder item, since it sits in the same Items
            // collection; its state is set again below.
            for (int i = 0; i < this.tenantGroupListBox.Items.Count; i++)
            {
                if (this.tenantGroupListBox.Items[i].Text.ContainsIgnore(e.AutoSearchBoxText))
                {
                    this.tenantGroupListBox.Items[i].Visibility = ENVisibility.Visible;
                    found |= search;
                }
                else
                {
                    this.tenantGroupListBox.Items[i].Visibility = ENVisibility.Collapsed;
                }
            }

            // Before the groups have loaded, or in read-only mode, there is no placeholder, so
            // only the filtering is applied.
            if (this.noResultsItem == null)
            {
                return;
            }

            if (!found)
            {
                this.noResultsItem.Visibility = ENVisibility.Visible;
                return;
            }
            this.noResultsItem.Visibility = ENVisibility.Collapsed;
        }

        private void Table_RowClick(object sender, object e)
        {
            var tenantSelected = (TenantTableItemViewModel)e;
            var tenantId = tenantSelected.Tenant.Id;
            this.viewModel.TenantId = tenantId;
            this.quickEditButton.Enabled = true;
            this.okCancelButton.OkButton.Enabled = true;
            // Link is enabled only when the clicked tenant is not already in LinkedTenants; for
            // example, clicking an already linked tenant leaves it disabled.
            var tenant = this.LinkedTenants.Find(q => q.Id.Equals(tenantId));
            this.okCancelButton.OkButton.Enabled = tenant == null ? true : false;
        }

        public void UnlinkTenant(int tenantId)
        {
            var tenant = this.LinkedTenants.Find(q => q.Id == tenantId);
            this.LinkedTenants.Remove(tenant);

            // Only rows of the group currently shown are re-enabled; if the tenant belongs to
            // another group, the list change is enough, because DisableLinkedTenants will skip it
            // on the next load.
            for (int i = 0; i < this.table.DataSource.Count; i++)
            {
                if (tenant.Id == ((TenantTableItemViewModel)this.table.DataSource[i]).Tenant.Id)
                {
                    this.table.EnableRow(i);
                    this.okCancelButton.OkButton.Enabled = true;
                }
            }
        }

        private void TenantGroupListBox_Selected(NSelectEventArgs<NListBoxItem> arg)
        {
            // The group is matched by display name, so if two groups share a name, the first one
            // in the list wins.
            this.viewModel.TenantGroupId = this.viewModel.TenantGroup.Find(q => q.PrimaryName.Equals(arg.Item.Text)).Id;
            this.GroupId = this.viewModel.TenantGroupId;
            this.InitializeTableAsync();
            // A new group clears any row choice, so both row-dependent buttons are turned off
            // until a row is clicked.
            this.okCancelButton.OkButton.Enabled = false;
            this.quickEditButton.Enabled = false;
        }

        /// <summary>
        /// Loads the selected group's tenants into the table and greys the linked ones; it is async
        /// void, so callers continue before the data arrives.
        /// </summary>
        private async void InitializeTableAsync()
        {
            try
            {
                // Zero means no group has been chosen yet, so the first loaded group is used.
                if (this.viewModel.TenantGroupId == 0)
                {
                    this.viewModel.TenantGroupId = this.viewModel.TenantGroup[0].Id;
                }

                this.GroupId = this.viewModel.TenantGroupId;
                // The list box index equals the group's index because InitializeSearchBoxAsync
                // adds one item per group in the same order and appends the placeholder last.
                this.tenantListSelectedLabel.Text = $"{SR.TenantsColon} {this.tenantGroupListBox.Items[this.viewModel.TenantGroup.FindIndex(q => q.Id == this.viewModel.TenantGroupId)].Text}";
                await this.viewModel.GroupAsync(this.viewModel.TenantGroupId);
                // The columns are rebuilt on every load; the name column is frozen on the left so
                // it stays visible while the others scroll.
                this.table.SetDataSource(this.viewModel.TenantList.ToArray(),
                    b =>
                    {
                        b.Create(p => p.Name,
                                     SR.TenantName,
                                     allowResize: true,
                                     freezeMode: ENColumnFreezeMode.Left);
                        b.Create(p => p.TenantId,
                                     SR.ID,
                                     allowResize: true,
                                     freezeMode: ENColumnFreezeMode.None);
                        b.Create(p => p.Pin,
                                     SR.Pin,
                                     allowResize: true,
                                     freezeMode: ENColumnFreezeMode.None);
                        b.Create(p => p.PhoneNumber,
                                     SR.PhoneNumber,
                                     allowResize: true,
                                     freezeMode: ENColumnFreezeMode.None);
                        b.Create(p => p.Schedule.Description,
                                     SR.AccessSchedule,
                                     allowResize: true,
                                     freezeMode: ENColumnFreezeMode.None);
                    });

                this.table.RowClick += this.Table_RowClick;
                if (this.LinkedTenants != null)
                {
                    // Run after SetDataSource, so row indices match the newly loaded tenants.
                    this.DisableLinkedTenants();
                }
            }
            catch (OperationCanceledException) { }
        }

        public SmartService.Client.Business.Models.Tenants.TenantGroupModel GetCurrentTenantGroup()
        {
            // Returns null when no group matches the stored id, for example when it is still zero.
            return this.viewModel.TenantGroup.Find(q => q.Id == this.viewModel.TenantGroupId);
        }

        /// <summary>
        /// Greys every row of the current table whose tenant id is in LinkedTenants, so earlier
        /// links stay visible across group changes.
        /// </summary>
        private void DisableLinkedTenants()
        {
            for (int i = 0; i < this.table.DataSource.Count; i++)
            {
                var tenant = (TenantTableItemViewModel)this.table.DataSource[i];
                if (this.LinkedTenants.Exists(q => q.Id == tenant.Tenant.Id))
                {
                    this.table.DisableRow(i);
                }
            }
        }

        public NLabel TitleLabel { get; set; }
        /// <summary>
        /// Creates the container panels; MainInterface then fills them and starts the data load.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new NDockPanel()
            {
                BackgroundFill = new NColorFill(ThemeColors.LightestGrey),
                HorizontalPlacement =  ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top,
                MinWidth = 1050
            };

            this.stackPanel = new NStackPanel()
            {
                BackgroundFill = new NColorFill(NColor.White),
                Margins = new NMargins(20, 0, 20, 0),
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };

            this.innerDockPanel = new NDockPanel()
            {
                HorizontalSpacing = 30,
                Margins = new NMargins(15, 15),
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalPlacement = ENVerticalPlacement.Fit
            };

            this.leftPanel = new NStackPanel()
            {
                MaxWidth = 235,
                VerticalSpacing = 15,
                BorderThickness = new NMargins(0, 0, 1, 0),
                Border = NBorder.CreateFilledBorder(ThemeColors.LightGrey),
                Padding = new NMargins(0, 0, 30, 0)
            };

            this.rightPanel = new NStackPanel()
            {
                VerticalSpacing = 10,
                FitMode = ENStackFitMode.Last,
                Border = new NBorder()
            };

            this.footerPanel = new NStackPanel()
            {
                UserClass = "Footer"
            };

            this.footerButtonPanel = new NStackPanel()
            {
                Direction = ENHVDirection.RightToLeft,
                HorizontalSpacing = 10,
                Margins = new NMargins(0, 0, 10, 0),
                HorizontalPlacement = ENHorizontalPlacement.Right
            };

            this.MainInterface();
        }

        /// <summary>
        /// Builds the widgets, wires their handlers and assembles the panels, then loads the groups
        /// unless the control is read-only.
        /// </summary>
        public async void MainInterface()
        {
            var tenantListLabel = new CH3Label(SR.TenantList);

            this.tenantListSelectedLabel = new CH3Label();

            this.quickAddButton = new CLabelButton(SR.QuickAdd);
            this.quickAddButton.Click += this.QuickAdd_Click;
            // Kept disabled until at least one group has loaded, because Quick Add needs a current
            // group.
            this.quickAddButton.Enabled = false;

            this.quickEditButton = new CLabelButton(SR.QuickEdit);
            this.quickEditButton.Enabled = false;
            this.quickEditButton.Click += this.QuickEdit_Click;

            this.tenantGroupListBox = new NListBox()
            {
                VerticalPlacement = ENVerticalPlacement.Top
            };
            this.autoCompleteControl = new AutoCompleteControl(null, null, SR.SearchHint)
            {
                AutoSearchType = AutoSearchOption.OnTyping,
            };
            // Filtering is done on the client over the group names already loaded, on each
            // keystroke.
            this.autoCompleteControl.FilterChanged += this.AutoCompleteControl_TextBoxChanged;

            var levelSearchBoxPanel = new NStackPanel()
            {
                Direction = ENHVDirection.RightToLeft,
                FillMode = ENStackFillMode.Middle,
            };

            levelSearchBoxPanel.Add(this.tenantListSelectedLabel);

            var quickTenantButtonPanel = new NStackPanel()
            {
                Direction = ENHVDirection.RightToLeft,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                HorizontalSpacing = 5,
            };

            quickTenantButtonPanel.Add(this.quickAddButton);
            quickTenantButtonPanel.Add(new NLabel("|"));
            quickTenantButtonPanel.Add(this.quickEditButton);
            levelSearchBoxPanel.Add(quickTenantButtonPanel);

            this.table = new TableListView()
            {
                SelectionMode = ENSelectionMode.Single,
                DisplayContextMenu = false,
                OperatorSpaceTableKey = "CardholderTenatListView"
            };

            this.table.AllowReorderColumns = true;

            // Both footer buttons start in the state set below: Link disabled until a row that is
            // not yet linked is clicked.
            this.okCancelButton = new COkCancel(SR.Link);

            this.okCancelButton.OkButton.Tag = SR.Link;
            this.okCancelButton.OkButton.Enabled = false;
            this.okCancelButton.OkButton.Click += this.LinkButton_Click;
            
            this.okCancelButton.CancelButton.Tag = SR.Cancel;
            this.okCancelButton.CancelButton.Click += this.CancelButton_Click;

            this.footerButtonPanel.Add(this.okCancelButton);
            this.footerPanel.Add(this.footerButtonPanel);
            this.leftPanel.Add(tenantListLabel);
            this.leftPanel.Add(this.autoCompleteControl);
            this.leftPanel.Add(this.tenantGroupListBox);
            this.rightPanel.Add(levelSearchBoxPanel);
            this.rightPanel.Add(this.table);

            this.innerDockPanel.Add(this.leftPanel, ENDockArea.Left);
            this.innerDockPanel.Add(this.rightPanel, ENDockArea.Center);
            this.stackPanel.Add(this.innerDockPanel);

            // Public so the host can retitle the panel.
            this.TitleLabel = new CH2Label(SR.LinkTenant) { Margins = new NMargins(20, 15) };

            this.mainPanel.Add(this.TitleLabel, ENDockArea.Top);
            this.mainPanel.Add(this.stackPanel, ENDockArea.Center);
            this.mainPanel.Add(this.footerPanel, ENDockArea.Bottom);
            if (!this.readOnly)
            {
                // Any OperationCanceledException is caught inside InitializeSearchBoxAsync, so
                // cancelling via the control's token just leaves the list partly filled.
                await this.InitializeSearchBoxAsync();
            }
        }

        private async Task InitializeSearchBoxAsync()
        {
            try
            {
                this.tenantGroupListBox.Items.Clear();
                // Subscribed before the first item is selected, so the automatic selection below
                // loads the first group's table.
                this.tenantGroupListBox.Selection.Selected += this.TenantGroupListBox_Selected;
                await this.viewModel.GroupListAsync(this.CancellationToken);

                for (int i = 0; i < this.viewModel.TenantGroup.Count; i++)
                {
                    this.tenantGroupListBox.Items.Add(new NListBoxItem(this.viewModel.TenantGroup[i].PrimaryName));
                }

                if (this.tenantGroupListBox.Items.Count > 0)
                {
                    // Selecting the first group fires TenantGroupListBox_Selected, which sets the
                    // group id and starts the table load.
                    this.tenantGroupListBox.Selection.SingleSelect(this.tenantGroupListBox.Items[0]);
                    this.quickAddButton.Enabled = true;
                }

                // Added after the groups, so the group indices used by InitializeTableAsync stay
                // aligned; it is disabled so it cannot be selected as a group.
                this.noResultsItem = new NListBoxItem(SR.NoResultsFound)
                {
                    Visibility = ENVisibility.Collapsed,
                    Enabled = false
                };

                this.tenantGroupListBox.Items.Add(this.noResultsItem);
            }
            catch (OperationCanceledException) { }
        }
    }
}
