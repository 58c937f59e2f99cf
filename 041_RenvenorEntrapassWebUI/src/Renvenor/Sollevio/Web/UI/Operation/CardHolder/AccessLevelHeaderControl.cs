/*
 * Builds the header of a card holder's access level section: a row with "Expand all | Collapse
 * all" links followed by a door access list button. The expand and collapse handlers walk the view
 * model's access level items and set the expanded state of each item's extra panel. The door
 * button opens the door access level window for the current card holder. The child controls are
 * created only in InitializeComponents, so the fields and their properties stay null until it has
 * run.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public class AccessLevelHeaderControl : ContentHeaderControl
    {
        #region Fields
        private CardHolderViewModel viewModel;
        private NButton doorAccessListButton;
        private CLabelButton expandAllButton;
        private CLabelButton collapseAllButton;
        private NLabel separatorLabel;
        #endregion

        /// <summary>
        /// Only the view model is stored here; the header title comes from SR.AccessLevel and is
        /// passed to the base class.
        /// </summary>
        public AccessLevelHeaderControl(CardHolderViewModel viewModel)
            : base(SR.AccessLevel)
        {
            this.viewModel = viewModel;
        }

        #region Event Handlers

        private void DoorAccessListButton_Click(Nevron.Nov.Dom.NEventArgs arg)
        {
            // The card type description is used only when CardTypeIndex points inside
            // CardTypeList. For example, an index of -1, or an index of 2 with a list of two
            // entries, leaves the name as an empty string instead of throwing.
            string siteCapationName = string.Empty;
            if (viewModel.CardTypeIndex >= 0 && viewModel.CardTypeList.Count > viewModel.CardTypeIndex)
            {
                var data = viewModel.CardTypeList[viewModel.CardTypeIndex];
                siteCapationName = data.Description;
            }

            // Passes the card holder's id, photo, user name, card type description and validity
            // flag to the window.
            DoorAccessListWindowView.OpenDoorAccessLevelWindow(viewModel.Model.Id, viewModel.PhotoViewModel.Image, viewModel.Model.UserName, siteCapationName, viewModel.CardHolderValid);
        }
        #endregion Event Handlers

        public override NWidget GetWidget()
        {
            return this.MainPanel;
        }

        /// <summary>
        /// Every entry in AccessLevelItems must be an AccessLevelItemControl, because the cast
        /// throws on any other type. An empty list does nothing.
        /// </summary>
        private void ExpandAccessLevelExpandableControls(bool isExpanded)
        {
            foreach (var item in viewModel.AccessLevelItems)
            {
                ((AccessLevelItemControl)item).AdditionalExpandableControl.Expanded = isExpanded;
            }
        }

        #region ExpandCollapse
        private void CollapseAllButton_Click(Nevron.Nov.Dom.NEventArgs arg)
        {
            ExpandAccessLevelExpandableControls(false);
        }

        private void ExpandAllButton_Click(Nevron.Nov.Dom.NEventArgs arg)
        {
            ExpandAccessLevelExpandableControls(true);
        }

        /// <summary>
        /// Exposed so that other code can reach these controls; each property returns null before
        /// InitializeComponents has run.
        /// </summary>
        public CLabelButton ExpandAllButton
        {
            get
            {
                return expandAllButton;
            }
        }

        public CLabelButton CollapseAllButton
        {
            get
            {
                return collapseAllButton;
            }
        }

        public NLabel SeparatorLabel
        {
            get
            {
                return separatorLabel;
            }
        }
        #endregion

        public NButton DoorAccessListButton
        {
            get
            {
                return doorAccessListButton;
            }
        }

        #region Initialization
        protected override void InitializeComponents()
        {
            base.InitializeComponents();

            // With FillMode set to Last, the last child added, the door access list button, is the
            // one given the remaining space.
            NStackPanel buttonsContainer = new NStackPanel { VerticalPlacement = ENVerticalPlacement.Fill, FillMode = ENStackFillMode.Last, Direction = ENHVDirection.LeftToRight, UniformHeights = ENUniformSize.None };
            doorAccessListButton = new NButton(SR.DoorAccessList) { VerticalPlacement = ENVerticalPlacement.Top, Margins = new Nevron.Nov.Graphics.NMargins(0, 0, 30, 0) };
            this.doorAccessListButton.Click += DoorAccessListButton_Click;

            // The order of adding matters here: it keeps the expand and collapse links on the left
            // and the door button last, where it receives the fill.
            buttonsContainer.Add(CreateExpandCollapsePanel());
            buttonsContainer.Add(doorAccessListButton);

            this.MainPanel.Add(buttonsContainer);
        }

        private NStackPanel CreateExpandCollapsePanel()
        {
            NStackPanel expandCollapsePanel = new NStackPanel();
            expandCollapsePanel.Direction = ENHVDirection.LeftToRight;
            expandCollapsePanel.VerticalPlacement = ENVerticalPlacement.Center;
            expandCollapsePanel.Margins = new Nevron.Nov.Graphics.NMargins(0, 0, 30, 0);
            // The separator label sits between the two links and has no click handler.
            this.expandAllButton = new CLabelButton(SR.ExpandAll);
            this.separatorLabel = new NLabel("|");
            this.collapseAllButton = new CLabelButton(SR.CollapseAll);

            this.expandAllButton.UserClass = "Label";
            this.collapseAllButton.UserClass = "Label";

            this.expandAllButton.Click += ExpandAllButton_Click;
            this.collapseAllButton.Click += CollapseAllButton_Click;

            expandCollapsePanel.Add(this.expandAllButton);
            expandCollapsePanel.Add(this.separatorLabel);
            expandCollapsePanel.Add(this.collapseAllButton);

            return expandCollapsePanel;
        }

        #endregion
    }
}
