/*
 * Builds a read-only review panel for a single door from an existing DoorConfigurationControl. It
 * shows the door name, a fail-mode indicator, the entry/exit door graphics, and door-contact, REX
 * and optionally exit-reader indicators. The widget tree is built first, then the title is set,
 * then BindingValues adds every child of whitePanel in display order and binds the exit image to
 * the door's DoorImage.
 */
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
    public class DoorConfigurationReviewControl : ControlBase
    {
        private readonly DoorConfigurationControl door;
        NStackPanel mainLayout;
        NStackPanel header;
        CH2Label titleLabel;
        NStackPanel whitePanel;
        NStackPanel doorsPanel;
        NSingleVisiblePanel entryPanel;
        NSingleVisiblePanel exitPanel;
        NImageBox entryDoor;
        NImageBox exitDoor;

        public DoorConfigurationReviewControl(DoorConfigurationControl door)
        {
            // InitializeComponents does not use door, so running it before the field is assigned
            // works. Any step that reads door must come after the assignment.
            InitializeComponents();
            this.door = door;
            // The title is limited to 100 characters; Math.Min avoids an out-of-range Substring
            // for shorter names.
            titleLabel.Text = this.door.NamingField.PrimaryLanguage.Text.Substring(0, Math.Min(100, this.door.NamingField.PrimaryLanguage.Text.Length));
            BindingValues();
        }

        private void BindingValues()
        {
            var leftPanel = CreatePropertyCheck(CResources.Image_Various_ok_normal_small_png, this.door.IsFailSafe ? SR.FailSafe : SR.FailSecure, true);
            // Hidden rather than Collapsed keeps the fail-mode slot taking up room, so the door
            // graphics and later indicators stay in the same horizontal position when the door's
            // fail-mode switch is not shown.
            if (door.FailModelSwitchButtonField.Visibility == ENVisibility.Collapsed)
            {
                leftPanel.Visibility = ENVisibility.Hidden;
            }
            whitePanel.Add(leftPanel);
            // Unlike the merged review, doorsPanel is added here rather than in
            // InitializeComponents, so that it sits between the fail-mode entry and the contact
            // indicators.
            whitePanel.Add(doorsPanel); 
            whitePanel.Add(CreatePropertyCheck(this.door.IsDoorContact ? CResources.Image_Various_ok_normal_small_png : CResources.Image_Various_remove_normal_30_small_png,
                SR.DoorContact, this.door.IsDoorContact));

            whitePanel.Add(CreatePropertyCheck(this.door.IsREX ? CResources.Image_Various_ok_normal_small_png : CResources.Image_Various_remove_normal_30_small_png,
                SR.REXContactConfig, this.door.IsREX));

            // The exit-reader entry is added only when enabled and is always marked Active, so a
            // disabled exit reader shows no indicator at all.
            if (this.door.IsExitDoorEnabled)
            {
                whitePanel.Add(CreatePropertyCheck(CResources.Image_Various_ok_normal_small_png,
                SR.EnableExitReader, true));
            }

            // This is a one-way binding, so the exit image tracks DoorImage notifications on the
            // door's view model, converted together with that view model.
            this.Binding(this.door.ViewModel, vm => vm.DoorImage)
                .On(exitDoor, c => c.Image)
                .Converter(new DoorExitImageConverter(this.door.ViewModel))
                .OneWay();
        }

        public override NWidget GetWidget()
        {
            return mainLayout;
        }

        private void InitializeComponents()
        {
            this.mainLayout = new NStackPanel
            {
                UserClass = "ControllerDoorConfigControl",
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Last,
            };
            mainLayout.AddUserClass("ControllerDoorConfigReviewControl");

            this.header = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left              
            };
            // This placeholder is overwritten in the constructor once the door is known.
            titleLabel = new CH2Label(SR.Door + "#");
            titleLabel.MaxWidth = 525;
            titleLabel.TextWrapMode = ENTextWrapMode.NoWrap;
            this.header.Add(titleLabel);
            this.whitePanel = new NStackPanel
            {
                UserClass = "ControllerDoorConfigControlInnerContainer",
                Direction = ENHVDirection.LeftToRight,
            };

            InitializeDoorsPanel();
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
            entryDoor = new NImageBox(CResources.Image_DoorGraphics_Entry_enabled_png);
            exitDoor = new NImageBox();
            entryPanel.Add(entryDoor);
            exitPanel.Add(exitDoor);
            doorsPanel.Add(entryPanel);
            doorsPanel.Add(exitPanel);
        }

        /// <summary>
        /// This matches the merged control's helper but also left-aligns each indicator.
        /// </summary>
        private NStackPanel CreatePropertyCheck(NImage icon, string description, bool isChecked = false)
        {
            var panel = new NStackPanel()
            {
                UserClass = "ControllerDoorConfigReviewPropertyCheckControl",
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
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
