/*
 * Builds the access-level step of a card-holder report: a left heading column and a right column
 * with a global select-all box and expand-all/collapse-all buttons above one collapsible section
 * per data root. The constructor builds the fixed layout, binds the header controls' enabled state
 * to view-model flags and wires the expand/collapse commands. LoadData must be called afterwards
 * to fill the per-root sections from DataRoots and CheckedAccessLevelsBySites. Each access-level
 * check box writes its state back into CheckedAccessLevelsBySites, refreshes its root's "n
 * selected" header label and asks the view model to re-check Next. The lists of sections and
 * header labels are the state shared between LoadData, the commands and the change handler.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Controls.ExpandCollapse;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CardHolder.ReportType
{
    public class AccessLevelControl : ControlBase
    {
        private ReportViewModel viewModel;
        private NStackPanel contentStackPanel;
        private NStackPanel leftPanel;
        private NStackPanel rightPanel;
        private NStackPanel rightPanelHeader;
        private CCheckbox selectAllCheckBox;
        private CLabelButton expandAllLabelButton;
        private CLabelButton collapseAllLabelButton;
        private NStackPanel rightPanelContent;
        /// <summary>
        /// Holds only the sections that LoadData creates; the expand-all and collapse-all commands
        /// act on exactly these.
        /// </summary>
        private List<ExpandCollapseControl> accessLevelSitesExpandCollapseControls;
        private List<NStackPanel> accessLevelSitesExpandCollapseControlHeaders;
        /// <summary>
        /// Header labels are tagged with their data root so CheckExpandCollapseLabelCount can find
        /// one by reference.
        /// </summary>
        private List<NLabel> accessLevelSitesExpandCollapseControlHeaderLabels;
        private List<NStackPanel> accessLevelSitesExpandCollapseContentControls;
        private NStackPanel expandCollapseStackPanel;

        /// <summary>
        /// InitializeControl must run first, because the bindings and commands refer to the buttons
        /// and check box it creates.
        /// </summary>
        public AccessLevelControl(ReportViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.InitializeControl();
            this.InitializeBindings();
            this.InitializeCommands();
        }

        public override NWidget GetWidget()
        {
            return this.contentStackPanel;
        }

        /// <summary>
        /// Appends one container per data root to rightPanelContent. Each root is looked up in
        /// CheckedAccessLevelsBySites by indexer, so every root needs an entry there.
        /// </summary>
        public void LoadData()
        {
            if(this.viewModel.DataRoots.IsNullOrEmpty() == false)
            {
                foreach (DataRootModel dataRoot in this.viewModel.DataRoots)
                {
                    var accessLevels = this.viewModel.CheckedAccessLevelsBySites[dataRoot];

                    NStackPanel container = new NStackPanel() { UserClass = "VerticalSpacingSmaller" };

                    var expandCollapseHeader = new NStackPanel() { HorizontalPlacement = ENHorizontalPlacement.Stretch, VerticalPlacement = ENVerticalPlacement.Stretch, Direction = ENHVDirection.LeftToRight};
                    
                    // A root with an empty access-level map gets a plain title and an italic
                    // placeholder instead of a collapsible section, so it adds nothing to the
                    // select-all links or to the lists used by the commands.
                    if(accessLevels.IsNullOrEmpty() == false)
                    {
                        container.Add(new NLabel(dataRoot.Description) { UserClass = "ReportCollapsableContentTitleMargins" });

                        // The site box takes the global box as a constructor argument and is also
                        // added to the global box's Related list below. Together with the boxes
                        // added in CreateCheckBoxes, this forms a two-level chain: global box,
                        // then site boxes, then access-level boxes.
                        var siteSelectAllCheckBox = new CCheckbox(SR.SelectAll, this.selectAllCheckBox) { UserClass = "CheckBoxMagrinsLargeLeft" };

                        // The label starts as "none selected" and is updated only when a box in
                        // this section changes.
                        var headerLabel = new NLabel(SR.NoneSelected) { MinWidth = 85 };
                        headerLabel.Tag = dataRoot;

                        this.accessLevelSitesExpandCollapseControlHeaderLabels.Add(headerLabel);

                        expandCollapseHeader.Add(headerLabel);
                        expandCollapseHeader.Add(siteSelectAllCheckBox);

                        var controlContent = this.CreateCheckBoxes(accessLevels, siteSelectAllCheckBox);

                        this.selectAllCheckBox.Related.Add(siteSelectAllCheckBox);

                        this.accessLevelSitesExpandCollapseControlHeaders.Add(expandCollapseHeader);
                        
                        var expandCollapseControl = this.CreateControl(() => new ExpandCollapseControl(expandCollapseHeader, controlContent, false));
                        expandCollapseControl.SectionHeader.AddUserClass("ExpandCollapseReport");

                        this.accessLevelSitesExpandCollapseControls.Add(expandCollapseControl);

                        this.accessLevelSitesExpandCollapseContentControls.Add(controlContent);

                        container.Add(expandCollapseControl);
                    }
                    else
                    {
                        container.Add(new NLabel(dataRoot.Description));

                        var stackPanel = new NStackPanel { BackgroundFill = new NColorFill(ThemeColors.LightestGrey) };
                        stackPanel.Add(new CH5Label(SR.ThisComponentHasNoAccessLevels) { Font = new NFont { Italic = true }, Margins = new NMargins(5) });
                        container.Add(stackPanel);
                    }
                    this.rightPanelContent.Add(container);
                }
            }
        }

        /// <summary>
        /// Creates one check box per dictionary entry. Each box starts with the entry's bool value
        /// and carries the AccessLevelFieldModel key in Tag, which the change handler uses to map
        /// back to the model.
        /// </summary>
        private NStackPanel CreateCheckBoxes(IDictionary<AccessLevelFieldModel, bool> accessLevels, CCheckbox parentCheckBox)
        {
            NStackPanel stackPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, UserClass = "VerticalSpacingSmaller" };
            stackPanel.AddUserClass("DoorAccessLevelSiteContentWidth");
            stackPanel.AddUserClass("StackPanelMarginsAndPaddingForExpandCollapse");

            // An empty map returns a bare panel that is not added to
            // accessLevelSitesExpandCollapseContentControls.
            if (accessLevels == null || accessLevels.IsNullOrEmpty())
            {
                return stackPanel;
            }

            foreach (var kvp in accessLevels)
            {
                NCheckBox c = new NCheckBox(kvp.Key.Description) { Tag = kvp.Key, Checked = kvp.Value, UserClass = "CheckboxContainer" };
                c.CheckedChanged += AccessLevelCheckbox_CheckedChanged;
                stackPanel.Add(c);
                // Registers each access-level box with its site's select-all box.
                parentCheckBox.Related.Add(c);
            }

            this.accessLevelSitesExpandCollapseContentControls.Add(stackPanel);
    
            return stackPanel;
        }

        private void InitializeBindings()
        {
            // One-way bindings: the view-model flags drive whether the buttons and the global box
            // are enabled, and the UI never writes back.
            this.Binding(this.viewModel, m => m.EnableExpand).On(this.expandAllLabelButton, t => t.Enabled).OneWay();
            this.Binding(this.viewModel, m => m.EnableSelectAll).On(this.selectAllCheckBox, t => t.Enabled).OneWay();
            this.Binding(this.viewModel, m => m.EnableCollapse).On(this.collapseAllLabelButton, t => t.Enabled).OneWay();
        }

        private void InitializeCommands()
        {
            // Before LoadData runs the list is empty, so these commands do nothing.
            this.Command(() => {
                foreach(var control in this.accessLevelSitesExpandCollapseControls)
                {
                    control.Expanded = true;
                }
            }).ClickOn(this.expandAllLabelButton);

            this.Command(() => {
                foreach (var control in this.accessLevelSitesExpandCollapseControls)
                {
                    control.Expanded = false;
                }
            }).ClickOn(this.collapseAllLabelButton);
        }
        /// <summary>
        /// Maps the changed box back to its data root, stores the new value, refreshes that root's
        /// header count, then asks the view model to re-check Next.
        /// </summary>
        private void AccessLevelCheckbox_CheckedChanged(NValueChangeEventArgs arg)
        {
            var accessLevelCheckbox = (NCheckBox)arg.TargetNode;
            var accessLevel = (AccessLevelFieldModel)accessLevelCheckbox.Tag;
            // The root is found by searching AccessLevelsBySites, not the checked map. The first
            // root whose list contains the model is used.
            var dataRoot = this.viewModel.DataRoots.FirstOrDefault(s => this.viewModel.AccessLevelsBySites[s].Contains(accessLevel));

            this.viewModel.CheckedAccessLevelsBySites[dataRoot][accessLevel] = accessLevelCheckbox.Checked;

            this.CheckExpandCollapseLabelCount(dataRoot);

            this.viewModel.CheckReportTypeNextEnabled();
        }

        /// <summary>
        /// Counts the true values for the site and rewrites its header label. For example, values
        /// {true, false, true} give "2 " + SR.selected, and all false gives SR.NoneSelected.
        /// </summary>
        private void CheckExpandCollapseLabelCount(DataRootModel site)
        {
            var checkedCount = this.viewModel.CheckedAccessLevelsBySites[site].Values.Count(b => b);
            var expandCollapseLabel = this.accessLevelSitesExpandCollapseControlHeaderLabels.FirstOrDefault(l => l.Tag == site);
            if (checkedCount > 0)
            {
                expandCollapseLabel.Text = checkedCount.ToString() + " " + SR.selected;
            }
            else
            {
                expandCollapseLabel.Text = SR.NoneSelected;
            }
        }

        void InitializeControl()
        {
            // FillMode Last lets the right panel, the last child added, take the remaining width.
            this.contentStackPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight, FillMode = ENStackFillMode.Last, UserClass="StackPanelFixedWidthForReportsContent" };

            this.leftPanel = new NStackPanel { UserClass = "StackPanelMarginsMedium" };
            this.rightPanel = new NStackPanel { UserClass = "StackPanelMediumMarginsAndLargeHorizontalSpacing" };

            // FillMode First gives the spare width to the select-all box, which is added first, so
            // the expand/collapse buttons sit after it.
            this.rightPanelHeader = new NStackPanel { HorizontalPlacement = ENHorizontalPlacement.Left, FillMode = ENStackFillMode.First, Direction = ENHVDirection.LeftToRight };
            this.rightPanelHeader.AddUserClass("ReportCollapsableContentMaxWidth");

            this.rightPanelContent = new NStackPanel { UserClass = "VerticalSpacingLarge" };
            this.rightPanelContent.AddUserClass("ReportCollapsableContentMaxWidth");

            this.accessLevelSitesExpandCollapseControls = new List<ExpandCollapseControl>();
            accessLevelSitesExpandCollapseContentControls = new List<NStackPanel>();
            accessLevelSitesExpandCollapseControlHeaderLabels = new List<NLabel>();
            accessLevelSitesExpandCollapseControlHeaders = new List<NStackPanel>();



            selectAllCheckBox = new CCheckbox(SR.SelectAllAccessLevels);

            expandAllLabelButton = new CLabelButton(SR.ExpandAll);
            collapseAllLabelButton = new CLabelButton(SR.CollapseAll);

            this.rightPanelHeader.Add(selectAllCheckBox);

            expandCollapseStackPanel = new NStackPanel { Direction = ENHVDirection.LeftToRight };
            expandCollapseStackPanel.Add(expandAllLabelButton);
            expandCollapseStackPanel.Add(collapseAllLabelButton);
            this.rightPanelHeader.Add(expandCollapseStackPanel);
            this.leftPanel.Add(new CH3Label(SR.ChooseAccessLevel));
            this.rightPanel.Add(this.rightPanelHeader);
            this.rightPanel.Add(this.rightPanelContent);
            this.contentStackPanel.Add(this.leftPanel);
            this.contentStackPanel.Add(this.rightPanel);
        }
    }
}
