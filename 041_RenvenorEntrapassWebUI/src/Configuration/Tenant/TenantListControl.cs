/*
 * Builds the tenant screen's widgets over its own TenantListControlViewModel: a searchable side
 * list of tenant groups, a title label, and a table of the selected group's tenants.
 * RefreshListAsync loads the groups and rebuilds the list. Each item is tagged with its group item
 * view model, and selecting an item sets the view model's SelectedTenantGroup. The view model's
 * SelectedTenantGroupChanged then drives RefreshTenantsAsync, which loads that group's tenants
 * into the table and selects the first one. The Bind methods let the hosting screen tie its own
 * panels and buttons to the view model's flags, and double-clicks on a group or tenant are passed
 * on as events.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nevron.Nov;
using Nevron.Nov.Grid;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.AutoComplete;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Configuration.Tenant
{
    /// <summary>
    /// The parts of the tenant screen over <see cref="TenantListControlViewModel"/>: the searchable
    /// list of tenant groups, the selected group's title and its table of tenants, and the
    /// bindings the screen puts on its buttons and panels.
    /// </summary>
    public class TenantListControl : ControlBase
    {
        /// <summary>
        /// Created in the constructor, before the widgets that bind to it, and exposed through
        /// ViewModel.
        /// </summary>
        private readonly TenantListControlViewModel viewModel;
        private NStackPanel mainPanel;

        public TenantListControl()
        {
            viewModel = new TenantListControlViewModel();
            InitializeComponents();
            // An async lambda: cancellation is swallowed so a cancelled load ends quietly, while
            // other exceptions are not caught here.
            viewModel.SelectedTenantGroupChanged += async (sender, args) =>
            {
                try
                {
                    await RefreshTenantsAsync();
                }
                catch (OperationCanceledException)
                {
                }
            };
        }

        /// <summary>
        /// Raised on a row double-click and carries that row's tenant model.
        /// </summary>
        public event EventHandler<TenantFieldModel> TenantTableItemDoubleClick;

        /// <summary>
        /// Raised on a group item double-click and carries that group's model.
        /// </summary>
        public event EventHandler<TenantGroupFieldModel> TenantGroupListItemDoubleClick;

        public TenantListControlViewModel ViewModel => viewModel;

        public TenantGroupFieldModel SelectedTenantGroup => viewModel.SelectedTenantGroup;

        public TenantFieldModel SelectedTenant => viewModel.SelectedTenant;

        public CListBox TenantGroupList { get; private set; }

        public CH1Label TenantGroupLabel { get; private set; }

        public AutoCompleteControl AutoComplete { get; private set; }

        public TableListView TenantListTable { get; private set; }

        public override NWidget GetWidget() => mainPanel;

        /// <summary>
        /// Reloads the tenant groups, selects the default (or first) one and lists its tenants.
        /// </summary>
        public async Task RefreshListAsync()
        {
            await viewModel.LoadTenantGroupsAsync(CancellationToken);
            // A new collection drops the items from any previous refresh. The list is then rebuilt
            // in the view model's order.
            TenantGroupList.Items = new NListBoxItemCollection();
            foreach (var group in viewModel.TenantGroups)
            {
                // The Tag holds the group item view model, which the Selection.Selected handler
                // reads back.
                var item = new NListBoxItem(new NLabel(group.TenantGroup.Description)) { Tag = group };
                item.MouseDown += args =>
                {
                    // Only a double-click raises the event. A single click reaches the view model
                    // through Selection.Selected.
                    if (args.ButtonEvent == ENMouseButtonEvent.DoubleClick)
                        TenantGroupListItemDoubleClick?.Invoke(this, group.TenantGroup);
                };
                TenantGroupList.Items.Add(item);
                // One-way visibility lets the view model hide an item without removing it from the
                // list.
                Binding(group, m => m.IsVisible).On(item, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();
            }

            // Runs only after every item has been added to the list.
            viewModel.SelectDefaultOrFirstTenantGroup();
        }

        public async Task DeleteTenantGroup()
        {
            // Requires a selected group. This method does not reload the group list.
            await viewModel.DeleteTenantGroupAsync(viewModel.SelectedTenantGroup.Id, CancellationToken);
        }

        public void BindWidgetVisibilityToTenantGroupInSystem(NWidget widget) =>
            Binding(viewModel, m => m.IsTenantGroupInSystem).On(widget, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

        public void BindWidgetVisibilityToNoTenantGroupInSystem(NWidget widget) =>
            Binding(viewModel, m => m.IsNoTenantGroupInSystem).On(widget, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

        public void BindWidgetVisibilityToNoResults(NWidget widget) =>
            Binding(viewModel, m => m.NoResultsFound).On(widget, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

        public void BindWidgetVisibilityToNoTenantGroupSelected(NWidget widget) =>
            Binding(viewModel, m => m.NoTenantGroupSelectedMessageDisplay).On(widget, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

        public void BindWidgetVisibilityToTenantGroupSelected(NWidget widget) =>
            Binding(viewModel, m => m.TenantGroupSelected).On(widget, w => w.Visibility).Converter(new BooleanToENVisibilityConverter()).OneWay();

        /// <summary>
        /// The tenant group list's Add follows the operator's right only.
        /// </summary>
        public void BindWidgetEnabledToAccessRights(NWidget widget, TenantActionType action) =>
            Binding(viewModel, m => m.EnableAdd).On(widget, w => w.Enabled).OneWay();

        public void BindWidgetEnabledToTenantSelected(NWidget widget, TenantActionType action) =>
            Binding(viewModel, m => m.EnableTenantEdit).On(widget, w => w.Enabled).OneWay();

        /// <summary>
        /// The actions on the selected tenant group: Add adds a tenant to it, the others act on the group.
        /// </summary>
        public void BindWidgetEnabledToTenantGroupSelected(NWidget widget, TenantActionType action)
        {
            // An action with no case leaves the widget unbound.
            switch (action)
            {
                case TenantActionType.Add:
                    Binding(viewModel, m => m.EnableTenantAdd).On(widget, w => w.Enabled).OneWay();
                    break;
                case TenantActionType.Edit:
                    Binding(viewModel, m => m.EnableEdit).On(widget, w => w.Enabled).OneWay();
                    break;
                case TenantActionType.Duplicate:
                    Binding(viewModel, m => m.EnableDuplicate).On(widget, w => w.Enabled).OneWay();
                    break;
                case TenantActionType.Delete:
                    Binding(viewModel, m => m.EnableDelete).On(widget, w => w.Enabled).OneWay();
                    break;
            }
        }

        private async Task RefreshTenantsAsync()
        {
            await viewModel.LoadTenantListAsync(CancellationToken);
            // OrEmptyIfNull gives an empty table when Tenants is null. The name column is frozen
            // at the head, so it stays in view while the others scroll.
            TenantListTable.SetDataSource(viewModel.Tenants.OrEmptyIfNull(), builder =>
            {
                builder.Create(t => t.Name, SR.TenantName, true, ENColumnFreezeMode.Head, false, null);
                builder.Create(t => t.TenantId, SR.Tenant, true, ENColumnFreezeMode.None, false, null);
                builder.Create(t => t.PhoneNumber, SR.PhoneNumber, true, ENColumnFreezeMode.None, false, null);
                builder.Create(t => t.Schedule.Description, SR.Schedule, true, ENColumnFreezeMode.None, false, null);
            });
            // Table and view model get the same tenant so they agree. With no tenants this is
            // null, which clears the selection.
            var tenant = viewModel.GetFirstOrDefaultTenant();
            TenantListTable.SelectedObject = tenant;
            viewModel.SelectedTenant = tenant?.Tenant;
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel();
            TenantGroupLabel = new CH1Label();
            Binding(viewModel, m => m.TenantGroupTitle).On(TenantGroupLabel, w => w.Text).OneWay();

            AutoComplete = CreateControl(() => new AutoCompleteControl(null, null, SR.SearchHint));
            // Two-way, so typing updates FilterText and a change in the view model updates the
            // text box.
            Binding(viewModel, m => m.FilterText).On(AutoComplete.TextBox, w => w.Text).TwoWay();

            TenantGroupList = new CListBox
            {
                Selection = new NListBoxSelection { Mode = ENSelectionMode.Single },
                HScrollMode = ENScrollMode.Never,
                UserClass = "ListBoxSideBar"
            };
            // Items whose Tag is not a group item view model are ignored. DefaultSelection is set
            // before SelectedTenantGroup, so it is already in place when the selection change
            // starts the tenant reload.
            TenantGroupList.Selection.Selected += args =>
            {
                if (args.Item.Tag is TenantGroupListItemViewModel group)
                {
                    viewModel.DefaultSelection = group.TenantGroup.Id;
                    viewModel.SelectedTenantGroup = group.TenantGroup;
                }
            };

            TenantListTable = CreateControl(() => new TableListView());
            TenantListTable.SelectionMode = ENSelectionMode.Single;
            TenantListTable.DisplayContextMenu = false;
            // A click outside any row leaves ClickedObject null, which clears SelectedTenant.
            Command(() =>
            {
                viewModel.SelectedTenant = (TenantListTable.ClickedObject as TenantTableItemViewModel)?.Tenant;
            }).OnRowClick(TenantListTable);
            // Rows that are not tenant item view models raise nothing.
            TenantListTable.RowDoubleClick += (sender, row) =>
            {
                if (row is TenantTableItemViewModel item)
                    TenantTableItemDoubleClick?.Invoke(this, item.Tenant);
            };
        }
    }
}
