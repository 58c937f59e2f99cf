/*
 * Shows a modal dialog in which the user picks a card holder's barcode, either from a list loaded
 * by BarcodeViewModel or as free text. The constructor builds the widget tree. Created then waits
 * for the view model to load the list, fills the combo box, binds the controls to view-model
 * properties and seeds the controls from the current barcode id. The radio choice, combo index and
 * custom text flow both ways between controls and view model, while enabled states and the OK
 * button follow view-model properties one way. Show hosts the view in a native window and returns
 * the result that the OK or Cancel command records.
 */
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.Web.UI.Analytics;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.NativeWindow;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder.Controls
{
    public class BarcodeView : WindowViewBase
    {
        private const string CustomBarcodeId = "1";
        private readonly BarcodeViewModel viewModel;
        private readonly int? cardId;

        private NStackPanel barcodeLayoutPanel;
        private NStackPanel barcodeContentPanel;

        private NStackPanel radioGroupStackPanel;
        private CComboBox predefinedBarcodeComboBox;
        private CTextBox customBarcodeTextBox;
        private NRadioButtonGroup barcodeOptionsRadioGroup;
        private NRadioButton predefinedBarcodeRadioButton;
        private NRadioButton customBarcodeRadioButton;
        private NStackPanel footerPanel;

        private COkCancel okCancelButton;

        /// <summary>
        /// Builds the widget tree only; the public constructor assigns viewModel afterwards, so
        /// nothing reached from here may touch viewModel.
        /// </summary>
        private BarcodeView()
            : base(ViewNameHelper.CreateViewName(
                ViewTopSection.Operation,
                ViewSubSection.Cardholder,
                CardholderComponents.Barcode))
        {
            InitializeComponents();
        }

        /// <summary>
        /// Picks the window title from the model's add/edit mode and keeps the model that every
        /// binding, command and pass-through property below uses.
        /// </summary>
        public BarcodeView(BarcodeViewModel model)
            : this()
        {
            Title = model.IsAddMode ? SR.AddBarcode : SR.EditBarcode;
            this.viewModel = model;
        }

        public event EventHandler CloseWindow;

        /// <summary>
        /// Passes through to the view model, so Created hands SetAsync the id the view model
        /// already took from the card holder.
        /// </summary>
        public string BarcodeId
        {
            get => this.viewModel.BarcodeId;
            set => viewModel.BarcodeId = value;
        }

        public string BarcodeDescription
        {
            get => viewModel.BarcodeDescription;
            set => viewModel.BarcodeDescription = value;
        }

        protected override NWidget GetContentWidget()
        {
            return this.barcodeLayoutPanel;
        }

        /// <summary>
        /// Combo indices match PredefinedBarcodes indices, because InitializePredefinedBarcodesComboBox
        /// adds an item for every entry. With a count of 1 only the leading blank entry exists, so
        /// nothing is selected.
        /// </summary>
        private void BarcodeComboBox_SelectedIndexChanged(NValueChangeEventArgs arg)
        {
            // -1 arrives when the selection is cleared, as SetDialogValues does in custom mode;
            // for example, choosing index 2 sets SelectedPredefinedBarcode to
            // PredefinedBarcodes[2], the second loaded barcode after the blank entry.
            if ((int)arg.NewValue != -1 && this.viewModel.PredefinedBarcodes.Count > 1)
            {
                this.viewModel.SelectedPredefinedBarcode = this.viewModel.PredefinedBarcodes[(int)arg.NewValue];
            }
        }

        private void InitializePredefinedBarcodesComboBox()
        {
            // Every entry gets an item, the blank placeholder at index 0 included, so the combo
            // index is the list index that the view model's PredefinedBarcodeSelectedIndex reads.
            foreach (var barcodeModel in this.viewModel.PredefinedBarcodes)
            {
                var barcodeComboBoxItem = new NComboBoxItem(barcodeModel.Description);
                this.predefinedBarcodeComboBox.Items.Add(barcodeComboBoxItem);
            }
        }

        private void SetDialogValues()
        {
            // Any id other than the custom id selects the predefined radio button and looks the id
            // up among the loaded barcodes; when none matches, FirstOrDefault gives null, IndexOf
            // returns -1 and the combo shows no selection.
            if (this.BarcodeId != "1")
            {
                this.barcodeOptionsRadioGroup.SelectedIndex = 0;

                var barcodeModel = this.viewModel.PredefinedBarcodes.FirstOrDefault(bc => bc.Value == this.BarcodeId);
                this.viewModel.PredefinedBarcodeSelectedIndex = this.viewModel.PredefinedBarcodes.IndexOf(barcodeModel);
                this.customBarcodeTextBox.Text = string.Empty;
            }
            else
            {
                // Custom mode selects the second radio button, clears the combo and shows in the
                // text box the description that SetAsync stored for a custom id.
                barcodeOptionsRadioGroup.SelectedIndex = 1;
                predefinedBarcodeComboBox.SelectedIndex = -1;
                customBarcodeTextBox.Text = viewModel.CustomBarcodeDescription;
            }
        }

        private void SetBindings()
        {
            // The two-way pairs let control changes run the view model's setters, which recompute
            // the enabled flags and CanSave that the one-way bindings below push back to the
            // controls.
            this.Binding(viewModel, m => m.BarcodeTypeSelectedIndex)
                .On(barcodeOptionsRadioGroup, t => t.SelectedIndex)
                .TwoWay();

            this.Binding(viewModel, m => m.PredefinedBarcodeSelectedIndex)
                .On(predefinedBarcodeComboBox, t => t.SelectedIndex)
                .TwoWay();

            this.Binding(viewModel, m => m.IsPredefinedBarcodeComboBoxEnabled)
                .On(this.predefinedBarcodeComboBox, t => t.Enabled)
                .OneWay();

            this.Binding(viewModel, m => m.CustomBarcodeDescription)
                .On(this.customBarcodeTextBox, t => t.Text)
                .TwoWay();

            this.Binding(viewModel, m => m.IsCustomBarcodeTextBoxEnabled)
                .On(this.customBarcodeTextBox, t => t.Enabled)
                .OneWay();

            this.Binding(viewModel, m => m.CanSave)
                .On(this.okCancelButton.OkButton, t => t.Enabled)
                .OneWay();

            // OK is clickable only while CanSave is true, through the binding above; its command
            // records ENWindowResult.OK and then closes the window, and the Cancel command does
            // the same with ENWindowResult.Cancel.
            this.Command(viewModel, m => new Action(() =>
                {
                    NativeWindowViewModel.WindowResult = ENWindowResult.OK;
                    NativeWindowViewModel.Close();
                }))
                .ClickOn(this.okCancelButton.OkButton);

            this.Command(viewModel, m => new Action(() =>
                {
                    NativeWindowViewModel.WindowResult = ENWindowResult.Cancel;
                    NativeWindowViewModel.Close();
                }))
                .ClickOn(this.okCancelButton.CancelButton);
        }

        /// <summary>
        /// Runs base.Created first, then yields while SetAsync loads the barcode list. The later
        /// steps depend on this order: combo items must exist before the combo's SelectedIndex is
        /// bound, and the bindings must be in place before SetDialogValues so the radio and combo
        /// changes it makes reach the view model.
        /// </summary>
        public override async void Created()
        {
            base.Created();

            await this.viewModel.SetAsync(this.BarcodeId, this.BarcodeDescription, default);
            this.InitializePredefinedBarcodesComboBox();
            this.SetBindings();
            this.SetDialogValues();
        }

        /// <summary>
        /// Creates the view through the factory passed to NativeWindowViewModel, shows it as a
        /// modal window 500 wide with OkCancel set to false, and returns the WindowResult read once
        /// WindowManager.Show returns.
        /// </summary>
        public static ENWindowResult Show(BarcodeViewModel barcodeViewModel)
        {
            var window = new NativeWindowViewModel(() => new BarcodeView(barcodeViewModel))
            {
                Modal = true,
                OkCancel = false,
                Width = 500,
            };

            ApplicationContext.Current.WindowManager.Show(window);
            return window.WindowResult;
        }

        private void InitializeComponents()
        {
            this.predefinedBarcodeRadioButton = new NRadioButton(SR.PredefinedBarcode);
            this.predefinedBarcodeComboBox = new CComboBox
            {
                Hint = SR.SelectBarcode,
            };
            this.predefinedBarcodeComboBox.UserClass = "BarcodeComboBox";
            this.predefinedBarcodeComboBox.SelectedIndexChanged += this.BarcodeComboBox_SelectedIndexChanged;
            this.customBarcodeRadioButton = new NRadioButton(SR.CustomBarcode);
            this.customBarcodeTextBox = new CTextBox()
            {
                Hint = SR.Barcode,
            };
            this.customBarcodeTextBox.UserClass = "BarcodeTextBox";
            this.barcodeOptionsRadioGroup = new NRadioButtonGroup();
            this.barcodeOptionsRadioGroup.UserClass = "BarcodeOptionsRadioGroup";

            this.radioGroupStackPanel = new NStackPanel();
            this.radioGroupStackPanel.UserClass = "BarcodeOptionsPanel";
            this.barcodeOptionsRadioGroup.Content = this.radioGroupStackPanel;
            this.radioGroupStackPanel.VerticalSpacing = 6;

            // The order of these adds puts the predefined radio button before the custom one, each
            // followed by its input. The view model's BarcodeTypeSelectedIndex treats 0 as
            // predefined and any other value as custom, so swapping these rows would swap the
            // modes.
            this.radioGroupStackPanel.Add(this.predefinedBarcodeRadioButton);
            this.radioGroupStackPanel.Add(this.predefinedBarcodeComboBox);
            this.radioGroupStackPanel.Add(this.customBarcodeRadioButton);
            this.radioGroupStackPanel.Add(this.customBarcodeTextBox);

            this.barcodeLayoutPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom };
            this.barcodeContentPanel = new NStackPanel { Direction = ENHVDirection.TopToBottom, HorizontalPlacement = ENHorizontalPlacement.Center, };

            // NMargins takes left, top, right and bottom: 50 above each radio button separates the
            // two options, and 15 keeps each input close to its radio button.
            this.predefinedBarcodeRadioButton.Margins = new NMargins(0, 50, 0, 0);
            this.predefinedBarcodeComboBox.Margins = new NMargins(0, 15, 0, 0);
            this.customBarcodeRadioButton.Margins = new NMargins(0, 50, 0, 0);
            this.customBarcodeTextBox.Margins = new NMargins(0, 15, 0, 0);

            this.okCancelButton = new COkCancel(SR.Ok)
            {
                HorizontalPlacement = ENHorizontalPlacement.Right
            };

            // Starts disabled so Save stays unavailable until the CanSave binding, set up in
            // Created, enables it.
            this.okCancelButton.OkButton.Enabled = false;

            this.footerPanel = new NStackPanel
            {
                Margins = new NMargins(0, 10, 0, 0),
            };

            this.footerPanel.UserClass = "Footer";
            this.footerPanel.Border = NBorder.CreateFilledBorder(NColor.Black);

            // The finished tree is barcodeLayoutPanel holding the centred content panel with the
            // radio group, above the bordered footer with the OK/Cancel buttons; GetContentWidget
            // returns this root.
            this.footerPanel.Add(this.okCancelButton);
            this.barcodeContentPanel.Add(this.barcodeOptionsRadioGroup);
            this.barcodeLayoutPanel.Add(this.barcodeContentPanel);
            this.barcodeLayoutPanel.Add(this.footerPanel);
        }
    }
}
