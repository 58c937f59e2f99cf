/*
 * Builds the quick report's customize step as one stack of NOV panels: a column section on top, a
 * filter section in the middle (field filters beside card types), then one bottom section each for
 * doors, inputs, relays, controllers and operators. The constructor creates every widget first and
 * only then binds each section's Visibility one-way to a view-model property, so the view model
 * decides which sections show. Data arrives through separate calls: LoadData fills the card type
 * and field filter controls, LoadStep2Data fills the device pickers from the view model's checked
 * selections, and LoadColumnTable fills the column table.
 */
using System.Collections.Generic;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ContextMenu;
using Renvenor.Entrapass.Web.UI.Controls.TableListView;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls;
using Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.QuickReport.CustomizeStep;

public class CustomizeStepControl : ControlBase
{
    /// <summary>
    /// Root widget returned by GetWidget; every section is added to it at the end of
    /// InitializeComponents.
    /// </summary>
    NStackPanel mainPanel;
    /// <summary>
    /// Shared by every child control created here and by every binding, so all sections read and
    /// write the same report state.
    /// </summary>
    private readonly QuickReportViewModel viewModel;

    /// <summary>
    /// The bottom panels are the visibility targets for the device sections; the inner panels
    /// declared below carry the container style.
    /// </summary>
    NStackPanel topPanel;
    NStackPanel middlePanel;
    NStackPanel doorBottomPanel;
    NStackPanel relayBottomPanel;
    NStackPanel inputBottomPanel;
    NStackPanel controllerBottomPanel;
    NStackPanel operatorBottomPanel;

    NStackPanel filterMainPanel;
    NStackPanel filterLeftPanel;
    NStackPanel doorPanel;
    NStackPanel relayPanel;
    NStackPanel inputPanel;
    NStackPanel controllerPanel;
    NStackPanel operatorPanel;
    NStackPanel fieldFilterPanel;
    NStackPanel cardTypePanel;

    CardTypeReportControl cardTypeReportControl;
    ReportTableColumnControl reportTableColumnControl;
    FieldFilterControl fieldFilterControl;

    private DeviceControl doorControl;
    private DeviceControl inputControl;
    private DeviceControl relayControl;
    private DeviceControl controllerControl;
    private DeviceControl operatorControl;
    private CH3Label defineFilterLabel;

    /// <summary>
    /// InitializeComponents must run before InitializeBindings, because the bindings read the
    /// panels and fieldFilterControl; reversing the two calls would bind against null fields.
    /// </summary>
    public CustomizeStepControl(QuickReportViewModel viewModel)
    {
        this.viewModel = viewModel;
        InitializeComponents();
        InitializeBindings();
    }

    /// <summary>
    /// Gives callers direct access to the field filter control that this step creates and places.
    /// </summary>
    public FieldFilterControl FieldFilterControl => fieldFilterControl;
    
    public override NWidget GetWidget()
    {
        return mainPanel;
    }

    private void InitializeBindings()
    {
        // Binds the wrapping cardTypePanel rather than the control's own widget, so the whole card
        // type area, including its margin class, is hidden together.
        this.Binding(viewModel, m => m.CardTypeVisibilty).On(cardTypePanel, t => t.Visibility).OneWay();
        // Only the field filter widget is bound here; defineFilterLabel sits in the same left
        // panel without a binding, so it stays visible when the filter is hidden unless
        // middlePanel is hidden too.
        this.Binding(viewModel, m => m.FieldFilterVisibility).On(fieldFilterControl.GetWidget(), t => t.Visibility).OneWay();

        this.Binding(viewModel, m => m.ReportDoorsVisibility).On(doorBottomPanel, t => t.Visibility).OneWay();
        this.Binding(viewModel, m => m.ReportInputsVisibility).On(inputBottomPanel, t => t.Visibility).OneWay();
        this.Binding(viewModel, m => m.ReportRelaysVisibility).On(relayBottomPanel, t => t.Visibility).OneWay();
        this.Binding(viewModel, m => m.ReportControllersVisibility).On(controllerBottomPanel, t => t.Visibility).OneWay();
        this.Binding(viewModel, m => m.ReportOperatorsVisibility).On(operatorBottomPanel, t => t.Visibility).OneWay();
        // Hiding middlePanel removes the whole filter section, whatever the card type and field
        // filter visibilities are.
        this.Binding(viewModel, m => m.ReportCustomizeMiddlePanelVisibility).On(middlePanel, t=> t.Visibility).OneWay();
    }

    /// <summary>
    /// Menu items and column order both come straight from the column control in the top section.
    /// </summary>
    public IEnumerable<ContextMenuItemModelBase> GetMenuItems()
    {
        return reportTableColumnControl.GetMenuItems();
    }

    public IEnumerable<TableListColumn> GetColumnDisplayOrder()
    {
        return reportTableColumnControl.GetColumnDisplayOrder();
    }

    public void LoadData()
    {
        cardTypeReportControl.LoadData();
        fieldFilterControl.LoadData();
    }

    /// <summary>
    /// Loads each device picker only when its report type is checked, so pickers that are skipped
    /// keep whatever they last loaded; for example, with only InputCheck set, just inputControl is
    /// loaded from CheckedInputsBySites.
    /// </summary>
    public void LoadStep2Data()
    {
        // The door picker serves both door and access reports, so either flag loads it.
        if(viewModel.DoorCheck || viewModel.AccessCheck)
            doorControl.LoadData(viewModel.CheckedDoorsBySites);
        if(viewModel.InputCheck)
            inputControl.LoadData(viewModel.CheckedInputsBySites);
        if(viewModel.RelayCheck)
            relayControl.LoadData(viewModel.CheckedRelaysBySites);
        if(viewModel.ControllerCheck)
            controllerControl.LoadData(viewModel.CheckedControllersBySites);
        // Any one of these four operator-related flags loads the operator picker from
        // CheckedOperators, which, unlike the device lists, is not grouped by site.
        if(viewModel.OperatorCheck || viewModel.ManualOperationCheck||viewModel.DatabaseCheck||viewModel.LoginCheck)
            operatorControl.LoadData(viewModel.CheckedOperators);
    }

    public void LoadColumnTable()
    {
        this.reportTableColumnControl.LoadColumns();
    }

    #region Initial

    /// <summary>
    /// Creates the panels, then the child controls, then nests them; the order of the final Add
    /// calls on mainPanel sets the order in which sections appear.
    /// </summary>
    private void InitializeComponents()
    {
        this.mainPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeContainer",
        };

        this.topPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeSection",
            HorizontalPlacement = ENHorizontalPlacement.Center,
            VerticalPlacement = ENVerticalPlacement.Center,
        };

        this.middlePanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeSection",
            HorizontalPlacement = ENHorizontalPlacement.Center,
            VerticalPlacement = ENVerticalPlacement.Center,
        };

        this.doorBottomPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeBottomSection",
            HorizontalPlacement = ENHorizontalPlacement.Center,
            VerticalPlacement = ENVerticalPlacement.Center,
        };

        this.inputBottomPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeBottomSection",
            HorizontalPlacement = ENHorizontalPlacement.Center,
            VerticalPlacement = ENVerticalPlacement.Center,
        };

        this.relayBottomPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeBottomSection",
            HorizontalPlacement = ENHorizontalPlacement.Center,
            VerticalPlacement = ENVerticalPlacement.Center,
        };

        this.controllerBottomPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeBottomSection",
            HorizontalPlacement = ENHorizontalPlacement.Center,
            VerticalPlacement = ENVerticalPlacement.Center,
        };

        this.operatorBottomPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeBottomSection",
            HorizontalPlacement = ENHorizontalPlacement.Center,
            VerticalPlacement = ENVerticalPlacement.Center,
        };

        // LastExpand lets the last child take the remaining space; the card type control is this
        // panel's only child.
        this.cardTypePanel = new NStackPanel()
        {
            FillMode = ENStackFillMode.LastExpand,
        };

        this.filterLeftPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeFilterLeftContainer",
            Direction = ENHVDirection.TopToBottom,
        };

        // With LastExpand, cardTypePanel, added after filterLeftPanel, takes the space left over
        // once the label and field filter are placed.
        this.filterMainPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeFilterMainContainer",
            Direction = ENHVDirection.TopToBottom,
            FillMode = ENStackFillMode.LastExpand,
            HorizontalPlacement = ENHorizontalPlacement.Fit,
            VerticalPlacement = ENVerticalPlacement.Top,
        };

        // All five device containers share one user class, so doors, inputs, relays, controllers
        // and operators are styled alike.
        this.doorPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeDoorContainer",
        };

        this.inputPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeDoorContainer",
        };

        this.relayPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeDoorContainer",
        };

        this.controllerPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeDoorContainer",
        };

        this.operatorPanel = new NStackPanel()
        {
            UserClass = "QuickReportCustomizeDoorContainer",
        };

        defineFilterLabel = new CH3Label(SR.DefineFilters)
            {HorizontalPlacement = ENHorizontalPlacement.Left, VerticalPlacement = ENVerticalPlacement.Top};

        // Each child control receives the same viewModel instance as this step.
        reportTableColumnControl = CreateControl(() =>
        {
            return new ReportTableColumnControl(viewModel);
        });

        fieldFilterControl = CreateControl(() =>
        {
            return new FieldFilterControl(viewModel);
        });
        // The extra user class is added to the widget right after creation, before it is placed in
        // filterLeftPanel.
        fieldFilterControl.GetWidget().AddUserClass("QuickReportMarginZero");

        cardTypeReportControl = CreateControl(() =>
        {
            return new CardTypeReportControl(viewModel);
        });
        // The margin class goes on the control's widget, while visibility is bound on the
        // surrounding cardTypePanel.
        cardTypeReportControl.GetWidget().AddUserClass("QuickReportMargin15");
        cardTypePanel.Add(cardTypeReportControl);

        // The five device pickers are the same DeviceControl type, differing only in the prompt,
        // select-all and empty-list strings passed in.
        doorControl = CreateControl(() =>
        {
            return new DeviceControl(viewModel, SR.ChooseDoor, SR.SelectAllDoors, SR.ThisComponentHasNoDoors);
        });

        inputControl = CreateControl(() =>
        {
            return new DeviceControl(viewModel, SR.ChooseInputNoEllipsis, SR.SelectAllInputs, SR.ThisComponentHasNoInputs);
        });

        relayControl = CreateControl(() =>
        {
            return new DeviceControl(viewModel, SR.ChooseRelayNoEllipsis, SR.SelectAllRelays, SR.ThisComponentHasNoRelays);
        });

        controllerControl = CreateControl(() =>
        {
            return new DeviceControl(viewModel, SR.ChooseController, SR.SelectAllControllers, SR.ThisComponentHasNoControllers);
        });

        operatorControl = CreateControl(() =>
        {
            return new DeviceControl(viewModel, SR.ChooseOperator, SR.SelectAllOperators, SR.ThisComponentHasNoOperators);
        });

        // The column control forms the whole top section and supplies GetMenuItems and
        // GetColumnDisplayOrder.
        this.topPanel.Add(reportTableColumnControl);

        // The label is added before the field filter so it sits above it in this top-to-bottom
        // panel.
        this.filterLeftPanel.Add(defineFilterLabel);
        this.filterLeftPanel.Add(fieldFilterControl);

        this.filterMainPanel.Add(filterLeftPanel);
        this.filterMainPanel.Add(cardTypePanel);

        this.middlePanel.Add(filterMainPanel);

        // Each device widget is wrapped twice: the inner panel applies the container style and the
        // outer bottom panel is the one whose visibility is bound.
        this.doorPanel.Add(doorControl.GetWidget());
        this.doorBottomPanel.Add(this.doorPanel);

        this.inputPanel.Add(inputControl.GetWidget());
        this.inputBottomPanel.Add(this.inputPanel);

        this.relayPanel.Add(relayControl.GetWidget());
        this.relayBottomPanel.Add(this.relayPanel);

        this.controllerPanel.Add(controllerControl.GetWidget());
        this.controllerBottomPanel.Add(this.controllerPanel);

        this.operatorPanel.Add(operatorControl.GetWidget());
        this.operatorBottomPanel.Add(this.operatorPanel);

        // Sections appear in this order: columns, filters, then doors, inputs, relays, controllers
        // and operators.
        this.mainPanel.Add(topPanel);
        this.mainPanel.Add(middlePanel);
        this.mainPanel.Add(doorBottomPanel);
        this.mainPanel.Add(inputBottomPanel);
        this.mainPanel.Add(relayBottomPanel);
        this.mainPanel.Add(controllerBottomPanel);
        this.mainPanel.Add(operatorBottomPanel);       
    }
    #endregion
}
