/*
 * Builds a report filter panel that lists devices or operators as checkboxes, grouped in
 * collapsible sections, and writes every tick back into the dictionary it was loaded with. The
 * constructor builds the fixed layout: a caption on the left, and on the right a select-all
 * checkbox and expand-all and collapse-all buttons above the list. It then binds their enabled
 * state to the view model and wires the expand and collapse commands. One of the two LoadData
 * overloads rebuilds the list. Each checkbox carries a key array in its Tag, which
 * DeviceCheckbox_CheckedChanged uses to update the shared dictionary, refresh the section's count
 * label and, for card holder reports, re-check the next-step state.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ExpandCollapse;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class DeviceControl : ControlBase
    {
        /// <summary>
        /// Supplies the data roots and the three enable flags, and is tested for
        /// CardHolderReportViewModel after each checkbox change.
        /// </summary>
        private readonly ReportViewModel viewModel;

        /// <summary>
        /// Caption text for the left panel; it is read only while InitializeComponents builds the
        /// widgets.
        /// </summary>
        private string chooseText;
        private string selectAllText;
        /// <summary>
        /// Placeholder text shown by CreateNoDevicePanel for a site or list with no entries.
        /// </summary>
        private string noDeviceText;

        /// <summary>
        /// Per site, each device and whether it is checked. LoadData keeps the caller's reference
        /// and DeviceCheckbox_CheckedChanged writes into it in place, so the caller reads the
        /// user's choices from its own dictionary.
        /// </summary>
        private IDictionary<DataRootModel, IDictionary<IComponent, bool>> checkedDevicesBySites;
        /// <summary>
        /// Operator counterpart of checkedDevicesBySites, kept by reference from the operator
        /// LoadData and updated in place on each tick.
        /// </summary>
        private IDictionary<OperatorInfoFieldModel, bool> checkedOperators;

        protected NStackPanel contentStackPanel;
        protected NStackPanel leftPanel;
        protected NStackPanel rightPanel;
        protected NStackPanel rightPanelHeader;
        /// <summary>
        /// Top of the checkbox chain: its Related list holds one site-level select-all per section
        /// and is emptied on every LoadData.
        /// </summary>
        protected CCheckbox selectAllCheckBox;
        protected CLabelButton expandAllLabelButton;
        protected CLabelButton collapseAllLabelButton;
        protected NStackPanel rightPanelContent;

        /// <summary>
        /// One entry per section added by CreateDoorSiteControlContent; the Expand All and Collapse
        /// All commands walk this list.
        /// </summary>
        protected List<ExpandCollapseControl> deviceSitesExpandCollapseControls;
        /// <summary>
        /// Section header labels, each tagged with its site so CheckExpandCollapseLabelCount can
        /// find the right one; replaced by an empty list on every LoadData.
        /// </summary>
        protected List<NLabel> deviceSitesExpandCollapseControlHeaderLabels;

        protected NStackPanel expandCollapseStackPanel;

        public DeviceControl(ReportViewModel viewModel, string chooseText, string selectAllText, string noDeviceText)
        {
            this.viewModel = viewModel;
            this.chooseText = chooseText;
            this.selectAllText = selectAllText;
            this.noDeviceText = noDeviceText;
            // The widgets must exist before bindings and commands attach to them, so this call
            // order is required.
            InitializeComponents();
            InitializeBindings();
            InitializeCommands();
        }

        /// <summary>
        /// Each data root in viewModel.DataRoots must be a key in checkedDevicesBySites; its inner
        /// dictionary gives the site's devices and their initial checked state. If DataRoots is
        /// null or empty, the list stays empty after the clear.
        /// </summary>
        public void LoadData(IDictionary<DataRootModel, IDictionary<IComponent, bool>> checkedDevicesBySites)
        {
            this.checkedDevicesBySites = checkedDevicesBySites;

            // Clears the previous sections and the top checkbox's links so a reload does not keep
            // checkboxes from the earlier data.
            rightPanelContent.RemoveAllChildren();
            selectAllCheckBox.Related.Clear();
            deviceSitesExpandCollapseControlHeaderLabels = new List<NLabel>();
            if (viewModel.DataRoots != null && viewModel.DataRoots.Any())
            {
                foreach (var dataRoot in viewModel.DataRoots)
                {
                    var devices = checkedDevicesBySites[dataRoot];

                    // Every site gets a panel with its name, then either a collapsible section of
                    // checkboxes or the no-device placeholder.
                    NStackPanel sitePanel = CreateSitePanel(dataRoot);
                    if (devices.Any())
                    {
                        // The top select-all checkbox is passed in here, placing this site-level
                        // checkbox under it.
                        CCheckbox siteSelectAllCheckBox =
                            new CCheckbox(Web.UI.Resources.SR.SelectAll, selectAllCheckBox)
                            { UserClass = "CheckBoxMagrinsLargeLeft" };
                        NStackPanel doorSiteControlContent = CreateDoorSiteControlContent(dataRoot, sitePanel, siteSelectAllCheckBox);

                        if (devices != null && devices.Any())
                        {
                            foreach (var device in devices)
                            {
                                string description;
                                // Takes the Description of whichever model type matches first; any
                                // other component gets an empty caption.
                                switch (device.Key)
                                {
                                    case DoorFieldModel door:
                                        description = door.Description;
                                        break;
                                    case InputFieldModel input:
                                        description = input.Description;
                                        break;
                                    case RelayFieldModel relay:
                                        description = relay.Description;
                                        break;
                                    case ControllerFieldModel controller:
                                        description = controller.Description;
                                        break;
                                    case OperatorInfoFieldModel operatorInfo:
                                        description = operatorInfo.Description;
                                        break;
                                    default:
                                        description = string.Empty;
                                        break;
                                }
                                // The checkbox Tag becomes {dataRoot, device}, which the change
                                // handler uses to find this entry in checkedDevicesBySites.
                                doorSiteControlContent.Add(CreateCheckBoxes(description, dataRoot, device.Key, device.Value, siteSelectAllCheckBox));
                            }
                        }
                    }
                    else
                    {
                        CreateNoDevicePanel(sitePanel);
                    }

                    rightPanelContent.Add(sitePanel);
                }
            }
        }

        /// <summary>
        /// Same layout for operators, but as a single section with no site name label, built around
        /// a fresh DataRootModel.
        /// </summary>
        public void LoadData(IDictionary<OperatorInfoFieldModel, bool> checkedOperators)
        {
            this.checkedOperators = checkedOperators;

            rightPanelContent.RemoveAllChildren();
            selectAllCheckBox.Related.Clear();
            deviceSitesExpandCollapseControlHeaderLabels = new List<NLabel>();
            NStackPanel sitePanel = new NStackPanel() { UserClass = "VerticalSpacingSmaller" };

            if (this.checkedOperators.Any())
            {
                CCheckbox siteSelectAllCheckBox =
                    new CCheckbox(Web.UI.Resources.SR.SelectAll, selectAllCheckBox)
                    { UserClass = "CheckBoxMagrinsLargeLeft" };
                // The new DataRootModel only serves as the header label's Tag. The handler finds
                // this label with FirstOrDefault, since the list was just reset and holds only
                // this one.
                NStackPanel doorSiteControlContent = CreateDoorSiteControlContent(new DataRootModel(), sitePanel, siteSelectAllCheckBox);

                if (this.checkedOperators != null && this.checkedOperators.Any())
                {
                    foreach (var operatorInfo in this.checkedOperators)
                    {
                        // The operator is passed as both dataRoot and model, so Tag[0] is an
                        // OperatorInfoFieldModel; the handler relies on this to tell operator
                        // checkboxes from device ones.
                        doorSiteControlContent.Add(CreateCheckBoxes(operatorInfo.Key.Description, operatorInfo.Key, operatorInfo.Key,
                        operatorInfo.Value, siteSelectAllCheckBox));
                    }
                }
            }
            else
            {
                CreateNoDevicePanel(sitePanel);
            }

            rightPanelContent.Add(sitePanel);
        }

        public override NWidget GetWidget()
        {
            return contentStackPanel;
        }

        private void InitializeBindings()
        {
            // OneWay: the view model flags drive the Enabled state of the three header controls,
            // and nothing is written back.
            Binding<ReportViewModel, bool>(this.viewModel, m => m.EnableExpand).On(expandAllLabelButton, t => t.Enabled).OneWay();
            Binding<ReportViewModel, bool>(this.viewModel, m => m.EnableSelectAll).On(selectAllCheckBox, t => t.Enabled).OneWay();
            Binding<ReportViewModel, bool>(this.viewModel, m => m.EnableCollapse).On(collapseAllLabelButton, t => t.Enabled).OneWay();
        }

        private void InitializeCommands()
        {
            // Expand All sets Expanded on every section recorded in
            // deviceSitesExpandCollapseControls; Collapse All below clears it the same way.
            Command(() =>
            {
                foreach (var deviceSitesExpandCollapseControl in deviceSitesExpandCollapseControls)
                {
                    deviceSitesExpandCollapseControl.Expanded = true;
                }
            }).ClickOn(expandAllLabelButton);

            Command(() =>
            {
                foreach (var deviceSitesExpandCollapseControl in deviceSitesExpandCollapseControls)
                {
                    deviceSitesExpandCollapseControl.Expanded = false;
                }
            }).ClickOn(collapseAllLabelButton);
        }

        /// <summary>
        /// Routes on the Tag array set in CreateCheckBoxes. An operator checkbox has Tag {op, op},
        /// so the cast succeeds and the operator path runs. A door checkbox has Tag {site, door},
        /// where Tag[0] is not an OperatorInfoFieldModel, so the cast yields null and
        /// checkedDevicesBySites[site][door] is set instead.
        /// </summary>
        private void DeviceCheckbox_CheckedChanged(NValueChangeEventArgs arg)
        {
            var checkBox = (NCheckBox)arg.TargetNode;

            object[] dataKey = checkBox.Tag as object[];
            if (dataKey != null)
            {
                var operatorInfo = dataKey[0] as OperatorInfoFieldModel;
                if (operatorInfo != null)
                {
                    checkedOperators[operatorInfo] = checkBox.Checked;
                    // Counts across all operators, e.g. 2 of 5 ticked gives 2, and shows it on the
                    // single section label.
                    int selectedCount = checkedOperators.Where(o => o.Value).Count();
                    UpdateSeletedLabel(selectedCount, deviceSitesExpandCollapseControlHeaderLabels.FirstOrDefault());
                    // Card holder reports re-evaluate the next-step state after every tick, on
                    // both paths.
                    if (this.viewModel is CardHolderReportViewModel)
                    {
                        ((CardHolderReportViewModel)viewModel).CheckReportTypeNextEnabled();
                    }
                }
                else
                {
                    // Writes the new state into the caller's dictionary, then recounts only this
                    // site.
                    checkedDevicesBySites[(DataRootModel)dataKey[0]][(IComponent)dataKey[1]] = checkBox.Checked;
                    CheckExpandCollapseLabelCount((DataRootModel)dataKey[0]);
                    if (this.viewModel is CardHolderReportViewModel)
                    {
                        ((CardHolderReportViewModel)viewModel).CheckReportTypeNextEnabled();
                    }
                }
            }
        }

        /// <summary>
        /// Recounts the checked devices of one site and updates the header label whose Tag is that
        /// site.
        /// </summary>
        private void CheckExpandCollapseLabelCount(DataRootModel site)
        {
            var selectedCount = checkedDevicesBySites[site].Where(d => d.Value == true).Count();
            var selectedLabel = deviceSitesExpandCollapseControlHeaderLabels.FirstOrDefault(l => l.Tag == site);
            UpdateSeletedLabel(selectedCount, selectedLabel);
        }

        /// <summary>
        /// A count of 3 gives "3 " followed by SR.selected; a count of 0 gives SR.NoneSelected. The
        /// label must be non-null, and its parent is invalidated so the new text is redrawn.
        /// </summary>
        private void UpdateSeletedLabel(int count, NLabel selectedLabel)
        {
            if (count > 0)
            {
                selectedLabel.Text = count.ToString() + " " + SR.selected;
            }
            else
            {
                selectedLabel.Text = SR.NoneSelected;
            }
            selectedLabel.ParentVisual.InvalidateDisplay();
        }

        /// <summary>
        /// Builds the fixed frame once. Only rightPanelContent is emptied and refilled by LoadData;
        /// the header widgets persist across loads.
        /// </summary>
        private void InitializeComponents()
        {
            contentStackPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Last,
                FitMode = ENStackFitMode.Last,
                UserClass = "StackPanelFixedWidthForReportsContent"
            };

            leftPanel = new NStackPanel()
            {
                UserClass = "StackPanelMarginsMedium"
            };

            rightPanel = new NStackPanel()
            {
                UserClass = "StackPanelMediumMarginsAndLargeHorizontalSpacing",
                VerticalPlacement = ENVerticalPlacement.Fit,
                HorizontalPlacement = ENHorizontalPlacement.Fit
            };

            // FillMode.First gives spare width to the first child, the select-all checkbox, ahead
            // of the expand and collapse buttons.
            rightPanelHeader = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.First
            };

            rightPanelContent = new NStackPanel()
            {
                UserClass = "VerticalSpacingLarge"
            };


            // Created here so the expand and collapse commands have a list to walk even before any
            // LoadData.
            deviceSitesExpandCollapseControls = new List<ExpandCollapseControl>();

            selectAllCheckBox = new CCheckbox(selectAllText);
            expandAllLabelButton = new CLabelButton(SR.ExpandAll);
            collapseAllLabelButton = new CLabelButton(SR.CollapseAll);

            rightPanelHeader.Add(selectAllCheckBox);

            expandCollapseStackPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight
            };

            expandCollapseStackPanel.Add(expandAllLabelButton);
            expandCollapseStackPanel.Add(collapseAllLabelButton);

            rightPanelHeader.Add(expandCollapseStackPanel);

            leftPanel.Add(new CH3Label(chooseText));
            rightPanel.Add(rightPanelHeader);
            rightPanel.Add(rightPanelContent);

            contentStackPanel.Add(leftPanel);
            contentStackPanel.Add(rightPanel);
        }

        /// <summary>
        /// Builds one collapsible section inside sitePanel and returns its inner panel for the
        /// caller to fill with checkboxes. The header holds a count label and the site select-all
        /// checkbox.
        /// </summary>
        private NStackPanel CreateDoorSiteControlContent(DataRootModel site, NStackPanel sitePanel, CCheckbox siteSelectAllCheckBox)
        {
            NStackPanel expandCollapseHeader = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                VerticalPlacement = ENVerticalPlacement.Fit,
                HorizontalPlacement = ENHorizontalPlacement.Fit
            };


            // Starts at SR.NoneSelected; its text changes only through UpdateSeletedLabel when a
            // checkbox in the section is ticked or unticked.
            NLabel expandCollapseHeaderLabel = new NLabel(SR.NoneSelected) { MinWidth = 85 };
            // The Tag identifies the section's site for CheckExpandCollapseLabelCount.
            expandCollapseHeaderLabel.Tag = site;
            deviceSitesExpandCollapseControlHeaderLabels.Add(expandCollapseHeaderLabel);
            expandCollapseHeader.Add(expandCollapseHeaderLabel);

            expandCollapseHeader.Add(siteSelectAllCheckBox);

            NStackPanel doorSiteControlContent = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                UserClass = "VerticalSpacingSmaller"
            };
            doorSiteControlContent.AddUserClass("DoorAccessLevelSiteContentWidth");
            doorSiteControlContent.AddUserClass("StackPanelMarginsAndPaddingForExpandCollapse");

            // Links this site checkbox under the top select-all, completing the chain top, then
            // site, then item.
            selectAllCheckBox.Related.Add(siteSelectAllCheckBox);

            // Registering the section lets Expand All and Collapse All reach it.
            var expandCollapse = CreateControl(() => new ExpandCollapseControl(expandCollapseHeader, doorSiteControlContent, false));
            expandCollapse.SectionHeader.AddUserClass("ExpandCollapseReport");
            deviceSitesExpandCollapseControls.Add(expandCollapse);

            sitePanel.Add(expandCollapse);

            return doorSiteControlContent;
        }

        private NStackPanel CreateSitePanel(DataRootModel site)
        {
            NStackPanel sitePanel = new NStackPanel()
            {
                UserClass = "VerticalSpacingSmaller"
            };

            sitePanel.Add(new NLabel(site.Description));

            return sitePanel;
        }

        /// <summary>
        /// Adds an italic noDeviceText label with 5-unit margins on a light grey background in
        /// place of a checkbox section.
        /// </summary>
        private void CreateNoDevicePanel(NStackPanel sitePanel)
        {
            NStackPanel noDeviceStackPanel = new NStackPanel()
            {
                BackgroundFill = new NColorFill(ThemeColors.LightestGrey)
            };

            noDeviceStackPanel.Add(
                new CH5Label(noDeviceText)
                {
                    Font = new NFont()
                    {
                        Italic = true
                    },
                    Margins = new NMargins(5)
                }
                );
            sitePanel.Add(noDeviceStackPanel);
        }

        /// <summary>
        /// The Tag pair {dataRoot, model} is the lookup key used by DeviceCheckbox_CheckedChanged.
        /// Adding the checkbox to parentCheckBox.Related places it under the section's select-all.
        /// The description may be empty for unrecognised component types.
        /// </summary>
        private NCheckBox CreateCheckBoxes(string description, object dataRoot, object model, bool isChecked, CCheckbox parentCheckBox)
        {
            object[] dataKey = new object[] { dataRoot, model };
            var checkBox = new NCheckBox(description)
            {
                Tag = dataKey,
                Checked = isChecked,
                UserClass = "CheckboxContainer"
            };

            checkBox.CheckedChanged += DeviceCheckbox_CheckedChanged;
            parentCheckBox.Related.Add(checkBox);
            return checkBox;
        }
    }

    /// <summary>
    /// Pairs a device component with whether it is checked.
    /// </summary>
    public class DeviceControlModel
    {
        public IComponent DeviceModel { get; set; }
        public bool IsChecked { get; set; }
    }
}
