/*
 * Builds one row of the additional-access editor: an access-level combo box, an end-date picker
 * with its error label beneath it, a remove button and a warning icon, laid out left to right in
 * MainPanel. The constructor creates a fresh AdditionalAccessLevelItemViewModel from the parent's
 * View and builds the widgets. It then binds those widgets to the view model, so the widgets must
 * exist before InitializeBindings runs. GetWidget hands MainPanel to whatever hosts the row.
 */
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Collections.Generic;

using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public class AdditionalAccessViewHolder : ControlBase
    {
        private AccessLevelItemControl parent;
        /// <summary>
        /// Created per row and owned by this holder, then exposed through ViewModel and
        /// MainPanel.Tag.
        /// </summary>
        private CardHolderViewModel.AdditionalAccessLevelItemViewModel viewModel;
        public AdditionalAccessViewHolder(AccessLevelItemControl parent)
        {
            this.parent = parent;
            this.viewModel = new CardHolderViewModel.AdditionalAccessLevelItemViewModel(this.parent.View);
            MainPanel = new NStackPanel() { Direction = ENHVDirection.LeftToRight, HorizontalPlacement = ENHorizontalPlacement.Left, VerticalPlacement = ENVerticalPlacement.Top, HorizontalSpacing = 10.Px2Dip() };
            AccessLevelComboBox = new CComboBox() { MinWidth = 500.Px2Dip(), MaxWidth = 500.Px2Dip(), VerticalPlacement = ENVerticalPlacement.Top, Hint = SR.SelectAnAccessLevel };
            EndDateTimeBox = new CDateTimeBox() { Mode = ENDateTimeBoxMode.Date };
            EndDateTimeBoxErrorLabel = new CErrorMessageLabel() { Padding = new Nevron.Nov.Graphics.NMargins(0, 5, 0, 0) };
            EndDateTimePairBox = new NPairBox() { Box1 = EndDateTimeBox, Box2 = EndDateTimeBoxErrorLabel, BoxesRelation = ENPairBoxRelation.Box1AboveBox2 };
            RemoveButton = CImageButton.CreateButton<CLabelImageButton>(ButtonActionType.RemoveItem);
            RemoveButton.AddUserClass("Dark");
            RemoveButton.BackgroundFill = new Nevron.Nov.Graphics.NColorFill(Nevron.Nov.Graphics.NColor.Transparent);
            RemoveButton.Border = null;
            WarningIcon = new NImageBox(Resources.CResources.Image_Various_warning_warning_small_png) { PreferredSize = new Nevron.Nov.Graphics.NSize(20, 20), Tooltip = new CTooltip(SR.SelectedAccessLevelNotSupportedFeature) };

            // The order of the Add calls is the left-to-right order of the row.
            MainPanel.Add(AccessLevelComboBox);
            MainPanel.Add(EndDateTimePairBox);
            MainPanel.Add(RemoveButton);
            MainPanel.Add(WarningIcon);
            InitializeBindings();
            // Tagging the panel with its view model lets code that holds only the widget find the
            // row's data.
            MainPanel.Tag = this.viewModel;
        }

        public void InitializeBindings()
        {
            this.Binding(viewModel, m => m.EndDate).On(EndDateTimeBox, w => w.SelectedDate).ErrorMessage(EndDateTimeBoxErrorLabel).TwoWay();
            // The index is a position in the combo's item list, which RebuildComboBox fills in
            // AccessLevels order, so index 2 means the third access level.
            this.Binding(viewModel, m => m.SelectedAccessLevelIndex).On(AccessLevelComboBox, w => w.SelectedIndex).TwoWay();
            this.Binding(viewModel, m => m.RestrictComboBox).On(AccessLevelComboBox, t => t.Restricted).OneWay();
            // The converter ignores the incoming list: each conversion first refills the items,
            // then enables the combo box only when RestrictComboBox is false.
            this.Binding(viewModel, m => m.AccessLevels).On(AccessLevelComboBox, w => w.Enabled).Converter(new FuncConverter<bool>(() => { RebuildComboBox(); return !viewModel.RestrictComboBox; })).OneWay();
        }
        public CardHolderViewModel.AdditionalAccessLevelItemViewModel ViewModel
        {
            get { return this.viewModel; }
        }
        public NStackPanel MainPanel { get; set; }
        public CComboBox AccessLevelComboBox { get; set; }
        public CLabelImageButton RemoveButton { get; set; }
        public NPairBox EndDateTimePairBox { get; set; }
        public CDateTimeBox EndDateTimeBox { get; set; }
        public CErrorMessageLabel EndDateTimeBoxErrorLabel { get; set; }

        public IList<AccessLevelFieldModel> AvailableAccessLevels { get; set; }

        public NImageBox WarningIcon { get; set; }

        public void RebuildComboBox()
        {
            // Clearing first stops items from piling up across rebuilds; with a null list the
            // combo box is left empty.
            AccessLevelComboBox.Items.Clear();
            var accessLevels = this.viewModel.AccessLevels;
            if (accessLevels == null) return;

            // Each item shows the Description and carries the Id in Tag, so the selected item's Id
            // can be read back without the list.
            accessLevels.ForEach(a => AccessLevelComboBox.Items.Add(new NComboBoxItem(a.Description) { Tag = a.Id }));
        }

        public override NWidget GetWidget()
        {
            return MainPanel;
        }
    }
}
