/*
 * Converts access-controller data in both directions between the service query DTOs and the
 * client's business models, and also builds models from a string dictionary and from read-only
 * capacity and default-configuration DTOs. The controller mappers copy scalar fields one to one
 * and cast each enum to its parallel enum type, so the numeric value carries over. Nested doors,
 * inputs, outputs and relays go to the per-type map classes, while module items go to overloads in
 * this class. The collection overloads return null for null input and otherwise a lazy sequence,
 * which the controller mappers turn into lists or arrays. All members are static and keep no
 * state, so calls can happen in any order.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Outputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Controllers;
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers
{
    /// <summary>
    /// Holds the mappers for controllers and their child items, with ToModel going from service DTO
    /// to model and ToDto going back. Overloads share those two names and are chosen by parameter
    /// type, including the method-group calls inside Select.
    /// </summary>
    public static class ControllerModelsMap
	{

        /// <summary>
        /// Builds a full ControllerModel from a ControllerDto. Most fields copy by name, but the
        /// DTO's SiteId lands in ConnectionId, so the two layers disagree on that name. Enum fields
        /// are plain casts, so a DTO value of 3 becomes the model enum member whose underlying
        /// value is 3. A value with no matching member still passes through, because casting
        /// between enums never checks membership. A null dto throws NullReferenceException on the
        /// first property read.
        /// </summary>
        public static ControllerModel ToModel(ControllerDto dto)
        {
            // For each child collection, ?.ToList() makes a null from the child mapper stay null
            // instead of throwing, and a non-null lazy result is run once into a list. ModuleItems
            // calls the IEnumerable<ModuleItemDto> overload below, and LicenseDoors and
            // LicenseDoorsToDelete use the same door mapper as Doors.
            return new ControllerModel
            {
                Id = dto.Id,
                State = dto.State,
                ConnectionId = dto.SiteId,
                ParentId = dto.ParentId,
                AccessDeniedOnFullArea1 = dto.AccessDeniedOnFullArea1,
                AccessDeniedOnFullArea2 = dto.AccessDeniedOnFullArea2,
                AccessDeniedOnFullArea3 = dto.AccessDeniedOnFullArea3,
                AccessDeniedOnFullArea4 = dto.AccessDeniedOnFullArea4,
                AsciiDuressCode = dto.AsciiDuressCode,
                AsciiEscapeCode = dto.AsciiEscapeCode,
                CardFamily32 = dto.CardFamily32,
                CardsCounterActivation = dto.CardsCounterActivation,
                CardsThresholdCount1 = dto.CardsThresholdCount1,
                CardsThresholdCount2 = dto.CardsThresholdCount2,
                CardsThresholdCount3 = dto.CardsThresholdCount3,
                CardsThresholdCount4 = dto.CardsThresholdCount4,
                Comment = dto.Comment,
                CtCardsCountThreshold1 = (AlarmPriorityCalls?)dto.CtCardsCountThreshold1,
                CtCardsCountThreshold2 = (AlarmPriorityCalls?)dto.CtCardsCountThreshold2,
                CtCardsCountThreshold3 = (AlarmPriorityCalls?)dto.CtCardsCountThreshold3,
                CtCardsCountThreshold4 = (AlarmPriorityCalls?)dto.CtCardsCountThreshold4,
                CtRelayAcPower = (AlarmPriorityCalls?)dto.CtRelayAcPower,
                CtRelayBufferFull = (AlarmPriorityCalls?)dto.CtRelayBufferFull,
                CtRelayCombusDefect = (AlarmPriorityCalls?)dto.CtRelayCombusDefect,
                CtRelayCombusFailure = (AlarmPriorityCalls?)dto.CtRelayCombusFailure,
                CtRelayCtrlOtherDefect = (AlarmPriorityCalls?)dto.CtRelayCtrlOtherDefect,
                CtRelayElevatorFailure = (AlarmPriorityCalls?)dto.CtRelayElevatorFailure,
                CtRelayLockPowerDefect = (AlarmPriorityCalls?)dto.CtRelayLockPowerDefect,
                CtRelayLowBattery = (AlarmPriorityCalls?)dto.CtRelayLowBattery,
                CtRelaySlaveFailure = (AlarmPriorityCalls?)dto.CtRelaySlaveFailure,
                CtRelayTamperAlarm = (AlarmPriorityCalls?)dto.CtRelayTamperAlarm,
                Define = dto.Define,
                DisableController = dto.DisableController,
                DuressOnAccessDenied = dto.DuressOnAccessDenied,
                DuressOnAccessGranted = dto.DuressOnAccessGranted,
                FailsoftDelay = dto.FailsoftDelay,
                FkacSchedule = dto.FkacSchedule,
                FkacScheduleAllowExtended = dto.FkacScheduleAllowExtended,
                FkForgiveSchedule1 = dto.FkForgiveSchedule1,
                FkForgiveScheduleAllowExtended1 = dto.FkForgiveScheduleAllowExtended1,
                FkForgiveSchedule2 = dto.FkForgiveSchedule2,
                FkForgiveScheduleAllowExtended2 = dto.FkForgiveScheduleAllowExtended2,
                FkForgiveSchedule3 = dto.FkForgiveSchedule3,
                FkForgiveScheduleAllowExtended3 = dto.FkForgiveScheduleAllowExtended3,
                FkForgiveSchedule4 = dto.FkForgiveSchedule4,
                FkForgiveScheduleAllowExtended4 = dto.FkForgiveScheduleAllowExtended4,
                FkCardsActivateRelay = dto.FkCardsActivateRelay,
                FkRelayAcPower = dto.FkRelayAcPower,
                FkRelayBufferFull = dto.FkRelayBufferFull,
                FkRelayCardsThreshold1 = dto.FkRelayCardsThreshold1,
                FkRelayCardsThreshold2 = dto.FkRelayCardsThreshold2,
                FkRelayCardsThreshold3 = dto.FkRelayCardsThreshold3,
                FkRelayCardsThreshold4 = dto.FkRelayCardsThreshold4,
                FkRelayCombusDefect = dto.FkRelayCombusDefect,
                FkRelayCombusFailure = dto.FkRelayCombusFailure,
                FkRelayCtrlOtherDefect = dto.FkRelayCtrlOtherDefect,
                FkRelayElevatorFailure = dto.FkRelayElevatorFailure,
                FkRelayLockPowerDefect = dto.FkRelayLockPowerDefect,
                FkRelayLowBattery = dto.FkRelayLowBattery,
                FkRelaySlaveFailure = dto.FkRelaySlaveFailure,
                FkRelayTamperAlarm = dto.FkRelayTamperAlarm,
                FkSynchronisation = dto.FkSynchronisation,
                FkSynchronizationScheduleAllowExtended = dto.FkSynchronizationScheduleAllowExtended,
                FkTamperSchedule = dto.FkTamperSchedule,
                FkTamperScheduleAllowExtended = dto.FkTamperScheduleAllowExtended,
                Graphic = dto.Graphic,
                ResistorType = (InputResistorTypes?)dto.ResistorType,
                SecondaryLocalAreaDescription1 = dto.SecondaryLocalAreaDescription1,
                SecondaryLocalAreaDescription2 = dto.SecondaryLocalAreaDescription2,
                SecondaryLocalAreaDescription3 = dto.SecondaryLocalAreaDescription3,
                SecondaryLocalAreaDescription4 = dto.SecondaryLocalAreaDescription4,
                KeypadType = (KeypadTypes)dto.KeypadType,
                KtType = (KTTypes?)dto.KtType,
                RealKtType = (KTTypes?)dto.RealKtType,
                KtSubType = (KtSubTypes?)dto.KtSubType,
                PrimaryLocalAreaDescription1 = dto.PrimaryLocalAreaDescription1,
                PrimaryLocalAreaDescription2 = dto.PrimaryLocalAreaDescription2,
                PrimaryLocalAreaDescription3 = dto.PrimaryLocalAreaDescription3,
                PrimaryLocalAreaDescription4 = dto.PrimaryLocalAreaDescription4,
                PrimaryName = dto.PrimaryName,
                ReaderDriverName1 = dto.ReaderDriverName1,
                ReaderDriverName2 = dto.ReaderDriverName2,
                ReaderDriverName3 = dto.ReaderDriverName3,
                ReaderDriverName4 = dto.ReaderDriverName4,
                ReaderDriverName5 = dto.ReaderDriverName5,
                ReaderDriverName6 = dto.ReaderDriverName6,
                ReaderDriverName7 = dto.ReaderDriverName7,
                ReaderDriverName8 = dto.ReaderDriverName8,
                SecondaryName = dto.SecondaryName,
                SerialNumber = dto.SerialNumber,
                SynchronizationType = (AntiPassbackTypes?)dto.SynchronizationType,
                VideoView = dto.VideoView,
                VitalLed = dto.VitalLed,
                StatusLeds = dto.StatusLeds,
                ExitDoor1 = (OnOffStates?)dto.ExitDoor1,
                ExitDoor2 = (OnOffStates?)dto.ExitDoor2,
                ExitDoor3 = (OnOffStates?)dto.ExitDoor3,
                ExitDoor4 = (OnOffStates?)dto.ExitDoor4,
                WaitForSecondAccessCard = dto.WaitForSecondAccessCard,
                NoExtendedSchedule = dto.NoExtendedSchedule,
                FirmwareVersion = dto.FirmwareVersion,
                SelectAll = dto.SelectAll,
                Doors = DoorModelsMap.ToModel(dto.Doors)?.ToList(),
                Inputs = InputModelsMap.ToModel(dto.Inputs)?.ToList(),
                Outputs = OutputModelsMap.ToModel(dto.Outputs)?.ToList(),
                Relays = RelayModelsMap.ToModel(dto.Relays)?.ToList(),
                IntegrationId = dto.IntegrationId,
                LicenseDoorPanelFormatValue = dto.LicenseDoorPanelFormatValue,
                NumberOfLicenseDoor = dto.NumberOfLicenseDoor,
                NumberOfLicenseDoorAvailable = dto.NumberOfLicenseDoorAvailable,
                NumberOfLicenseDoorMaximum = dto.NumberOfLicenseDoorMaximum,
                LicenseDoorPanelId = dto.LicenseDoorPanelId,
                LicenseDoorPanelDevice = dto.LicenseDoorPanelDevice,
                LicenseDoorPanelFormatDescription = dto.LicenseDoorPanelFormatDescription,
                LicenseDoorPanelFormat = dto.LicenseDoorPanelFormat,
                LicenseDoorFormatDescription = dto.LicenseDoorFormatDescription,
                LicenseDoorFormat = dto.LicenseDoorFormat,
                LicenseDoorIsDoorContact = dto.LicenseDoorIsDoorContact,
                LicenseDoorIsRex = dto.LicenseDoorIsRex,
                LicenseDoorsToDelete = DoorModelsMap.ToModel(dto.LicenseDoorsToDelete)?.ToList(),
                LicenseDoors = DoorModelsMap.ToModel(dto.LicenseDoors)?.ToList(),
                ModuleItems = ToModel(dto.ModuleItems)?.ToList(),
                GatewayType = (GatewayTypes?)dto.GatewayType,
                ReaderTemplateId = dto.ReaderTemplateId,
                Rs485BaudRate = dto.Rs485BaudRate
            };
        }

        /// <summary>
        /// Inverse of the ControllerModel overload. ConnectionId goes back into SiteId, so a
        /// ToModel then ToDto round trip keeps that value. Each model enum is cast back to the DTO
        /// enum type by its numeric value. Child collections are mapped with the matching ToDto of
        /// each map class and turned into lists. A null model throws NullReferenceException.
        /// </summary>
        public static ControllerDto ToDto(ControllerModel model)
        {
            // ModuleItems here resolves to the local IEnumerable<ModuleItemModel> overload, which
            // turns the module's numeric fields back into invariant-culture strings before the DTO
            // is sent.
            return new ControllerDto
            {
                Id = model.Id,
                State = model.State,
                SiteId = model.ConnectionId,
                ParentId= model.ParentId,
                AccessDeniedOnFullArea1 = model.AccessDeniedOnFullArea1,
                AccessDeniedOnFullArea2 = model.AccessDeniedOnFullArea2,
                AccessDeniedOnFullArea3 = model.AccessDeniedOnFullArea3,
                AccessDeniedOnFullArea4 = model.AccessDeniedOnFullArea4,
                AsciiDuressCode = model.AsciiDuressCode,
                AsciiEscapeCode = model.AsciiEscapeCode,
                CardFamily32 = model.CardFamily32,
                CardsCounterActivation = model.CardsCounterActivation,
                CardsThresholdCount1 = model.CardsThresholdCount1,
                CardsThresholdCount2 = model.CardsThresholdCount2,
                CardsThresholdCount3 = model.CardsThresholdCount3,
                CardsThresholdCount4 = model.CardsThresholdCount4,
                Comment = model.Comment,
                CtCardsCountThreshold1 = (AlarmPriorityCallType?)model.CtCardsCountThreshold1,
                CtCardsCountThreshold2 = (AlarmPriorityCallType?)model.CtCardsCountThreshold2,
                CtCardsCountThreshold3 = (AlarmPriorityCallType?)model.CtCardsCountThreshold3,
                CtCardsCountThreshold4 = (AlarmPriorityCallType?)model.CtCardsCountThreshold4,
                CtRelayAcPower = (AlarmPriorityCallType?)model.CtRelayAcPower,
                CtRelayBufferFull = (AlarmPriorityCallType?)model.CtRelayBufferFull,
                CtRelayCombusDefect = (AlarmPriorityCallType?)model.CtRelayCombusDefect,
                CtRelayCombusFailure = (AlarmPriorityCallType?)model.CtRelayCombusFailure,
                CtRelayCtrlOtherDefect = (AlarmPriorityCallType?)model.CtRelayCtrlOtherDefect,
                CtRelayElevatorFailure = (AlarmPriorityCallType?)model.CtRelayElevatorFailure,
                CtRelayLockPowerDefect = (AlarmPriorityCallType?)model.CtRelayLockPowerDefect,
                CtRelayLowBattery = (AlarmPriorityCallType?)model.CtRelayLowBattery,
                CtRelaySlaveFailure = (AlarmPriorityCallType?)model.CtRelaySlaveFailure,
                CtRelayTamperAlarm = (AlarmPriorityCallType?)model.CtRelayTamperAlarm,
                Define = model.Define,
                DisableController = model.DisableController,
                DuressOnAccessDenied = model.DuressOnAccessDenied,
                DuressOnAccessGranted = model.DuressOnAccessGranted,
                FailsoftDelay = model.FailsoftDelay,
                FkacSchedule = model.FkacSchedule,
                FkacScheduleAllowExtended = model.FkacScheduleAllowExtended,
                FkForgiveSchedule1 = model.FkForgiveSchedule1,
                FkForgiveScheduleAllowExtended1 = model.FkForgiveScheduleAllowExtended1,
                FkForgiveSchedule2 = model.FkForgiveSchedule2,
                FkForgiveScheduleAllowExtended2 = model.FkForgiveScheduleAllowExtended2,
                FkForgiveSchedule3 = model.FkForgiveSchedule3,
                FkForgiveScheduleAllowExtended3 = model.FkForgiveScheduleAllowExtended3,
                FkForgiveSchedule4 = model.FkForgiveSchedule4,
                FkForgiveScheduleAllowExtended4 = model.FkForgiveScheduleAllowExtended4,
                FkCardsActivateRelay = model.FkCardsActivateRelay,
                FkRelayAcPower = model.FkRelayAcPower,
                FkRelayBufferFull = model.FkRelayBufferFull,
                FkRelayCardsThreshold1 = model.FkRelayCardsThreshold1,
                FkRelayCardsThreshold2 = model.FkRelayCardsThreshold2,
                FkRelayCardsThreshold3 = model.FkRelayCardsThreshold3,
                FkRelayCardsThreshold4 = model.FkRelayCardsThreshold4,
                FkRelayCombusDefect = model.FkRelayCombusDefect,
                FkRelayCombusFailure = model.FkRelayCombusFailure,
                FkRelayCtrlOtherDefect = model.FkRelayCtrlOtherDefect,
                FkRelayElevatorFailure = model.FkRelayElevatorFailure,
                FkRelayLockPowerDefect = model.FkRelayLockPowerDefect,
                FkRelayLowBattery = model.FkRelayLowBattery,
                FkRelaySlaveFailure = model.FkRelaySlaveFailure,
                FkRelayTamperAlarm = model.FkRelayTamperAlarm,
                FkSynchronisation = model.FkSynchronisation,
                FkSynchronizationScheduleAllowExtended = model.FkSynchronizationScheduleAllowExtended,
                FkTamperSchedule = model.FkTamperSchedule,
                FkTamperScheduleAllowExtended = model.FkTamperScheduleAllowExtended,
                Graphic = model.Graphic,
                ResistorType = (InputResistorType?)model.ResistorType,
                SecondaryLocalAreaDescription1 = model.SecondaryLocalAreaDescription1,
                SecondaryLocalAreaDescription2 = model.SecondaryLocalAreaDescription2,
                SecondaryLocalAreaDescription3 = model.SecondaryLocalAreaDescription3,
                SecondaryLocalAreaDescription4 = model.SecondaryLocalAreaDescription4,
                KeypadType = (KeypadType?)model.KeypadType,
                KtType = (KtType?)model.KtType,
                RealKtType = (KtType?)model.RealKtType,
                KtSubType = (KtSubType?)model.KtSubType,
                PrimaryLocalAreaDescription1 = model.PrimaryLocalAreaDescription1,
                PrimaryLocalAreaDescription2 = model.PrimaryLocalAreaDescription2,
                PrimaryLocalAreaDescription3 = model.PrimaryLocalAreaDescription3,
                PrimaryLocalAreaDescription4 = model.PrimaryLocalAreaDescription4,
                PrimaryName = model.PrimaryName,
                ReaderDriverName1 = model.ReaderDriverName1,
                ReaderDriverName2 = model.ReaderDriverName2,
                ReaderDriverName3 = model.ReaderDriverName3,
                ReaderDriverName4 = model.ReaderDriverName4,
                ReaderDriverName5 = model.ReaderDriverName5,
                ReaderDriverName6 = model.ReaderDriverName6,
                ReaderDriverName7 = model.ReaderDriverName7,
                ReaderDriverName8 = model.ReaderDriverName8,
                SecondaryName = model.SecondaryName,
                SerialNumber = model.SerialNumber,
                SynchronizationType = (AntiPassbackType?)model.SynchronizationType,
                VideoView = model.VideoView,
                VitalLed = model.VitalLed,
                StatusLeds = model.StatusLeds,
                ExitDoor1 = (OnOffState?)model.ExitDoor1,
                ExitDoor2 = (OnOffState?)model.ExitDoor2,
                ExitDoor3 = (OnOffState?)model.ExitDoor3,
                ExitDoor4 = (OnOffState?)model.ExitDoor4,
                WaitForSecondAccessCard = model.WaitForSecondAccessCard,
                NoExtendedSchedule = model.NoExtendedSchedule,
                FirmwareVersion = model.FirmwareVersion,
                SelectAll = model.SelectAll,
                Doors = DoorModelsMap.ToDto(model.Doors)?.ToList(),
                Inputs = InputModelsMap.ToDto(model.Inputs)?.ToList(),
                Outputs = OutputModelsMap.ToDto(model.Outputs)?.ToList(),
                Relays = RelayModelsMap.ToDto(model.Relays)?.ToList(),
                IntegrationId = model.IntegrationId,
                LicenseDoorPanelFormatValue = model.LicenseDoorPanelFormatValue,
                NumberOfLicenseDoor = model.NumberOfLicenseDoor,
                NumberOfLicenseDoorAvailable = model.NumberOfLicenseDoorAvailable,
                NumberOfLicenseDoorMaximum = model.NumberOfLicenseDoorMaximum,
                LicenseDoorPanelId = model.LicenseDoorPanelId,
                LicenseDoorPanelDevice = model.LicenseDoorPanelDevice,
                LicenseDoorPanelFormatDescription = model.LicenseDoorPanelFormatDescription,
                LicenseDoorPanelFormat = model.LicenseDoorPanelFormat,
                LicenseDoorFormatDescription = model.LicenseDoorFormatDescription,
                LicenseDoorFormat = model.LicenseDoorFormat,
                LicenseDoorIsDoorContact = model.LicenseDoorIsDoorContact,
                LicenseDoorIsRex = model.LicenseDoorIsRex,
                LicenseDoorsToDelete = DoorModelsMap.ToDto(model.LicenseDoorsToDelete)?.ToList(),
                LicenseDoors = DoorModelsMap.ToDto(model.LicenseDoors)?.ToList(),
                ModuleItems = ToDto(model.ModuleItems)?.ToList(),
                GatewayType = (GatewayType?)model.GatewayType,
                ReaderTemplateId = model.ReaderTemplateId,
                Rs485BaudRate = model.Rs485BaudRate
            };
        }

        /// <summary>
        /// Builds a ControllerFieldModel from a flat key/value list. Every numeric key is parsed
        /// with NumberStyles.Any and the invariant culture, so surrounding spaces, group commas and
        /// parentheses are accepted. For example " 1,234 " parses to 1234, "(5)" to -5, and "7.0"
        /// to 7. A value with a non-zero fraction such as "7.5" makes int.Parse throw. Cluster, GSI
        /// and FkParent fall back to "0" when absent, so a missing GatewayId or ConnectionId reads
        /// as 0.
        /// </summary>
        public static ControllerFieldModel ToModel(IDictionary<string, string> fields)
        {
            // PKDATA and DESCRIPTION are read with the indexer, so a list lacking any of
            // them throws KeyNotFoundException, while the other keys fall back to a default. An Id
            // that is present but not numeric throws FormatException from int.Parse.
            var model = new ControllerFieldModel
            {
                Id = int.Parse(fields["PKDATA"], NumberStyles.Any, CultureInfo.InvariantCulture),
                Description = fields["DESCRIPTION"],
                SiteId = int.Parse(fields.GetValueOrDefault("Cluster", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                GatewayId = int.Parse(fields.GetValueOrDefault("GSI", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                ConnectionId = int.Parse(fields.GetValueOrDefault("FkParent", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description1 = fields.GetValueOrDefault("Description1"),
                Description2 = fields.GetValueOrDefault("Description2"),
                CommissioningStateAsParent = CommissioningStateTypeExtensions.From(fields.GetValueOrDefault("CommissioningStateAsParent")),
            };
            // Zero is treated as "no site": a Cluster of "12" keeps SiteId at 12, while an absent
            // Cluster or an explicit "0" both end as null. GatewayId and ConnectionId get no such
            // step and keep 0.
            if (model.SiteId == 0) model.SiteId = null;
            return model;
        }

        /// <summary>
        /// One-way mapping of controller capacity limits. The DTO's Inboard* fields feed the
        /// model's Onboard* properties, and the rest keep their names. There is no ToDto
        /// counterpart for this type.
        /// </summary>
        public static ControllerPropertiesModel ToModel(ControllerPropertiesDto dto)
	    {
            return new ControllerPropertiesModel
            {
                DoorMax = dto.DoorMax,
                OnboardDoorMax = dto.InboardDoorMax,
                ExtendedDoorMax = dto.ExtendedDoorMax,
                RelayMax = dto.RelayMax,
                OnboardRelayMax = dto.InboardRelayMax,
                InputMax = dto.InputMax,
                OnboardInputMax = dto.InboardInputMax,
                OutputMax = dto.OutputMax,
                OnboardOutputMax = dto.InboardOutputMax
            };
        }

        /// <summary>
        /// Returns null for a null sequence rather than an empty one, so callers can still tell
        /// "not supplied" from "none". Otherwise Select runs lazily: each enumeration maps again
        /// and creates new model objects. A null element only throws NullReferenceException when it
        /// is reached during enumeration.
        /// </summary>
        public static IEnumerable<ControllerItemModel> ToModel(IEnumerable<ControllerItemDto> dto)
        {
            if (dto == null) return null;

            return dto.Select(ToModel);
        }

        /// <summary>
        /// Field-by-field copy of a controller item. Names and types match between DTO and model,
        /// so no conversion or cast is involved.
        /// </summary>
        public static ControllerItemModel ToModel(ControllerItemDto dto)
        {
            return new ControllerItemModel
            {
                Id = dto.Id,
                State = dto.State,
                Number = dto.Number,
                PrimaryName = dto.PrimaryName,
                SecondaryName = dto.SecondaryName,
                SerialNumber = dto.SerialNumber,
                SameDoor = dto.SameDoor,
                Passback = dto.Passback,
                ModuleInput = dto.ModuleInput,
                ModuleOutput = dto.ModuleOutput,
                ModuleRelay = dto.ModuleRelay,
                SiaCode = dto.SiaCode,
            };
        }

        /// <summary>
        /// Mirror of the item ToModel sequence overload. Null input gives null, and a non-null
        /// sequence is mapped lazily through the single-item ToDto each time it is enumerated.
        /// </summary>
        public static IEnumerable<ControllerItemDto> ToDto(IEnumerable<ControllerItemModel> model)
        {
            if (model == null) return null;

            return model.Select(ToDto);
        }

        /// <summary>
        /// Copies each item field back into a ControllerItemDto with no conversion. The field set
        /// matches the ToModel overload, so a round trip carries every field shown.
        /// </summary>
        public static ControllerItemDto ToDto(ControllerItemModel model)
        {
            return new ControllerItemDto
            {
                Id = model.Id,
                State = model.State,
                Number = model.Number,
                PrimaryName = model.PrimaryName,
                SecondaryName = model.SecondaryName,
                SerialNumber = model.SerialNumber,
                SameDoor = model.SameDoor,
                Passback = model.Passback,
                ModuleInput = model.ModuleInput,
                ModuleOutput = model.ModuleOutput,
                ModuleRelay = model.ModuleRelay,
                SiaCode = model.SiaCode
            };
        }

        /// <summary>
        /// Used by the ControllerModel mapper for ModuleItems. Null passes through as null, and any
        /// other sequence is mapped lazily, with the caller's ToList doing the work.
        /// </summary>
        public static IEnumerable<ModuleItemModel> ToModel(IEnumerable<ModuleItemDto> dto)
        {
            if (dto == null) return null;

            return dto.Select(ToModel);
        }

        /// <summary>
        /// The DTO carries module class, type, associated door, reader template and terminal usages
        /// as strings. This overload turns each one into a nullable int through ToNullableInt32,
        /// while Id, State and the serial number copy as they are.
        /// </summary>
        public static ModuleItemModel ToModel(ModuleItemDto dto)
        {
            return new ModuleItemModel()
            {
                Id = dto.Id,
                State = dto.State,
                ModuleSerialNumber = dto.ModuleSerialNumber,
                ModuleClass = dto.ModuleClass.ToNullableInt32(),
                ModuleType = dto.ModuleType.ToNullableInt32(),
                ModuleAssociatedDoorId = dto.ModuleAssociatedDoorId.ToNullableInt32(),
                ModuleReaderTemplateId = dto.ModuleReaderTemplateId.ToNullableInt32(),
                ModuleTerminal1Usage = dto.ModuleTerminal1Usage.ToNullableInt32(),
                ModuleTerminal2Usage = dto.ModuleTerminal2Usage.ToNullableInt32()
            };
        }

        /// <summary>
        /// Null gives null and anything else gives a lazy Select over the single-module ToDto. The
        /// ControllerModel ToDto materializes it with ToList.
        /// </summary>
        public static IEnumerable<ModuleItemDto> ToDto(IEnumerable<ModuleItemModel> model)
        {
            if (model == null) return null;

            return model.Select(ToDto);
        }

        /// <summary>
        /// Each nullable int becomes a string through ?.ToString with the invariant culture. A null
        /// stays null, and 1234 becomes "1234" with no group separator whatever the current
        /// culture. This keeps the text in a form that plain digit parsing on the ToModel side can
        /// read back.
        /// </summary>
        public static ModuleItemDto ToDto(ModuleItemModel model)
        {
            return new ModuleItemDto()
            {
                Id = model.Id,
                State = model.State,
                ModuleSerialNumber = model.ModuleSerialNumber,
                ModuleClass = model.ModuleClass?.ToString(CultureInfo.InvariantCulture),
                ModuleType = model.ModuleType?.ToString(CultureInfo.InvariantCulture),
                ModuleAssociatedDoorId = model.ModuleAssociatedDoorId?.ToString(CultureInfo.InvariantCulture),
                ModuleReaderTemplateId = model.ModuleReaderTemplateId?.ToString(CultureInfo.InvariantCulture),
                ModuleTerminal1Usage = model.ModuleTerminal1Usage?.ToString(CultureInfo.InvariantCulture),
                ModuleTerminal2Usage = model.ModuleTerminal2Usage?.ToString(CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// Maps default controller limits one way, keeping the DTO's Inboard* names unchanged,
        /// unlike ControllerPropertiesModel. DoorConfigs goes through the door map and is stored as
        /// an array, and ?.ToArray() leaves it null when the door mapper returns null.
        /// </summary>
        public static ControllerDefaultConfigModel ToModel(ControllerDefaultConfigDto dto)
        {
            return new ControllerDefaultConfigModel
            {
                DoorMax = dto.DoorMax,
                InboardDoorMax = dto.InboardDoorMax,
                ExtendedDoorMax = dto.ExtendedDoorMax,
                RelayMax = dto.RelayMax,
                InboardRelayMax = dto.InboardRelayMax,
                InputMax = dto.InputMax,
                InboardInputMax = dto.InboardInputMax,
                OutputMax = dto.OutputMax,
                InboardOutputMax = dto.InboardOutputMax,
                DoorConfigs = DoorModelsMap.ToModel(dto.DoorConfigs)?.ToArray()
            };
        }
    }
}
