/*
 * Assembles the report-type step of a card holder report: a selector for the kind of report,
 * followed by a panel holding the door, card type and access level option controls. The visibility
 * of that panel and of each option control follows flags on the shared view model, so the view
 * model decides which options show for the chosen type. The constructor must build the widgets
 * before wiring the bindings, because every binding targets a widget read from a field set in
 * InitializeComponents.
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
    using Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder.ReportType;
    using Renvenor.Entrapass.Web.UI.Resources;

    public class ReportTypeControl : ControlBase
    {
        /// <summary>
        /// Passed to every child control and used as the source of all four bindings.
        /// </summary>
        private CardHolderReportViewModel viewModel;
        private NStackPanel contentStackPanel;
        private ReportTypeSelectorControl cardHolderReportTypeSelectorControl;
        private CommonControls.DeviceControl cardHolderDoorReportTypeControl;
        private CardTypeControl cardHolderCardTypeReportTypeControl;
        private AccessLevelControl cardHolderAccessLevelReportTypeControl;
        private NStackPanel reportTypeControlStackPanel;

        public ReportTypeControl(CardHolderReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeComponents();
            // Runs after InitializeComponents because the bindings call GetWidget on the child
            // control fields, which are null until then.
            this.InitializeBindings();
        }

        private void InitializeBindings()
        {
            // The container's visibility hides or shows all three option controls together, on top
            // of each control's own visibility flag below.
            this.Binding(this.viewModel, v => v.ReportTypeVisibility).On(this.reportTypeControlStackPanel, w => w.Visibility).OneWay();

            this.Binding(this.viewModel, v => v.DoorReportTypeVisibility).On(this.cardHolderDoorReportTypeControl.GetWidget(), w => w.Visibility).OneWay();

            this.Binding(this.viewModel, v => v.CardTypeReportTypeVisibility).On(this.cardHolderCardTypeReportTypeControl.GetWidget(), w => w.Visibility).OneWay();

            this.Binding(this.viewModel, v => v.AccessLevelReportTypeVisibility).On(this.cardHolderAccessLevelReportTypeControl.GetWidget(), w => w.Visibility).OneWay();
        }

        public override NWidget GetWidget()
        {
            return this.contentStackPanel;
        }

        public void LoadData()
        {
            // Only the door control is handed data, the view model's CheckedDoorsBySites as it
            // stands at this call; the other two load without arguments.
            this.cardHolderDoorReportTypeControl.LoadData(this.viewModel.CheckedDoorsBySites);
            this.cardHolderCardTypeReportTypeControl.LoadData();
            this.cardHolderAccessLevelReportTypeControl.LoadData();
        }

        private void InitializeComponents()
        {

            this.contentStackPanel = new NStackPanel
            {
                UserClass = "StackPanelBackgroundColorLightestGrey",
                HorizontalPlacement = ENHorizontalPlacement.Fit
            };

            this.cardHolderReportTypeSelectorControl = this.CreateControl(() => new ReportTypeSelectorControl(this.viewModel));
            // The door options reuse the shared DeviceControl, labelled through resource strings
            // for choosing doors, selecting all doors and the message for a component with no
            // doors.
            this.cardHolderDoorReportTypeControl = this.CreateControl(() => new CommonControls.DeviceControl(this.viewModel, Renvenor.Entrapass.Web.UI.Resources.SR.ChooseDoor, Renvenor.Entrapass.Web.UI.Resources.SR.SelectAllDoors, Renvenor.Entrapass.Web.UI.Resources.SR.ThisComponentHasNoDoors));
            this.cardHolderCardTypeReportTypeControl = this.CreateControl(() => new CardTypeControl(this.viewModel));
            this.cardHolderAccessLevelReportTypeControl = this.CreateControl(() => new ReportType.AccessLevelControl(this.viewModel));

            this.contentStackPanel.Add(this.cardHolderReportTypeSelectorControl);

            this.reportTypeControlStackPanel = new NStackPanel
            {
                UserClass = "CardHolderReportTypeSelectorContainer"
            };
            this.reportTypeControlStackPanel.Add(this.cardHolderDoorReportTypeControl);
            this.reportTypeControlStackPanel.Add(this.cardHolderCardTypeReportTypeControl);
            this.reportTypeControlStackPanel.Add(this.cardHolderAccessLevelReportTypeControl);
            // The option panel is added after the selector, so the report type choices come ahead
            // of their options.
            this.contentStackPanel.Add(this.reportTypeControlStackPanel);
        }
    }
}
