/*
 * Builds one grid row for a door device and keeps its state icons in step with live door state.
 * The constructor creates small icon boxes for lock, operation, reader and armed state, plus exit
 * reader and exit armed boxes when an exit door is given, and adds them to the row's right side.
 * The SetBindings overloads then bind properties of a DoorStateItemModel one-way onto those boxes
 * and onto DeviceIcon through converters. The Salto variant also decodes an overlay bit mask into
 * state, battery and upgrade icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.Presentation;
using Nevron.Nov.UI;
using Nevron.Nov.DataFormats;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.Text;
using Nevron.Nov.Editors;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.Web.UI.Converters.Doors;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.GridView
{
    public class DoorDeviceGridViewItem : DeviceGridViewItem
    {
        #region Constructors

        /// <summary>
        /// ExitDoor must be assigned before InitializeDoorComponents runs, because that method
        /// checks it to decide whether the exit icon boxes are created.
        /// </summary>
        public DoorDeviceGridViewItem(DoorFieldModel exitDoor)
        {
            ExitDoor = exitDoor;
            InitializeDoorComponents();
        }

        #endregion

        #region Properties
        /// <summary>
        /// When null, readerExitIcon and armedExitIcon are never created.
        /// </summary>
        public DoorFieldModel ExitDoor { get; private set; }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Binds the main door model's state to the icons and, when an exit model is supplied,
        /// binds the exit reader and exit armed icons too. The OpenState converter is chosen once,
        /// when this method runs.
        /// </summary>
        public void SetBindings(DoorStateItemModel doorStateItemModel, DoorStateItemModel exitDoorStateItemModel)
        {
            // A null ElevatorCab counts as false, so such doors get the regular door open-state
            // converter.
            if (((DoorFieldModel)DeviceFieldModel).ElevatorCab.GetValueOrDefault())
            {
                this.Binding(doorStateItemModel, s => s.OpenState)
                    .On(DeviceIcon, l => l.Image)
                    .Converter(new ElevatorDoorOpenStateToSymbolConverter(doorStateItemModel))
                    .OneWay();
            }
            else
            {
                this.Binding(doorStateItemModel, s => s.OpenState)
               .On(DeviceIcon, l => l.Image)
               .Converter(new DoorOpenStateToSymbolConverter(doorStateItemModel))
               .OneWay();
            }

            // LockState drives two icons. The operation-by converter is given the whole model, so
            // it can read more than the lock value it receives.
            this.Binding(doorStateItemModel, s => s.LockState)
                .On(lockIcon, l => l.Image)
                .Converter(new DoorLockStateToSymbolConverter())
                .OneWay();


            this.Binding(doorStateItemModel, s => s.LockState)
                .On(operationByIcon, l => l.Image)
                .Converter(new DoorOperationByStateToSymbolConverter(doorStateItemModel))
                .OneWay();

            this.Binding(doorStateItemModel, s => s.ReaderDisable)
                .On(readerIcon, l => l.Image)
                .Converter(new DoorReaderEnabledToSymbolConverter())
                .OneWay();

            this.Binding(doorStateItemModel, s => s.Armed)
                .On(armedIcon, l => l.Image)
                .Converter(new DoorArmStateToSymbolConverter())
                .OneWay();

            if (exitDoorStateItemModel != null)
            {
                // For the apartment electronic lock type, the exit reader state comes from
                // ReaderDisable2 on the main model rather than from the exit model. The exit armed
                // state below always comes from Armed2 on the main model.
                if (((DoorFieldModel)DeviceFieldModel).KtType != KTTypes.ElectronicLockApartmentKT)
                {
                    this.Binding(exitDoorStateItemModel, s => s.ReaderDisable)
                        .On(readerExitIcon, l => l.Image)
                        .Converter(new DoorReaderEnabledToSymbolConverter())
                        .OneWay();
                }
                else
                {
                    this.Binding(doorStateItemModel, s => s.ReaderDisable2)
                        .On(readerExitIcon, l => l.Image)
                        .Converter(new DoorReaderEnabledToSymbolConverter())
                        .OneWay();
                }

                this.Binding(doorStateItemModel, s => s.Armed2)
                    .On(armedExitIcon, l => l.Image)
                    .Converter(new DoorArmStateToSymbolConverter())
                    .OneWay();
            }
        }

        /// <summary>
        /// Same bindings as the overload above, except DeviceIcon's open state is bound only when
        /// isSaltoDoor is true, and then to the wireless converter. The Salto branch also binds the
        /// overlay mask and binds readerExitIcon to ReaderDisable2, whatever the exit model is.
        /// </summary>
        public void SetBindings(DoorStateItemModel doorStateItemModel, DoorStateItemModel exitDoorStateItemModel, bool isSaltoDoor)
        {
            this.Binding(doorStateItemModel, s => s.LockState)
                .On(lockIcon, l => l.Image)
                .Converter(new DoorLockStateToSymbolConverter())
                .OneWay();


            this.Binding(doorStateItemModel, s => s.LockState)
                .On(operationByIcon, l => l.Image)
                .Converter(new DoorOperationByStateToSymbolConverter(doorStateItemModel))
                .OneWay();

            this.Binding(doorStateItemModel, s => s.ReaderDisable)
                .On(readerIcon, l => l.Image)
                .Converter(new DoorReaderEnabledToSymbolConverter())
                .OneWay();

            this.Binding(doorStateItemModel, s => s.Armed)
                .On(armedIcon, l => l.Image)
                .Converter(new DoorArmStateToSymbolConverter())
                .OneWay();

            if (exitDoorStateItemModel != null)
            {
                if (((DoorFieldModel)DeviceFieldModel).KtType != KTTypes.ElectronicLockApartmentKT)
                {
                    this.Binding(exitDoorStateItemModel, s => s.ReaderDisable)
                        .On(readerExitIcon, l => l.Image)
                        .Converter(new DoorReaderEnabledToSymbolConverter())
                        .OneWay();
                }
                else
                {
                    this.Binding(doorStateItemModel, s => s.ReaderDisable2)
                        .On(readerExitIcon, l => l.Image)
                        .Converter(new DoorReaderEnabledToSymbolConverter())
                        .OneWay();
                }

                this.Binding(doorStateItemModel, s => s.Armed2)
                    .On(armedExitIcon, l => l.Image)
                    .Converter(new DoorArmStateToSymbolConverter())
                    .OneWay();
            }

            if (isSaltoDoor)
            {
                this.Binding(doorStateItemModel, s => s.OpenState)
                    .On(DeviceIcon, l => l.Image)
                    .Converter(new DoorWirelessOpenStateToSymbolConverter(doorStateItemModel))
                    .OneWay();

                // The converter ignores its input. It redraws every Salto overlay icon from the
                // model's Overlay value and then returns SaltoStateIcon's image, so the bound
                // image is the one SetSaltoStateIcons just set. This converter can also replace
                // DeviceIcon.Image, the same target the OpenState binding above writes.
                this.Binding(doorStateItemModel, s => s.Overlay)
                    .On(SaltoStateIcon, l => l.Image)
                    .Converter(new FuncConverter<NImage>(() =>
                    {
                        SetSaltoStateIcons((int)doorStateItemModel.Overlay);

                        return SaltoStateIcon.Image;
                    }))
                    .OneWay();

                this.Binding(doorStateItemModel, s => s.ReaderDisable2)
                    .On(readerExitIcon, l => l.Image)
                    .Converter(new DoorReaderEnabledToSymbolConverter())
                    .OneWay();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Treats overlay as a bit mask whose bit positions are the OverlayDoorEnum values.
        /// Example: 5 gives "101", reversed to "101", so bit 0 (application not connected) and bit
        /// 2 (battery ok) are set. Any exception leaves the icons as far as they had been updated.
        /// </summary>
        private void SetSaltoStateIcons(int overlay)
        {

            try
            {
                // Clears the overlay icons first, so icons whose bits are now off do not keep
                // earlier images.
                ResetStateIcons();
                var isSaltoStateIcon = false;
                // Reversing the binary string puts the least significant bit at index 0. Example:
                // 4 gives "100" and becomes "001", so only index 2 is '1'. The loop stops at the
                // highest set bit, and indexes above 6 match no case.
                var binaryData = Convert.ToString(overlay, 2).Reverse().ToArray();
                for (int id = 0; id < binaryData.Length; id++)
                {
                    switch (id)
                    {
                        // Bits are handled in ascending order. If bits 0 and 1 are both set, the
                        // gray Salto image from bit 1 replaces the disabled image set here.
                        case (int)OverlayDoorEnum.ApplicationNotConnected:
                            isSaltoStateIcon = GetVisibility(binaryData, id);
                            SaltoStateIcon.Image = isSaltoStateIcon ? CResources.Image_Various_salto_application_not_connected_png : new NImage();
                            DeviceIcon.Image = isSaltoStateIcon ? CResources.Image_Devices_door_entry_close_disabled_png : DeviceIcon.Image;
                            break;
                        case (int)OverlayDoorEnum.GrayColor:
                            DeviceIcon.Image = GetVisibility(binaryData, id) ? CResources.Image_Devices_salto_door_entry_close_disabled_png : DeviceIcon.Image;
                            break;
                        // The three battery bits write the same icon, so the highest set battery
                        // bit wins. For example, bits 2 and 4 give the low-battery image.
                        case (int)OverlayDoorEnum.BatteryOk:
                            SaltoBatteryIcon.Image = GetVisibility(binaryData, id) ? CResources.Image_Various_salto_battery_full_png : SaltoBatteryIcon.Image;
                            break;
                        case (int)OverlayDoorEnum.BatteryMedium:
                            SaltoBatteryIcon.Image = GetVisibility(binaryData, id) ? CResources.Image_Various_salto_battery_medium_png : SaltoBatteryIcon.Image;
                            break;
                        case (int)OverlayDoorEnum.BatteryLow:
                            SaltoBatteryIcon.Image = GetVisibility(binaryData, id) ? CResources.Image_Various_salto_batter_low_png : SaltoBatteryIcon.Image;
                            break;
                        case (int)OverlayDoorEnum.MustBeUpdated:
                            SaltoStateUpgradeIcon.Image = GetVisibility(binaryData, id) ? CResources.Image_Various_salto_must_update_new_png : new NImage();
                            break;
                        // When index 6 is reached, this overwrites whatever bit 0 put in
                        // SaltoStateIcon, including clearing it when bit 6 is '0'.
                        case (int)OverlayDoorEnum.StateNotSet:
                            SaltoStateIcon.Image = GetVisibility(binaryData, id) ? CResources.Image_Various_salto_state_not_set_png : new NImage();
                            break;
                    }
                }
                // Visibility follows only bit 0. An image set by bit 6 alone stays collapsed.
                SaltoStateIcon.Visibility = !isSaltoStateIcon ? ENVisibility.Collapsed : ENVisibility.Visible;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ElementAtOrDefault yields '\0' for an index past the end, so a missing bit reads as off
        /// rather than throwing.
        /// </summary>
        private bool GetVisibility(char[] binaryData, int index)
        {
            return binaryData.ElementAtOrDefault(index) == '1';
        }

        private void ResetStateIcons()
        {
            SaltoStateIcon.Image = new NImage();
            SaltoBatteryIcon.Image = new NImage();
            SaltoStateUpgradeIcon.Image = new NImage();
            SaltoStateIcon.Image = new NImage();
        }

        /// <summary>
        /// The boxes share the "SmallStateIcon" user class. They are added to the right side in the
        /// order of the calls below, with the exit boxes last.
        /// </summary>
        private void InitializeDoorComponents()
        {
            lockIcon = new NImageBox { UserClass = "SmallStateIcon" };
            operationByIcon = new NImageBox { UserClass = "SmallStateIcon" };
            readerIcon = new NImageBox { UserClass = "SmallStateIcon" };
            armedIcon = new NImageBox { UserClass = "SmallStateIcon" };
            if (ExitDoor != null)
            {
                readerExitIcon = new NImageBox { UserClass = "SmallStateIcon" };
                armedExitIcon = new NImageBox { UserClass = "SmallStateIcon" };
            }

            AddRightElement(lockIcon);
            AddRightElement(operationByIcon);
            AddRightElement(readerIcon);
            AddRightElement(armedIcon);
            if (ExitDoor != null)
            {
                AddRightElement(readerExitIcon);
                AddRightElement(armedExitIcon);
            }
        }
        #endregion

        /// <summary>
        /// Each value is a bit index into the Salto overlay mask, counted from the least
        /// significant bit. ApplicationNotConnected is bit 0 and StateNotSet is bit 6.
        /// </summary>
        public enum OverlayDoorEnum
        {
            ApplicationNotConnected = 0,
            GrayColor,
            BatteryOk,
            BatteryMedium,
            BatteryLow,
            MustBeUpdated,
            StateNotSet,
        }

        #region Dom

        private NImageBox lockIcon;
        private NImageBox operationByIcon;
        private NImageBox readerIcon;
        private NImageBox armedIcon;
        /// <summary>
        /// Created only when ExitDoor is not null.
        /// </summary>
        private NImageBox readerExitIcon;
        private NImageBox armedExitIcon;
        #endregion
    }
}
