/*
 * Builds a read-only review panel for two doors shown side by side, from two existing
 * DoorConfigurationControl instances. The constructor builds the widget tree first, then fills in
 * both door names, and then adds fail-mode, door-contact and REX indicators and an exit-door image
 * binding. GetWidget hands out the root panel. Each indicator is a small icon-over-label stack
 * that gets the "Active" style class when its flag is set.
 */
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using System;
using System.Linq;
using Renvenor.Entrapass.Web.UI.Converters.Doors;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Converters.Controllers;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Installation.HardwareSetup.Controllers
{
    public class DoorConfigurationMergedReviewControl : ControlBase
    {
        /// <summary>
        /// These two door controls are the only data sources; all values shown are read from them.
        /// </summary>
        private readonly DoorConfigurationControl leftDoor;
        private readonly DoorConfigurationControl rightDoor;
        NStackPanel mainLayout;
        NStackPanel header;
        CH2Label leftDoorNameLabel;
        CH2Label rightDoorNameLabel;
        NStackPanel whitePanel;
        NStackPanel doorsPanel;
        NSingleVisiblePanel entryPanel;
        NSingleVisiblePanel exitPanel;
        NImageBox entryDoor;
        NImageBox exitDoor;

        NStackPanel failSecureStack;

        /// <summary>
        /// BindingValues must run after InitializeComponents, because it adds children to
        /// failSecureStack and whitePanel, which only exist once InitializeComponents has run.
        /// </summary>
        public DoorConfigurationMergedReviewControl(DoorConfigurationControl leftDoor, DoorConfigurationControl rightDoor)
        {
            this.leftDoor = leftDoor;
            this.rightDoor = rightDoor;
            InitializeComponents();

            // Names are capped at 100 characters; Math.Min keeps Substring in range for shorter
            // text, e.g. a 40-character name stays whole and a 150-character name keeps its first
            // 100.
            leftDoorNameLabel.Text = this.leftDoor.NamingField.PrimaryLanguage.Text.Substring(0, Math.Min(100, this.leftDoor.NamingField.PrimaryLanguage.Text.Length));
            rightDoorNameLabel.Text = this.rightDoor.NamingField.PrimaryLanguage.Text.Substring(0, Math.Min(100, this.rightDoor.NamingField.PrimaryLanguage.Text.Length));
            BindingValues();
        }

        private void BindingValues()
        {
            // Both fail-mode entries always pass isChecked true, so both get the "Active" style.
            // Only the wording switches between fail safe and fail secure.
            failSecureStack.Add(CreatePropertyCheck(CResources.Image_Various_ok_normal_small_png, this.leftDoor.IsFailSafe ? SR.FailSafe : SR.FailSecure, true));
            failSecureStack.Add(CreatePropertyCheck(CResources.Image_Various_ok_normal_small_png, this.rightDoor.IsFailSafe ? SR.FailSafe : SR.FailSecure, true));

            // The door-contact indicator reads the left door and the REX indicator below reads the
            // right door. Both are appended after failSecureStack and doorsPanel, so they appear
            // to the right of the door graphics.
            whitePanel.Add(CreatePropertyCheck(this.leftDoor.IsDoorContact ? CResources.Image_Various_ok_normal_small_png : CResources.Image_Various_remove_normal_30_small_png,
                SR.DoorContact, this.leftDoor.IsDoorContact));
 

            whitePanel.Add(CreatePropertyCheck(this.rightDoor.IsREX ? CResources.Image_Various_ok_normal_small_png : CResources.Image_Various_remove_normal_30_small_png,
                SR.REXContactConfig, this.rightDoor.IsREX));

            // Only the exit image is bound, to the right door's DoorImage. The converter gets the
            // view model as well, and the binding is one-way, so the image follows view-model
            // changes and never writes back.
            this.Binding(this.rightDoor.ViewModel, vm => vm.DoorImage)
                .On(exitDoor, c => c.Image)
                .Converter(new DoorExitImageConverter(this.rightDoor.ViewModel))
                .OneWay();
        }

        public override NWidget GetWidget()
        {
            return mainLayout;
        }

        private void InitializeComponents()
        {
            // FillMode Last lets the last child, whitePanel, take the leftover horizontal space.
            this.mainLayout = new NStackPanel
            {
                UserClass = "ControllerDoorConfigControl",
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Last,
            };
            // The extra style classes let styling single out merged and review variants while
            // sharing the base ControllerDoorConfigControl style.
            mainLayout.AddUserClass("ControllerDoorConfigReviewControl");
            mainLayout.AddUserClass("ControllerDoorConfigMergedControl");
            mainLayout.AddUserClass("ControllerDoorConfigMergedReviewControl");

            this.header = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                FillMode = ENStackFillMode.First,
            };
            // This placeholder title is replaced by the truncated door name in the constructor.
            // MaxWidth and NoWrap keep long names on one line inside the header.
            leftDoorNameLabel = new CH2Label(SR.Door+' '+'-' + ' '+ SR.Reader + ' ' + "#");
            leftDoorNameLabel.MaxWidth = 583;
            leftDoorNameLabel.TextWrapMode = ENTextWrapMode.NoWrap;
            leftDoorNameLabel.TextAlignment = ENContentAlignment.MiddleCenter;
            rightDoorNameLabel = new CH2Label(SR.Door + ' ' + '-' + ' ' + SR.Reader + ' ' + "#");
            rightDoorNameLabel.MaxWidth = 583;
            rightDoorNameLabel.TextWrapMode = ENTextWrapMode.NoWrap;
            rightDoorNameLabel.TextAlignment = ENContentAlignment.MiddleCenter;
            this.header.Add(leftDoorNameLabel);
            this.header.Add(rightDoorNameLabel);
            this.whitePanel = new NStackPanel
            {
                UserClass = "ControllerDoorConfigControlInnerContainer",
                Direction = ENHVDirection.LeftToRight,
            };

            InitializeDoorsPanel();

            this.failSecureStack = new NStackPanel()
            {
                Direction = ENHVDirection.TopToBottom,
                FillMode = ENStackFillMode.First,
            };


            // The order of children sets the left-to-right order: fail modes, then door graphics.
            // Contact indicators are appended later in BindingValues.
            whitePanel.Add(failSecureStack);
            whitePanel.Add(doorsPanel);
            mainLayout.Add(header);
            mainLayout.Add(whitePanel);
        }

        private void InitializeDoorsPanel()
        {
            this.doorsPanel = new NStackPanel()
            {
                UserClass = "ControllerDoorConfigControlInnerDoors",
                Direction = ENHVDirection.TopToBottom,
            };
            entryPanel = new NSingleVisiblePanel();
            exitPanel = new NSingleVisiblePanel();
            // The entry image is fixed. The exit image starts empty and is filled only by the
            // DoorImage binding.
            entryDoor = new NImageBox(CResources.Image_DoorGraphics_Entry_enabled_png);
            exitDoor = new NImageBox();
            entryPanel.Add(entryDoor);
            exitPanel.Add(exitDoor);
            doorsPanel.Add(entryPanel);
            doorsPanel.Add(exitPanel);
        }

        /// <summary>
        /// The icon is stacked above the label. When isChecked is false, the panel keeps only its
        /// base style class.
        /// </summary>
        private NStackPanel CreatePropertyCheck(NImage icon, string description, bool isChecked = false)
        {
            var panel = new NStackPanel()
            {
                UserClass = "ControllerDoorConfigReviewPropertyCheckControl",
                Direction = ENHVDirection.TopToBottom,
            };

            if (isChecked)
            {
                panel.AddUserClass("Active");
            }

            panel.Add(new CImageBox(icon));
            panel.Add(new NLabel(description));

            return panel;
        }
    }
}
