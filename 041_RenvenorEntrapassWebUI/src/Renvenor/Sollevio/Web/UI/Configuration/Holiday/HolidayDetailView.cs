/*
 * Provides a tab for adding, editing or duplicating a holiday and for choosing which holiday
 * column each system or site item is assigned to. The constructors set the save right and title
 * and build the widget tree. Created then awaits the view model's load, builds the item table,
 * wires the bindings and commands, and starts change tracking. Whenever HolidaySystem changes, the
 * table is rebuilt through a converter on its binding. It switches between a system-only layout
 * with four holiday columns and a sites layout with an extra None column. Save validates, awaits
 * the view model, and on success pops the view with OK and the holiday's Id.
 */
using Nevron.Nov;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.Configuration;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Tabs;

namespace Renvenor.Entrapass.Web.UI.Configuration.Holiday
{
    public class HolidayDetailView : TabViewBase
    {
        /// <summary>
        /// Both stay at false and null in the parameterless (add) constructor, and Created passes
        /// both to the view model's Initialize.
        /// </summary>
        private readonly bool duplicate;
        private readonly int? holidayId;
        private readonly HolidayDetailViewModel viewModel;

        #region Constructors

        /// <summary>
        /// Add mode uses the Add view operation and requires the Add right to save, and holidayId
        /// stays null.
        /// </summary>
        public HolidayDetailView() : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Holiday, ViewOperation.Add))
        {
            viewModel = new HolidayDetailViewModel
            {
                RightsNeededToSave = AccessExtendedRights.Add
            };
            // Builds the widgets here, before Created runs, because Created binds to controls that
            // must already exist.
            Initialize(Resources.SR.AddHoliday);
        }

        /// <summary>
        /// Example: new HolidayDetailView(5, true) gives a Duplicate view name, the Modify save
        /// right and the DuplicateHoliday title, and Created loads id 5 with duplicate set to true.
        /// Omitting the flag gives Edit, Write and EditHoliday.
        /// </summary>
        public HolidayDetailView(int holidayId, bool duplicate = false) : base(ViewNameHelper.CreateViewName(ViewTopSection.Configuration, ViewSubSection.Holiday, duplicate ? ViewOperation.Duplicate : ViewOperation.Edit))
        {
            this.duplicate = duplicate;
            this.holidayId = holidayId;
            viewModel = new HolidayDetailViewModel
            {
                RightsNeededToSave = duplicate ? AccessExtendedRights.Modify : AccessExtendedRights.Write,
            };
            Initialize(duplicate ? Resources.SR.DuplicateHoliday : Resources.SR.EditHoliday);
        }

        #endregion Constructors

        public override async void Created()
        {
            base.Created();
            IsBusy = true;
            try
            {
                // The load must finish first, because the table, bindings and commands all read
                // the view model's items and HolidaySystem. If it is cancelled, those three setup
                // steps are skipped, but tracking and the busy reset below still run.
                await viewModel.Initialize(holidayId, duplicate, CancellationToken);
                InitializeScheduleTable();
                InitializeBindings();
                InitializeCommands();
            }
            catch (OperationCanceledException)
            {

            }

            // Both item lists are tracked, not only the one on screen, because the table can
            // switch between them while the tab is open.
            StartTrackingChanges(viewModel.Holiday);
            foreach (var holidayItem in viewModel.SitesHolidayItems.Concat(viewModel.SystemOnlyHolidayItem))
            {
                StartTrackingChanges(holidayItem);
            }
            IsBusy = false;
        }

        /// <summary>
        /// Shared by every constructor. SetActionButtons needs okCancel, which InitializeComponents
        /// creates, so the order of these steps matters.
        /// </summary>
        private void Initialize(string tabName)
        {
            Title = tabName;
            InitializeComponents();
            SetActionButtons(okCancel);
        }

        private void InitializeBindings()
        {
            // OK stays disabled whenever the view model reports that saving is not allowed, and it
            // only reads that state.
            this.Binding(viewModel, m => m.SaveEnabled)
                .On(okCancel.OkButton, w => w.Enabled)
                .OneWay();

            // Validation errors on the primary name highlight its label and show their text in the
            // control's error message label.
            this.Binding(viewModel, model => model.Holiday.PrimaryName)
                .On(holidayNameControl.PrimaryLanguage, w => w.Text)
                .ErrorAssociation(holidayNameControl.PrimaryLanguageLabel)
                .ErrorMessage(holidayNameControl.PrimaryLanguageErrorMessageLabel)
                .TwoWay();

            this.Binding(viewModel, model => model.Holiday.SecondaryName)
                .On(holidayNameControl.SecondaryLanguage, w => w.Text)
                .TwoWay();

            this.Binding(viewModel, model => model.Date)
                .On(dateBox, w => w.SelectedDate)
                .ErrorMessage(dateErrorLabel)
                .TwoWay();

            this.Binding(viewModel, model => model.Holiday.HolidayRecurring)
                .On(recurringCheckBox, w => w.Checked)
                .TwoWay();

            // HolidaySystem is bound twice: two-way to the System/Sites switch here, and one-way
            // to the table below.
            this.Binding(viewModel, model => model.HolidaySystem)
                .On(systemSitesButton, w => w.Checked)
                .TwoWay();

            // The converter ignores the value and rebuilds the table each time the binding pushes
            // HolidaySystem. It always returns true, so the table is kept enabled in both modes.
            this.Binding(viewModel, model => model.HolidaySystem)
                 .On(holidayItemTable, w => w.Enabled)
                 .Converter(new FuncConverter<bool>(() => { InitializeScheduleTable(); return true; }))
                 .OneWay();
        }

        private void InitializeCommands()
        {
            // HolidayDetailValidator runs on each OK click before this body. Only a true result
            // from the save clears tracking and closes the tab, returning the holiday's Id. A
            // false result leaves the tab open.
            Command(viewModel, viewModel => async () =>
            {
                try
                {
                    if (await viewModel.SaveHolidayAsync(CancellationToken))
                    {
                        ClearTrackingChanges();
                        Navigation.PopView(Nevron.Nov.UI.ENWindowResult.OK, viewModel.Holiday.Id);
                    }
                }
                catch (OperationCanceledException)
                {
                    // No need to do anything if we are canceled
                }
            })
                .ClickOn(okCancel.OkButton)
                .Validate(new HolidayDetailValidator());

            // Cancel clears the busy flag and closes the tab with a Cancel result and no value.
            Command(() =>
            {
                IsBusy = false;
                Navigation.PopView(Nevron.Nov.UI.ENWindowResult.Cancel, null);
            }).ClickOn(okCancel.CancelButton);
        }

        public override NWidget GetCenterWidget()
        {
            return mainPanel;
        }

        public override NWidget GetTopWidget()
        {
            return savePanel;
        }

        #region Components

        private NDockPanel mainPanel;
        private NDockPanel savePanel;
        private NStackPanel blackBarPanel, contentPanel, systemPanel;
        private NamingControl holidayNameControl;
        private NStackPanel dateStackPanel;
        private NPairBox datePairBox;

        private CDateTimeBox dateBox;
        private CErrorMessageLabel dateErrorLabel;
        private CCheckbox recurringCheckBox;
        private CSwitchButton systemSitesButton;
        private COkCancel okCancel;
        private CTable holidayItemTable;

        private void InitializeComponents()
        {
            mainPanel = new NDockPanel();
            // The expression keeps the panel's preferred height equal to the grandparent's height
            // minus the parent's horizontal scroll bar height.
            mainPanel.SetFx("PreferredHeight", "$Parent.$Parent.Height - $Parent.HScrollBar.Height");

            blackBarPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 10,
                UserClass = "Dark HolidayDarkSectionPadding"
            };

            contentPanel = new NStackPanel
            {
                UserClass = "HolidayPadding",
                VerticalSpacing = 10,
                FillMode = ENStackFillMode.Fit,
                FitMode = ENStackFitMode.Fit,
            };

            savePanel = new NDockPanel
            {
                HorizontalSpacing = 10,
                UserClass = "HolidayActionBar"
            };

            systemPanel = new NStackPanel();

            okCancel = new COkCancel(SR.Save);

            systemSitesButton = new CSwitchButton(SR.System, SR.Sites)
            {
                HorizontalPlacement = ENHorizontalPlacement.Left
            };

            // Lays out the primary and secondary name fields left to right with automatic maximum
            // length and no title.
            holidayNameControl = CreateControl(() => new NamingControl(
                ENHVDirection.LeftToRight, null, true, MaxLengthType.Auto)
            {
                ShowTitle = false,
                ComponentType = ComponentType.CrtHoliday
            });

            dateBox = new CDateTimeBox
            {
                Required = true,
                Mode = ENDateTimeBoxMode.MajorUnitButtons,
            };

            recurringCheckBox = new CCheckbox(SR.Recurring)
            {
                VerticalPlacement = ENVerticalPlacement.Center
            };

            dateErrorLabel = new CErrorMessageLabel();

            dateStackPanel = new NStackPanel
            {
                HorizontalSpacing = 5,
                Direction = ENHVDirection.LeftToRight
            };

            // Puts the date and recurring controls on the left and the date error text on the
            // right.
            datePairBox = new NPairBox
            {
                Box1 = dateStackPanel,
                Box2 = dateErrorLabel,
                UserClass = "HolidayDatePairBoxPadding",
                BoxesRelation = ENPairBoxRelation.LeftRight
            };

            holidayItemTable = new CTable()
            {
                UserClass = "GridView.TableWithBorder"
            };

            // Final tree: the name and date bar docks on top, and the content below stacks the
            // System/Sites switch above the item table. The OK/Cancel pair docks right in the top
            // save panel.
            savePanel.Add(okCancel, ENDockArea.Right);
            systemPanel.Add(systemSitesButton);
            blackBarPanel.Add(holidayNameControl);
            blackBarPanel.Add(datePairBox);
            dateStackPanel.Add(dateBox);
            dateStackPanel.Add(recurringCheckBox);

            contentPanel.Add(systemPanel);
            contentPanel.Add(holidayItemTable);

            mainPanel.Add(blackBarPanel, ENDockArea.Top);
            mainPanel.Add(contentPanel, ENDockArea.Center);
        }

        /// <summary>
        /// Called once after load and again through the HolidaySystem converter. Clearing the
        /// header and body first stops repeated calls from stacking duplicate columns and rows.
        /// </summary>
        private void InitializeScheduleTable()
        {
            holidayItemTable.Header.Clear();
            holidayItemTable.Body.Clear();
            IEnumerable<HolidayItemViewModel> holidayItems = null;

            // System layout has five header cells (Assigned plus Hol1 to Hol4), and the sites
            // layout has six because it adds None before Hol1.
            if (viewModel.HolidaySystem == true)
            {
                holidayItemTable.Header.Add(
                    new CTableCell(Resources.SR.Assigned) { UserClass = "AssignedCellWidth" },
                    new CTableCell(SR.Hol1) { UserClass = "HolidayCellWidth" },
                    new CTableCell(SR.Hol2) { UserClass = "HolidayCellWidth" },
                    new CTableCell(SR.Hol3) { UserClass = "HolidayCellWidth" },
                    new CTableCell(SR.Hol4) { UserClass = "HolidayCellWidth" });

                holidayItems = viewModel.SystemOnlyHolidayItem;
            }
            else
            {
                holidayItemTable.Header.Add(
                    new CTableCell(Resources.SR.Assigned) { UserClass = "AssignedCellWidth" },
                    new CTableCell(SR.None) { UserClass = "HolidayCellWidth" },
                    new CTableCell(SR.Hol1) { UserClass = "HolidayCellWidth" },
                    new CTableCell(SR.Hol2) { UserClass = "HolidayCellWidth" },
                    new CTableCell(SR.Hol3) { UserClass = "HolidayCellWidth" },
                    new CTableCell(SR.Hol4) { UserClass = "HolidayCellWidth" });

                holidayItems = viewModel.SitesHolidayItems;
            }


            // Each row builds all five radio buttons and binds them to the item's flags. In system
            // mode the None button is bound but never added to the table.
            holidayItems.ForEach(item =>
            {
                // With toggle-on-click off and the click handlers below forcing Checked to true,
                // clicking an already selected button leaves it selected instead of clearing it.
                var holiday0RadioButton = new NRadioButton { ToggleCheckedOnClick = false };
                var holiday1RadioButton = new NRadioButton { ToggleCheckedOnClick = false };
                var holiday2RadioButton = new NRadioButton { ToggleCheckedOnClick = false };
                var holiday3RadioButton = new NRadioButton { ToggleCheckedOnClick = false };
                var holiday4RadioButton = new NRadioButton { ToggleCheckedOnClick = false };

                holiday0RadioButton.Click += e => holiday0RadioButton.Checked = true;
                holiday1RadioButton.Click += e => holiday1RadioButton.Checked = true;
                holiday2RadioButton.Click += e => holiday2RadioButton.Checked = true;
                holiday3RadioButton.Click += e => holiday3RadioButton.Checked = true;
                holiday4RadioButton.Click += e => holiday4RadioButton.Checked = true;

                // Two-way, so a click writes the matching flag back into the item, and flag
                // changes made by the item update the buttons.
                this.Binding(item, model => model.NoneChecked).On(holiday0RadioButton, w => w.Checked).TwoWay();
                this.Binding(item, model => model.Holiday1Checked).On(holiday1RadioButton, w => w.Checked).TwoWay();
                this.Binding(item, model => model.Holiday2Checked).On(holiday2RadioButton, w => w.Checked).TwoWay();
                this.Binding(item, model => model.Holiday3Checked).On(holiday3RadioButton, w => w.Checked).TwoWay();
                this.Binding(item, model => model.Holiday4Checked).On(holiday4RadioButton, w => w.Checked).TwoWay();

                var stackPanel = new NStackPanel
                {
                    Direction = ENHVDirection.LeftToRight,
                    HorizontalSpacing = 10,
                };
                // System and Gateway items share the gateway image, and any other icon type gets
                // no image.
                stackPanel.Add(new NImageBox
                {
                    Image = item.IconType switch
                    {
                        IconType.System => CResources.Image_Devices_gateway_normal_png,
                        IconType.Site => CResources.Image_Devices_site_normal_png,
                        IconType.Gateway => CResources.Image_Devices_gateway_normal_png,
                        IconType.Connection => CResources.Image_Devices_connection_normal_small_png,
                        _ => null
                    },
                   UserClass = "HolidayIcon"
                });

                stackPanel.Add(new NLabel(item.Description));

                // The row's cell count matches the header built above: five cells in system mode
                // and six in sites mode.
                if (viewModel.HolidaySystem == true)
                {
                    holidayItemTable.Add(stackPanel, holiday1RadioButton, holiday2RadioButton, holiday3RadioButton, holiday4RadioButton);
                }
                else
                {
                    holidayItemTable.Add(stackPanel, holiday0RadioButton, holiday1RadioButton, holiday2RadioButton, holiday3RadioButton, holiday4RadioButton);
                }
            });
        }

        #endregion Components
    }
}
