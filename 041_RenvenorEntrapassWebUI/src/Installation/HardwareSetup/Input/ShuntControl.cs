/*
 * Builds the shunt settings panel for an input: a combo box of inputs to shunt with, two
 * checkboxes, and a masked timer field with its error label. The widgets are created once in the
 * constructor. The combo box items need a service call, so they and all bindings are set up on the
 * first Resume. That call fills the combo box and preselects the entry whose Id matches the view
 * model's ShuntInputId, then SetBindings links each widget to the shared InputViewModel. If the
 * fetch fails, nothing is bound and dataLoaded stays false, so the next Resume tries again.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System.Threading.Tasks;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;
using FluentValidation;
using System;
using Nevron.Nov.Dom;
using Nevron.Nov.Text;
using Renvenor.Entrapass.Web.NOV;
using Keys = Nevron.Nov.UI.Keys;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Input
{
    public class ShuntControl : ControlBase
    {
        /// <summary>
        /// Set only after a successful load and bind, so bindings are created at most once per
        /// control.
        /// </summary>
        private bool dataLoaded = false;
        private InputViewModel viewModel;
        private NStackPanel mainPanel;

        //Components
        CComboBox shuntInputComboBox;
        CCheckbox shuntInputTempCheckbox;
        CCheckbox resetDelayCheckbox;
        CFieldLabel temporaryShuntTimerLabel;
        NMaskedTextBox temporaryShuntTimerMaskTextBox;
        NPairBox temporaryShuntTimerPairBox;
        CErrorMessageLabel tempShuntErrorMessageLabel;

        public ShuntControl(InputViewModel viewModel)
        {
            this.viewModel = viewModel;

            this.InitializeComponents();
        }
        /// <summary>
        /// Async void because it overrides a framework callback; the busy indicator stays on until
        /// the input list has been fetched and the bindings are set, or until the fetch fails.
        /// </summary>
        public override async void Resume(ENWindowResult windowResult, object data)
        {
            
            base.Resume(windowResult, data);
            // Guards against adding duplicate items and bindings each time the page is resumed.
            if(!dataLoaded)
            {
                View.IsBusy = true;
                try
                {
                    await InitializeShuntInputComboBoxAsync();
                }
                catch (Exception)
                {
                    // The list could not be fetched; the next Resume loads it again.
                    shuntInputComboBox.Items.Clear();
                    View.IsBusy = false;
                    return;
                }
                // At this point the combo box and ShuntInputSelectedItem already point to the same
                // item, so the two-way binding starts with both sides in agreement.
                SetBindings();

                dataLoaded = true;

                View.IsBusy = false;
            }
            
        }
        private async Task InitializeShuntInputComboBoxAsync()
        {
            // Fetches the inputs for the view model's controller. Each item's Description becomes
            // the visible text, and its Id is kept in Tag.
            var inProvider = await ApplicationContext.Current.InputService.GetListOwnerAsync(viewModel.ControllerId, false, InputExtraFieldType.None, true, CancellationToken);
            foreach (var item in inProvider)
            {
                NComboBoxItem inputItem = new NComboBoxItem(item.Description);
                inputItem.Tag = item.Id;
                shuntInputComboBox.Items.Add(inputItem);
                // If no item matches, nothing is selected and the combo box shows its hint. If
                // several match, the last one wins. Example: ShuntInputId 7 with items 3, 7, 9
                // selects the second item.
                if (item.Id == viewModel.ShuntInputId)
                {
                    shuntInputComboBox.SelectedItem = inputItem;
                    // The view model gets the same item instance, so the later selection binding
                    // sees equal values on both sides.
                    viewModel.ShuntInputSelectedItem = inputItem;
                }
            }
        }
        private void SetBindings()
        {
            //Bind combobox to viewmodel prop ShuntInputSelectedItem for inputs without locking
            this.Binding(this.viewModel, m => m.ShuntInputSelectedItem).On(this.shuntInputComboBox, t => t.SelectedItem).TwoWay();
            
            //Bind combobox to viewmodel prop FkInputShuntInput (returns id) with locking
            this.Binding(this.viewModel, m => m.InputModel.FkInputShuntInput).On(this.shuntInputComboBox, t => t.Restricted).Converter(new ItemIdToRestrictedConverter()).OneWay();

            //Enabling manual time input 
            this.Binding(this.viewModel, m => m.TempShuntTime).On(this.temporaryShuntTimerMaskTextBox, t => t.Text).Converter(new TimeSpanToStringMinusConverter()).ErrorAssociation(this.temporaryShuntTimerLabel).ErrorMessage(this.tempShuntErrorMessageLabel).TwoWay();
            // Both checkboxes bind two-way to booleans on the view model, with no converter.
            this.Binding(this.viewModel, m => m.ShuntInputTempChecked).On(this.shuntInputTempCheckbox, t => t.Checked).TwoWay();

            this.Binding(this.viewModel, m => m.ResetDelayShuntChecked).On(this.resetDelayCheckbox, t => t.Checked).TwoWay();
        }
        
        /// <summary>
        /// Returns the same panel built in the constructor on every call.
        /// </summary>
        public override NWidget GetWidget()
        {
            return mainPanel;
        }
        private void InitializeComponents()
        {
            // The outer panel holds a single content stack, left-aligned with no padding.
            mainPanel = new NStackPanel()
            {
                Direction = ENHVDirection.Top,
                VerticalSpacing = 10,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Padding = new NMargins(0, 0, 0, 0)
            };
            NStackPanel vstackcontent__ = new NStackPanel
            {
                Direction = ENHVDirection.Top,
                HorizontalPlacement = ENHorizontalPlacement.Stretch,
                VerticalSpacing = 10

            };

            //Shunt Input
            NStackPanel shuntInputStack = new NStackPanel
            {
                Direction = ENHVDirection.Top,
            };
            var shuntInputLabel = new CFieldLabel(SR.ShuntInput);
            shuntInputComboBox = new CComboBox()
            {
                Hint = SR.ChooseInput
            };

            shuntInputStack.Add(shuntInputLabel);
            shuntInputStack.Add(shuntInputComboBox);

            //temp shunt Input checkbox
            shuntInputTempCheckbox = new CCheckbox(SR.ShuntInputTemporarily);
            resetDelayCheckbox = new CCheckbox(SR.ResetDelayShuntTemp);

            //temp shunt timer
            NStackPanel stackTemporaryShuntTimer = new NStackPanel
            {
                Direction = ENHVDirection.Top
            };
            temporaryShuntTimerLabel = new CFieldLabel(SR.TempShuntTimer);

            // Each 0 in the mask is a digit position. With '0' as the prompt character, unfilled
            // positions display as 0, so an untouched field reads 00:00:00.
            temporaryShuntTimerMaskTextBox = new NMaskedTextBox()
            {
                Margins = new NMargins(0, 0, 5, 0),
                Mask = "00:00:00",
                PromptChar = Convert.ToChar("0"),
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };

            var inputHint = new CFieldLabel(SR.hh_mm_ss)
            {
                UserClass = CommonUserClasses.Hint,
                VerticalPlacement = ENVerticalPlacement.Center
            };
            // Places the timer box and its format hint side by side.
            temporaryShuntTimerPairBox = new NPairBox(temporaryShuntTimerMaskTextBox, inputHint, ENPairBoxRelation.Horizontal)
            {
                VerticalPlacement = ENVerticalPlacement.Center
            };

            // Handed to the TempShuntTime binding, which shows its validation messages here, under
            // the timer row.
            tempShuntErrorMessageLabel = new CErrorMessageLabel();
            stackTemporaryShuntTimer.Add(temporaryShuntTimerLabel);
            stackTemporaryShuntTimer.Add(temporaryShuntTimerPairBox);
            stackTemporaryShuntTimer.Add(tempShuntErrorMessageLabel);

            // The order of the Add calls sets the on-screen order from the top: input picker, the
            // two checkboxes, then the timer block.
            vstackcontent__.Add(shuntInputStack);
            vstackcontent__.Add(shuntInputTempCheckbox);
            vstackcontent__.Add(resetDelayCheckbox);
            vstackcontent__.Add(stackTemporaryShuntTimer);

            mainPanel.Add(vstackcontent__);
        }
    }
}
