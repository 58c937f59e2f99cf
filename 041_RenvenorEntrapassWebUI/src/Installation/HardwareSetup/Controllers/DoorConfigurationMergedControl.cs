/*
 * Builds a merged editor that shows two door configurations side by side and edits them through
 * one shared view model. The constructor assigns both wrapped door controls, builds the widget
 * tree, writes the title labels, seeds the view model from the wrapped controls, and only then
 * sets the bindings. Every setting is bound two ways to a widget in this panel and one way into
 * the matching widget of the left or right DoorConfigurationControl, so edits made here are copied
 * into the wrapped controls. GetWidget returns the root panel tagged with both wrapped controls.
 */
using System;
using Nevron.Nov.Layout;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Converters.Doors;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Nevron.Nov.Dom;
using System.Linq.Expressions;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.Web.UI.Converters.Controllers;
using Renvenor.Entrapass.Web.UI.Controls.NamingControl;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    public class DoorConfigurationMergedControl : ControlBase
    {
        /// <summary>
        /// The two wrapped door editors. Values are read from them once during setup, and bindings
        /// then push edits back into them.
        /// </summary>
        private readonly DoorConfigurationControl leftDoorControl;
        private readonly DoorConfigurationControl rightDoorControl;
        /// <summary>
        /// The shared state that every two-way binding in this panel writes to and every one-way
        /// binding into the wrapped controls reads from.
        /// </summary>
        private readonly DoorConfigurationMergedControlViewModel viewModel;
        private NStackPanel mainLayout;
        private NStackPanel header;
        private CH2Label leftDoorNameLabel;
        private CH2Label rightDoorNameLabel;
        private NStackPanel whitePanel;
        private NStackPanel namingPanel;
        private NStackPanel leftTitlePanel;
        private NStackPanel rightTitlePanel;
        private NStackPanel bottomPanel;
        private NStackPanel leftOptionsMain;
        private NStackPanel leftOptionFields;
        private NStackPanel rightOptionsMain;
        private NStackPanel rightOptionFields;
        private NStackPanel doorsImageStack;
        private NStackPanel doorsPanel;
        private NamingControl leftDoorNamingControl;
        private NamingControl rightDoorNamingControl;
        private CCheckbox doorContactCheckbox;
        private CCheckbox rexContactCheckbox;
        private NStackPanel leftIOSmartStack;
        private NStackPanel rightIOSmartStack;
        private NStackPanel leftLockingHardwareStack;
        private NStackPanel rightLockingHardwareStack;
        private CTextBox leftIOSmartSerialTextBox;
        private CSwitchButton leftFailModeButton;
        private CTextBox rightIOSmartSerialTextBox;
        private CSwitchButton rightFailModeButton;
        private NSingleVisiblePanel entryPanel;
        private NSingleVisiblePanel exitPanel;
        private NImageBox entryDoor;
        private NImageBox exitDoor;

        /// <summary>
        /// The fields must be assigned before InitializeComponents, because InitializeOptionsPanels
        /// reads each control's DoorNumber. SetBindings must run after InitializeComponents,
        /// because it dereferences the naming controls, switch buttons and checkboxes that are
        /// created there.
        /// </summary>
        public DoorConfigurationMergedControl(DoorConfigurationControl leftDoorControl, DoorConfigurationControl rightDoorControl)
        {
            viewModel = new DoorConfigurationMergedControlViewModel();
            this.leftDoorControl = leftDoorControl;
            this.rightDoorControl = rightDoorControl;
            InitializeComponents();
            // This replaces the placeholder text given to the labels in InitializeComponents with
            // a title that includes the real reader number.
            leftDoorNameLabel.Text = SetDoorName(leftDoorControl.DoorNumber, this.leftDoorControl.DoorTitle);
            rightDoorNameLabel.Text = SetDoorName(rightDoorControl.DoorNumber, this.leftDoorControl.DoorTitle);
            InitializeFields();
            SetBindings();
        }

        public DoorConfigurationMergedControlViewModel ViewModel => viewModel;

        public DoorConfigurationControl LeftDoorControl => leftDoorControl;

        public DoorConfigurationControl RightDoorControl => rightDoorControl;

        /// <summary>
        /// These return whatever text the header labels hold, which the constructor builds through
        /// SetDoorName.
        /// </summary>
        public string LeftDoorTitle => leftDoorNameLabel.Text;

        public string RightDoorTitle => rightDoorNameLabel.Text;

        /// <summary>
        /// This formats a title as name, dash, the localized reader word, then "#" and the number.
        /// For example, a name of "Lobby" and reader 2 give "Lobby - &lt;Reader&gt; #2".
        /// </summary>
        private string SetDoorName(int readerNumber, string doorName)
            => $"{doorName} - {SR.Reader} #{readerNumber}";

        /// <summary>
        /// Each value is bound twice: two ways to the widget shown in this panel, so the user can
        /// edit it, and one way into the wrapped door control, so that control follows the merged
        /// edit.
        /// </summary>
        private void SetBindings()
        {
            // Only the primary names get an error message label and an error association.
            // Validation feedback for them appears inside this panel's naming controls, and the
            // secondary names show none.
            this.Binding(viewModel, vm => vm.LeftPrimaryName)
                .On(leftDoorNamingControl.PrimaryLanguage, o => o.Text)
                .ErrorMessage(leftDoorNamingControl.PrimaryLanguageErrorMessageLabel)
                .ErrorAssociation(leftDoorNamingControl.PrimaryLanguageLabel)
                .TwoWay();

            // This copies the primary name from the view model into the left wrapped control's
            // naming field, so the wrapped control keeps the merged value.
            this.Binding(viewModel, vm => vm.LeftPrimaryName)
                .On(leftDoorControl.NamingField.PrimaryLanguage, o => o.Text)
                .OneWay();

            this.Binding(viewModel, vm => vm.RightPrimaryName)
                .On(rightDoorNamingControl.PrimaryLanguage, o => o.Text)
                .ErrorMessage(rightDoorNamingControl.PrimaryLanguageErrorMessageLabel)
                .ErrorAssociation(rightDoorNamingControl.PrimaryLanguageLabel)
                .TwoWay();

            this.Binding(viewModel, vm => vm.RightPrimaryName)
                .On(rightDoorControl.NamingField.PrimaryLanguage, o => o.Text)
                .OneWay();

            this.Binding(viewModel, vm => vm.LeftSecondaryName)
                .On(leftDoorNamingControl.SecondaryLanguage, o => o.Text)
                .TwoWay();

            this.Binding(viewModel, vm => vm.LeftSecondaryName)
               .On(leftDoorControl.NamingField.SecondaryLanguage, o => o.Text)
               .OneWay();

            this.Binding(viewModel, vm => vm.RightSecondaryName)
                .On(rightDoorNamingControl.SecondaryLanguage, o => o.Text)
                .TwoWay();

            this.Binding(viewModel, vm => vm.RightSecondaryName)
               .On(rightDoorControl.NamingField.SecondaryLanguage, o => o.Text)
               .OneWay();

            // The fail mode is carried by the Checked state of a two-state switch whose labels are
            // fail-safe and fail-secure.
            this.Binding(viewModel, vm => vm.LeftFailMode)
                .On(leftFailModeButton, o => o.Checked)
                .TwoWay();

            // This expects the second child of FailModelSwitchButtonField to be the switch button.
            // If it is some other type, the as cast yields null and no switch is bound.
            this.Binding(viewModel, vm => vm.LeftFailMode)
                .On(leftDoorControl.FailModelSwitchButtonField.GetChildren()[1] as CSwitchButton, o => o.Checked)
                .OneWay();

            this.Binding(viewModel, vm => vm.RightFailMode)
               .On(rightFailModeButton, o => o.Checked)
               .TwoWay();

            this.Binding(viewModel, vm => vm.RightFailMode)
                .On(rightDoorControl.FailModelSwitchButtonField.GetChildren()[1] as CSwitchButton, o => o.Checked)
                .OneWay();

            // The IO smart reader serial is always pushed into the wrapped control's entry serial
            // text box.
            this.Binding(viewModel, vm => vm.LeftIoSmartSerial)
                .On(leftIOSmartSerialTextBox, o => o.Text)
                .TwoWay();

            this.Binding(viewModel, vm => vm.LeftIoSmartSerial)
                .On(leftDoorControl.EntryIoSmartReaderSerialTextBox, o => o.Text)
                .OneWay();

            this.Binding(viewModel, vm => vm.RightIoSmartSerial)
                .On(rightIOSmartSerialTextBox, o => o.Text)
                .TwoWay();

            this.Binding(viewModel, vm => vm.RightIoSmartSerial)
                .On(rightDoorControl.EntryIoSmartReaderSerialTextBox, o => o.Text)
                .OneWay();

            // A single door-contact checkbox feeds both wrapped controls, so the two doors always
            // share one door-contact setting.
            this.Binding(viewModel, vm => vm.IsDoorContactEnabled)
                .On(doorContactCheckbox, o => o.Checked)
                .TwoWay();

            this.Binding(viewModel, vm => vm.IsDoorContactEnabled)
                .On(leftDoorControl.DoorContactField, o => o.Checked)
                .OneWay();

            this.Binding(viewModel, vm => vm.IsDoorContactEnabled)
                .On(rightDoorControl.DoorContactField, o => o.Checked)
                .OneWay();

            // The REX checkbox is pushed into the right door's REXField only.
            this.Binding(viewModel, vm => vm.IsRexContactEnabled)
                .On(rexContactCheckbox, o => o.Checked)
                .TwoWay();

            this.Binding(viewModel, vm => vm.IsRexContactEnabled)
                .On(rightDoorControl.REXField, o => o.Checked)
                .OneWay();

            // The exit image box has no image of its own. Its picture comes from DoorImage through
            // DoorExitImageConverter, which receives the whole view model.
            this.Binding(viewModel, vm => vm.DoorImage)
                .On(exitDoor, c => c.Image)
                .Converter(new DoorExitImageConverter(viewModel))
                .OneWay();
        }

        /// <summary>
        /// This seeds the view model from the current state of the wrapped controls before any
        /// binding exists. The visibility of the option stacks is copied only here, and nothing in
        /// this class updates it later.
        /// </summary>
        private void InitializeFields() 
        {
            // The primary name gets the reader suffix appended. For example, a primary name of
            // "Lobby" with door number 1 becomes "Lobby - <Reader> #1".
            viewModel.LeftPrimaryName = $"{leftDoorControl.ViewModel.PrimaryName} - {SR.Reader} #{leftDoorControl.DoorNumber}";
            viewModel.RightPrimaryName = $"{leftDoorControl.ViewModel.PrimaryName} - {SR.Reader} #{rightDoorControl.DoorNumber}";
            viewModel.LeftSecondaryName = leftDoorControl.NamingField.SecondaryLanguage.Text;
            viewModel.RightSecondaryName = rightDoorControl.NamingField.SecondaryLanguage.Text;
            // The locking-hardware stack is shown only when the wrapped control shows its
            // fail-mode field.
            leftLockingHardwareStack.Visibility = leftDoorControl.FailModelSwitchButtonField.Visibility;
            rightLockingHardwareStack.Visibility = rightDoorControl.FailModelSwitchButtonField.Visibility;
            // Like the binding, this expects the second child to be a CSwitchButton. Any other
            // type makes the cast return null, and reading Checked then throws.
            viewModel.LeftFailMode = (leftDoorControl.FailModelSwitchButtonField.GetChildren()[1] as CSwitchButton).Checked;
            viewModel.RightFailMode = true;
            // The IO smart serial stacks follow the visibility of the wrapped controls' serial
            // fields, in the same way as the locking-hardware stacks.
            leftIOSmartStack.Visibility = leftDoorControl.IoSmartSerialField.Visibility;
            rightIOSmartStack.Visibility = rightDoorControl.IoSmartSerialField.Visibility;
            viewModel.LeftIoSmartSerial = leftDoorControl.EntryIoSmartReaderSerial;
            viewModel.RightIoSmartSerial = rightDoorControl.EntryIoSmartReaderSerial;
            // The shared door-contact flag starts from the left door's checkbox alone, while the
            // REX flag always starts unchecked.
            viewModel.IsDoorContactEnabled = leftDoorControl.DoorContactField.Checked;
            viewModel.IsRexContactEnabled = false;
        }

        /// <summary>
        /// Each call stores a new array of both wrapped controls in the root's Tag, so code that
        /// receives the widget can reach the two door controls.
        /// </summary>
        public override NWidget GetWidget()
        {
            mainLayout.Tag = new DoorConfigurationControl[] { leftDoorControl, rightDoorControl };
            return mainLayout;
        }

        /// <summary>
        /// This builds the tree root → header (two title panels) → white container → naming row and
        /// bottom row. The bottom row holds the left options, the door images and the right
        /// options, in that order.
        /// </summary>
        private void InitializeComponents()
        {
            // LastExpand lets the white container, which is added last, take the remaining height
            // below the header.
            mainLayout = new NStackPanel() 
            { 
                UserClass = "ControllerDoorConfigControl", 
                FillMode = ENStackFillMode.LastExpand 
            };
            mainLayout.AddUserClass("ControllerDoorConfigMergedControl");
            header = new NStackPanel() 
            { 
                Direction = ENHVDirection.LeftToRight, 
                FillMode = ENStackFillMode.Last 
            };
            // The text here is a placeholder. The constructor overwrites it right after this
            // method returns.
            leftDoorNameLabel = new CH2Label(SR.Door + " - " + SR.Reader + " #")
            {
                UserClass = "ControllerDoorConfigMergedTitle"
            };
            rightDoorNameLabel = new CH2Label(SR.Door + " - " + SR.Reader + " #")
            {
                UserClass = "ControllerDoorConfigMergedTitle"
            };
            leftTitlePanel = new NStackPanel() 
            { 
                Direction = ENHVDirection.LeftToRight, 
                FillMode = ENStackFillMode.LastExpand 
            };
            leftTitlePanel.Add(leftDoorNameLabel);
            rightTitlePanel = new NStackPanel() 
            { 
                Direction = ENHVDirection.LeftToRight, 
                FillMode = ENStackFillMode.LastExpand 
            };
            rightTitlePanel.Add(rightDoorNameLabel);
            header.Add(leftTitlePanel);
            header.Add(rightTitlePanel);
            whitePanel = new NStackPanel() { UserClass = "ControllerDoorConfigControlInnerContainer" };
            // Both naming controls stack their language fields vertically and are typed as door
            // names. Their language text boxes and labels are the binding targets in SetBindings.
            leftDoorNamingControl = CreateControl(() => new NamingControl(ENHVDirection.TopToBottom) { ComponentType = ComponentType.Door });
            rightDoorNamingControl = CreateControl(() => new NamingControl(ENHVDirection.TopToBottom) { ComponentType = ComponentType.Door });
            // UniformWidths set to Max sizes both naming controls to the wider of the two. The 115
            // horizontal spacing and the 20 top margin place them above the bottom row.
            namingPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Last,
                UniformWidths = ENUniformSize.Max,
                HorizontalSpacing = 115,
                Margins = new NMargins(0, 20, 0, 0)
            };
            namingPanel.Add(leftDoorNamingControl);
            namingPanel.Add(rightDoorNamingControl);
            // The bottom row expands its first and last children, so the two option columns
            // stretch and the door images stay in the middle.
            bottomPanel = new NStackPanel() 
            { 
                Direction = ENHVDirection.LeftToRight, 
                FillMode = ENStackFillMode.FirstLastExpand, 
                FitMode = ENStackFitMode.LastExpand 
            };
            // These calls create leftOptionsMain, rightOptionsMain and doorsPanel, which are added
            // to the bottom row just below.
            InitializeOptionsPanels();
            InitializeDoorsPanel();
            bottomPanel.Add(leftOptionsMain);
            bottomPanel.Add(doorsPanel);
            bottomPanel.Add(rightOptionsMain);
            whitePanel.Add(namingPanel);
            whitePanel.Add(bottomPanel);
            mainLayout.Add(header);
            mainLayout.Add(whitePanel);
        }

        /// <summary>
        /// The left column holds the shared door-contact and REX checkboxes plus the left serial
        /// and locking hardware. The right column holds only its own serial and locking hardware.
        /// </summary>
        private void InitializeOptionsPanels()
        {
            leftOptionsMain = new NStackPanel() 
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit, 
                VerticalSpacing = 10
            };
            rightOptionsMain = new NStackPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Fit,
                VerticalSpacing = 10
            };
            leftOptionFields = new NStackPanel() 
            { 
                UserClass = "ControllerDoorConfigControlInnerOptions", 
                HorizontalPlacement = ENHorizontalPlacement.Fit, 
                VerticalPlacement = ENVerticalPlacement.Fit, 
                FillMode = ENStackFillMode.Last, 
                VerticalSpacing = 10, 
                HorizontalSpacing = 30, 
                Padding = new NMargins(0, 10, 0, 0) 
            };
            rightOptionFields = new NStackPanel() 
            { 
                UserClass = "ControllerDoorConfigControlInnerOptions", 
                HorizontalPlacement = ENHorizontalPlacement.Fit, 
                VerticalPlacement = ENVerticalPlacement.Fit,
                FillMode = ENStackFillMode.Last,
                VerticalSpacing = 10,
                HorizontalSpacing = 30,
                Padding = new NMargins(0, 10, 0, 0) 
            };
            // Both checkboxes start unchecked. InitializeFields later overwrites their values
            // through the view model once the bindings connect them.
            doorContactCheckbox = new CCheckbox(SR.DoorContact, false);
            rexContactCheckbox = new CCheckbox(SR.REXContactConfig, false);
            // The hint is placeholder text shown in an empty serial box and is not a stored value.
            leftIOSmartSerialTextBox = new CTextBox() { Hint = "0000000" };
            leftFailModeButton = new CSwitchButton(SR.FailSafe, SR.FailSecure) { Checked = true }; //Checked=true is to be like Door Config UI in Premium OptionsTab
            rightIOSmartSerialTextBox = new CTextBox() { Hint = "0000000" };
            rightFailModeButton = new CSwitchButton(SR.FailSafe, SR.FailSecure) { Checked = true }; //Checked=true is to be like Door Config UI in Premium OptionsTab
            leftIOSmartStack = new NStackPanel() { VerticalSpacing = 4 };
            leftIOSmartStack.Add(new NLabel(SR.IoSmartReaderSN));
            leftIOSmartStack.Add(leftIOSmartSerialTextBox);
            leftLockingHardwareStack = new NStackPanel() { VerticalSpacing = 4 };
            // The label uses the left door's reader number, which is why leftDoorControl must
            // already be assigned when this method runs.
            leftLockingHardwareStack.Add(new NLabel($"{SR.LockingHardware} - {SR.Reader} #{leftDoorControl.DoorNumber}"));
            leftLockingHardwareStack.Add(leftFailModeButton);
            leftOptionFields.Add(doorContactCheckbox);
            leftOptionFields.Add(rexContactCheckbox);
            leftOptionFields.Add(leftIOSmartStack);
            leftOptionFields.Add(leftLockingHardwareStack);
            // Each column starts with an "Options" heading styled as a separator, with 9 units of
            // bottom padding before the fields.
            leftOptionsMain.Add(new CH4Label(SR.Options) { UserClass = "Separator", Padding = new NMargins(0, 0, 0, 9) });
            leftOptionsMain.Add(leftOptionFields);
            rightIOSmartStack = new NStackPanel() { VerticalSpacing = 4 };
            rightIOSmartStack.Add(new NLabel(SR.IoSmartReaderSN));
            rightIOSmartStack.Add(rightIOSmartSerialTextBox);
            rightLockingHardwareStack = new NStackPanel() { VerticalSpacing = 4 };
            rightLockingHardwareStack.Add(new NLabel($"{SR.LockingHardware} - {SR.Reader} #{rightDoorControl.DoorNumber}"));
            rightLockingHardwareStack.Add(rightFailModeButton);
            rightOptionFields.Add(rightIOSmartStack);
            rightOptionFields.Add(rightLockingHardwareStack);
            rightOptionsMain.Add(new CH4Label(SR.Options) { UserClass = "Separator", Padding = new NMargins(0, 0, 0, 9) });
            rightOptionsMain.Add(rightOptionFields);
        }

        /// <summary>
        /// The two door images sit side by side below a 56-unit top margin. Each image is wrapped
        /// in its own single-visible panel.
        /// </summary>
        private void InitializeDoorsPanel()
        {
            doorsImageStack = new NStackPanel()
            {
                UserClass = "ControllerDoorConfigControlInnerDoors",
                Direction = ENHVDirection.LeftToRight,
                Margins = new NMargins(0, 56, 0, 0)
            };
            doorsPanel = new NStackPanel()
            {
                Padding = new NMargins(32, 0, 0, 0)
            };
            entryPanel = new NSingleVisiblePanel();
            exitPanel = new NSingleVisiblePanel();
            // The entry door always shows a fixed enabled-entry graphic and has no binding.
            entryDoor = new NImageBox(Resources.CResources.Image_DoorGraphics_Entry_enabled_png);
            // The exit door starts empty. Its image is supplied by the DoorImage binding in
            // SetBindings.
            exitDoor = new NImageBox();
            entryPanel.Add(entryDoor);
            exitPanel.Add(exitDoor);
            doorsImageStack.Add(entryPanel);
            doorsImageStack.Add(exitPanel);
            doorsPanel.Add(doorsImageStack);
        }
    }
}
