/*
 * Builds the customize step of a card holder report as two sections, a column selector and then a
 * filter editor, both built around one CardHolderReportViewModel. Callers place only the outer
 * panel that GetWidget returns. Every other public method forwards to one of the two child
 * controls. Those controls exist only once InitializeComponents has run, so the constructor builds
 * them before anything else can be called.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder
{
    using global::Renvenor.Entrapass.Web.NOV;
    using Nevron.Nov.UI;
    using Renvenor.Entrapass.Web.UI.Controls;
    using Nevron.Nov;
    using Nevron.Nov.Dom;
    using Nevron.Nov.Entrapass;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.Text;
    using Renvenor.Entrapass.SmartService.Client;
    using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
    using Renvenor.Entrapass.Web.UI.Controls.TableListView;
    using Renvenor.Entrapass.Web.UI.Mvvm;
    using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
    using Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder.Customize;
    using Renvenor.Entrapass.Web.UI.Resources;
    using System.Collections.Generic;

    public class CustomizeControl : ControlBase
    {
        /// <summary>
        /// Passed unchanged to both child controls, so both sections work on the same view model
        /// instance.
        /// </summary>
        private readonly CardHolderReportViewModel viewModel;

        private NStackPanel contentStackPanel;

        private NStackPanel customizeSelectColumnsStackPanel;

        private NStackPanel customizeFiltersStackPanel;

        private Customize.FiltersControl customizeFiltersControl;

        private Customize.SelectColumnsControl customizeSelectColumnsControl;

        public CustomizeControl(CardHolderReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeComponents();
        }

        public override NWidget GetWidget()
        {
            return this.contentStackPanel;
        }

        /// <summary>
        /// Loads only the filters section; the column selector has no load step here and is driven
        /// through LoadReportTableControl instead.
        /// </summary>
        internal void LoadData()
        {
            this.customizeFiltersControl.LoadData();
        }

        /// <summary>
        /// Menu items and column display order both come from the column selector, so they reflect
        /// whatever that section currently holds.
        /// </summary>
        public IEnumerable<ContextMenuItemModelBase> GetMenuItems()
        {
            return this.customizeSelectColumnsControl.GetMenuItems();
        }

        public IEnumerable<TableListColumn> GetColumnDisplayOrder()
        {
            return this.customizeSelectColumnsControl.GetColumnDisplayOrder();
        }

        public void LoadReportTableControl()
        {
            this.customizeSelectColumnsControl.LoadReportTableControl();
        }

        private void InitializeComponents()
        {
            this.contentStackPanel = new NStackPanel { UserClass = "CardHolderReportCustomizeContainer" };

            this.customizeSelectColumnsStackPanel = new NStackPanel
            {
            };
            this.customizeFiltersStackPanel = new NStackPanel
            {
                UserClass = "CardHolderReportCustomizeFilters",
            };

            // Both children are built through the inherited CreateControl with a factory lambda
            // and get the same view model; they must be assigned before the Add calls below use
            // them.
            this.customizeSelectColumnsControl = this.CreateControl(() => new Customize.SelectColumnsControl(this.viewModel));
            this.customizeFiltersControl = this.CreateControl(() => new Customize.FiltersControl(this.viewModel));

            this.customizeSelectColumnsStackPanel.Add(this.customizeSelectColumnsControl);

            this.customizeFiltersStackPanel.Add(this.customizeFiltersControl);

            // Adding the column panel before the filters panel sets their order in the container:
            // columns first, then filters.
            this.contentStackPanel.Add(this.customizeSelectColumnsStackPanel);
            this.contentStackPanel.Add(this.customizeFiltersStackPanel);
        }
    }
}
