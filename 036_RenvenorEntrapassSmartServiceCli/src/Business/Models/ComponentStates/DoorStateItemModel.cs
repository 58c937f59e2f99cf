/*
 * Reads a door's state from the inherited Properties dictionary, with each property converting its
 * own key when read. Open, lock and contact-supervision codes are decoded by ComponentStateEnum,
 * and unlisted codes give null. The controller codes are cast from integers, and the remaining
 * entries are read as bool? or int? values. A second set of reader and arming flags exists, with
 * names ending in 2.
 */
using System.Collections.Generic;
using Renvenor;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates
{
    /// <summary>
    /// Door state model.
    /// </summary>
    /// <seealso cref="Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates.ComponentStateItemModel" />
    public class DoorStateItemModel : ComponentStateItemModel
    {
        /// <summary>
        /// Both controller properties cast a nullable integer, so a missing value stays null, while
        /// an undefined number passes through unchecked.
        /// </summary>
        public ControllerStateEnum? ControllerExist => (ControllerStateEnum?)Properties.GetValueOrDefault("CONTROLLEREXIST").ToNullableInt32();

        public ControllerStateEnum? ControllerFailure => (ControllerStateEnum?)Properties.GetValueOrDefault("CONTROLLERFAILURE").ToNullableInt32();

        public bool? DoorExist => Properties.GetValueOrDefault("DOOREXIST").ToNullableBoolean();

        public bool? Elevator => Properties.GetValueOrDefault("ELEVATOR").ToNullableBoolean();

        public OpenStateEnum? OpenState => ComponentStateEnum.ToOpenStateEnum(Properties.GetValueOrDefault("OPENSTATE"));

        /// <summary>
        /// LOCKSTATE may hold a numeric 0 or 1 or a word code; both forms go through the same
        /// converter.
        /// </summary>
        public LockStateEnum? LockState => ComponentStateEnum.ToLockStateEnum(Properties.GetValueOrDefault("LOCKSTATE"));

        public bool? UnlockTempo => Properties.GetValueOrDefault("UNLOCKTEMPO").ToNullableBoolean();

        public bool? ReaderDisable => Properties.GetValueOrDefault("READERDISABLE").ToNullableBoolean();

        public bool? Armed => Properties.GetValueOrDefault("ARMED").ToNullableBoolean();

        public DoorContactSuperVisionEnum? DoorContactSupervision => ComponentStateEnum.ToDoorContactSuperVisionEnum(Properties.GetValueOrDefault("DOORCONTACTSUPERVISION"));

        public bool? ReaderDisable2 => Properties.GetValueOrDefault("READERDISABLE2").ToNullableBoolean();

        public bool? Armed2 => Properties.GetValueOrDefault("ARMED2").ToNullableBoolean();

        public bool? ReaderArmed2 => Properties.GetValueOrDefault("READERARMED2").ToNullableBoolean();

        /// <summary>
        /// The bits of the wireless (Salto) door's commands offered, numbered as the Salto door
        /// commands.
        /// </summary>
        public int? OperationMenu => Properties.GetValueOrDefault("OPERATIONMENU").ToNullableInt32();

        /// <summary>
        /// The bits of the wireless (Salto) door's icon overlay, numbered as the overlay enum.
        /// </summary>
        public int? Overlay => Properties.GetValueOrDefault("OVERLAY").ToNullableInt32();

        /// <summary>
        /// Wireless is read from the EXTERNALDOOR key, not from a key named WIRELESS.
        /// </summary>
        public bool? Wireless => Properties.GetValueOrDefault("EXTERNALDOOR").ToNullableBoolean();

        /// <summary>
        /// Fixed at ComponentType.Door, whatever the dictionary contains.
        /// </summary>
        public ComponentType Component => ComponentType.Door;
    }
}
