/*
 * Converts door data between the service's transport shapes (string dictionaries, data rows, DTOs)
 * and local models, in both directions. Much of it is direct field copying. The real work is
 * parsing the text the service sends (invariant-culture integers, seconds turned into TimeSpan
 * values, numeric enum codes, "True"/"False" flags) and writing the same forms back in the
 * matching ToDto overloads. Last-access rows flow from ToModel(ArrayOfSmartLinkDataRowDto) into
 * ToModel(ItemDto), which pulls a timestamp and a card number out of free text. The class holds no
 * state beyond one constant pattern, so its methods can be called in any order and from any
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Doors;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Doors
{
    /// <summary>
    /// Mapping class between Dtos returned by the service and local model objects
    /// </summary>
    public static class DoorModelsMap
    {
        /// <summary>
        /// \d is already part of \w, so this matches two word characters, a colon and five word
        /// characters. The pattern has no anchors, so it can match inside a longer run. In
        /// "ABC:1234567" the scan fails at "AB" (a "C" follows, not a colon), then matches
        /// "BC:12345". Word characters include digits, letters and underscore.
        /// </summary>
        private const string CardNumberPattern = @"(\w|\d){2}:(\w|\d){5}";

        /// <summary>
        /// Convert a dictionary into a valid field model object
        /// </summary>
        /// <param name="fields">Fields is the key/value list of properties</param>
        /// <returns>A field model instance</returns>
        public static DoorFieldModel ToModel(IDictionary<string, string> fields)
        {
            // PKDATA, OBJECT and DESCRIPTION are read through the IDictionary indexer, so a
            // missing key throws KeyNotFoundException and no model is returned. The int.Parse
            // fields pass "0" as their fallback, so an absent FKParent gives ControllerId 0. A key
            // that is present with empty or non-numeric text makes int.Parse throw
            // FormatException. NumberStyles.Any accepts "1,234" as 1234 and "12.0" as 12, but
            // "12.5" throws OverflowException. The Fk relay ids use ToNullableInt32 instead, so
            // they can stay null rather than 0. The "Site" key feeds ConnectionId, "Cluster" feeds
            // SiteId and "Gsi" feeds GatewayId, so keep these pairings when adding keys.
            return new DoorFieldModel
            {
                Id = int.Parse(fields["PKDATA"], NumberStyles.Any, CultureInfo.InvariantCulture),
                ControllerId =
                    int.Parse(fields.GetValueOrDefault("FKParent", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Component = ComponentTypeExtensions.From(fields["OBJECT"]),
                Description = fields["DESCRIPTION"],
                Description1 = fields.GetValueOrDefault("Description1"),
                Description2 = fields.GetValueOrDefault("Description2"),
                CommissioningState = CommissioningStateTypeExtensions.From(fields.GetValueOrDefault("CommissioningState")),
                Status = fields.GetValueOrDefault("Status"),
                State = fields.GetValueOrDefault("State").ToNullableEnum<StateType>(),
                DoorNumber =
                    int.Parse(fields.GetValueOrDefault("Info3", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                KtType = fields.GetValueOrDefault("KTType").ToNullableEnum<KTTypes>(),
                SubType = fields.GetValueOrDefault("SubType"),
                RexContactId = int.Parse(fields.GetValueOrDefault("FkRexContact", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                DoorContactId = int.Parse(fields.GetValueOrDefault("FkDataDoorContact", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                RelayDoorForcedId = fields.GetValueOrDefault("FkRelayDoorForced").ToNullableInt32(),
                RelayDoorOpendTooLongId = fields.GetValueOrDefault("FkRelayDoorOpendTooLong").ToNullableInt32(),
                RelayDoorStillOpenId = fields.GetValueOrDefault("FkRelayDoorStillOpen").ToNullableInt32(),
                RelayAccessGrantedId = fields.GetValueOrDefault("FkRelayAccessGranted").ToNullableInt32(),
                RelayCardTraceId = fields.GetValueOrDefault("FkRelayCardTrace").ToNullableInt32(),
                RelayCardStateId = fields.GetValueOrDefault("FkRelayCardState").ToNullableInt32(),
                RelayBadAccessLevelId = fields.GetValueOrDefault("FkRelayBadAccessLevel").ToNullableInt32(),
                RelayAccessDeniedId = fields.GetValueOrDefault("FkRelayAccessDenied").ToNullableInt32(),
                RelayDuressId = fields.GetValueOrDefault("FkRelayDuress").ToNullableInt32(),
                RelayExtendedAccessId = fields.GetValueOrDefault("FkRelayExtendedAccess").ToNullableInt32(),
                AlarmRelayId = fields.GetValueOrDefault("FkAlarmRelay").ToNullableInt32(),
                RelayInputStateId = fields.GetValueOrDefault("FkRelayInputState").ToNullableInt32(),
                RelayArmRequestId = fields.GetValueOrDefault("FkRelayArmRequest").ToNullableInt32(),
                RelayPostponeId = fields.GetValueOrDefault("FkRelayPostpone").ToNullableInt32(),
                RelayDisarmRequestId = fields.GetValueOrDefault("FkRelayDisarmRequest").ToNullableInt32(),
                DoorArmStateId = fields.GetValueOrDefault("FkDoorArmState").ToNullableInt32(),
                KeypadPoundKeyId = fields.GetValueOrDefault("FkKeypadPoundKey").ToNullableInt32(),
                KeypadStarKeyId = fields.GetValueOrDefault("FkKeypadStarKey").ToNullableInt32(),
                RelayLockingDeviceId = fields.GetValueOrDefault("FkRelayLockingDevice").ToNullableInt32(),
                DoubleSwipeActionRelayId = fields.GetValueOrDefault("FkDoubleSwipeActionRelay").ToNullableInt32(),
                TripleSwipeActionRelayId = fields.GetValueOrDefault("FkTripleSwipeActionRelay").ToNullableInt32(),
                DoorAccess = fields.GetValueOrDefault("DoorAccess").ToNullableEnum<DoorTypes>(),
                ElevatorCab = fields.GetValueOrDefault("ElevatorCab").ToNullableBoolean(),
                ExternalType = fields.GetValueOrDefault("ExternalType").ToNullableInt32(),
                SiteId = fields.GetValueOrDefault("Cluster").ToNullableInt32(),
                GatewayId = fields.GetValueOrDefault("Gsi").ToNullableInt32(),
                ConnectionId = fields.GetValueOrDefault("Site").ToNullableInt32(),
            };
        }

        /// <summary>
        /// Convert a collection of data rows to a list of door last access models
        /// </summary>
        /// <param name="dto"> A collection with all values</param>
        /// <returns>DoorLastAccessModel instances</returns>
        public static IEnumerable<DoorLastAccessModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            // Only the first data row is read; any later rows are ignored. Each item of that row
            // becomes one DoorLastAccessModel through ToModel(ItemDto). ToArray runs the mapping
            // at once, so parsing errors surface here and not when the caller enumerates. If the
            // row list is empty, the null-conditional yields null and the caller gets an empty
            // sequence rather than null. A null Items list on dto itself makes FirstOrDefault
            // throw ArgumentNullException.
            return dto.Items.FirstOrDefault()?.Items.Select(ToModel).ToArray() ?? Enumerable.Empty<DoorLastAccessModel>();
        }

        /// <summary>
        /// Convert an item to a valid door last access model
        /// </summary>
        /// <param name="dto"> An item with all values</param>
        /// <returns>A DoorLastAccessModel instance</returns>
        public static DoorLastAccessModel ToModel(ItemDto dto)
        {
            // Only the first value of the item is used. If there are no values, the
            // null-conditional makes Text null. Trim means text made only of spaces ends up empty
            // and skips all parsing below. A first value whose Value is null makes Trim throw.
            var model = new DoorLastAccessModel {Text = dto.Values.FirstOrDefault()?.Value.Trim()};

            // Both extractions below work on the trimmed text. A model with only Text set
            // (DateTime and CardNumber untouched) is still returned for null or empty input.
            if (!string.IsNullOrEmpty(model.Text))
            {
                // The timestamp must sit at the very start of the text. A ten-character date, one
                // space and an eight-character time make 19 characters and parse on the first try.
                // With two spaces between date and time, the 19-character cut stops one digit
                // short of the seconds, so the first try fails. Such a text is at least 20
                // characters long and parses with the second format. Text shorter than 19
                // characters skips both tries. Invariant culture with DateTimeStyles.None gives a
                // value of DateTimeKind.Unspecified with no time-zone conversion.
                if (model.Text.Length >= 19 &&
                    (DateTime.TryParseExact(model.Text.Substring(0, 19), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateTime) ||
                     (model.Text.Length >= 20 &&
                      DateTime.TryParseExact(model.Text.Substring(0, 20), "yyyy-MM-dd  HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))))
                {
                    // This runs only when one of the two formats succeeded. Otherwise DateTime
                    // keeps whatever the object initializer left, so callers cannot tell "no date"
                    // from the default value by this property alone.
                    model.DateTime = dateTime;
                }

                // The search covers the whole text, timestamp included. The time part cannot match
                // because, after each colon in "HH:mm:ss", only two word characters follow before
                // the next colon or space, and the pattern needs five.
                var match = Regex.Match(model.Text, CardNumberPattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

                // Regex.Match returns only the leftmost match. A text holding two card-like tokens
                // yields the first one, and later ones are dropped.
                if (match.Success)
                {
                    // The matched substring is stored as it appears in the text, with its original
                    // letter case. IgnoreCase affects only matching, not the captured value.
                    model.CardNumber = match.Value;
                }
            }

            // The model is returned whether or not a date or card number was found, so every item
            // of a row produces exactly one model.
            return model;
        }

        /// <summary>
        /// Convert a dtoModel into domain door model
        /// </summary>
        /// <param name="dto">Dto model</param>
        /// <returns>DoorModel instance</returns>
        public static DoorModel ToModel(DoorDto dto)
        {
            // FkDataDoorContact, FkRexContact and FkSecondaryRexContact arrive as strings and are
            // parsed with the invariant culture. A null or non-numeric value throws here rather
            // than giving 0 (the other numbers, ids and times, in seconds, give null or 0). Defined is true only for "True" in any letter
            // case; any other text, including null, gives false.
            return new DoorModel
            {
                Id = dto.Id,
                ParentId = dto.ParentId,
                AlarmOnDotl = dto.AlarmOnDotl.ToBoolean(),
                AlarmOnDotlDelay = ToTimeSpan(dto.AlarmOnDotlDelay),
                AlarmRelayTemporarily = dto.AlarmRelayTemporarily,
                BmpInputAlarm = dto.BmpInputAlarm,
                BmpShuntEntryDelay = dto.BmpShuntEntryDelay,
                BmpShuntWhenDisarm = dto.BmpShuntWhenDisarm,
                BmpShuntExitDelay = dto.BmpShuntExitDelay,
                BypassUnlockWhenArmed = dto.BypassUnlockWhenArmed,
                CtAlarmRelay = dto.CtAlarmRelay,
                CtDoorArmState = dto.CtDoorArmState,
                CtRelayAccessDenied = dto.CtRelayAccessDenied,
                CtRelayAccessGranted = dto.CtRelayAccessGranted,
                CtRelayBadAccessLevel = dto.CtRelayBadAccessLevel,
                CtRelayCardState = dto.CtRelayCardState,
                CtRelayCardTrace = dto.CtRelayCardTrace,
                CtRelayDoorForced = dto.CtRelayDoorForced,
                CtRelayDoorOpenTooLong = dto.CtRelayDoorOpenTooLong,
                CtRelayDoorStillOpen = dto.CtRelayDoorStillOpen,
                CtRelayDuress = dto.CtRelayDuress,
                CtRelayExtendedAccess = dto.CtRelayExtendedAccess,
                DeniedArmRequestOnState = dto.DeniedArmRequestOnState,
                DoorLockMode = dto.DoorLockMode.ToNullableEnum<DoorLockModes>(),
                DoorOpenReading = dto.DoorOpenReading,
                DoorUnlockReading = dto.DoorUnlockReading,
                DoorAccess = dto.DoorAccess.ToNullableEnum<DoorTypes>(),
                ElevatorCab = dto.ElevatorCab.ToBoolean(),
                EntryDelay = dto.EntryDelay,
                ExitDelay = dto.ExitDelay,
                ExtendedDelayBeforeLock = dto.ExtendedDelayBeforeLock,
                RequiredSecondCardSchedule = dto.RequiredSecondCardSchedule,
                ExtendedOpenTime = TimeSpan.FromSeconds(dto.ExtendedOpenTime.ToNullableInt32() ?? 0),
                ExtendedUnlockTime = TimeSpan.FromSeconds(dto.ExtendedUnlockTime.ToNullableInt32() ?? 0),
                FkAlarmRelay = dto.FkAlarmRelay,
                FkDoorContactSchedule = dto.FkDoorContactSchedule.ToNullableInt32(),
                FkArmRequestInput = dto.FkArmRequestInput.ToNullableInt32(),
                FkArmRequestSchedule = dto.FkArmRequestSchedule.ToNullableInt32(),
                ArmingAccessLevel = dto.ArmingAccessLevel,
                FkDataDoorContact = int.Parse(dto.FkDataDoorContact, NumberStyles.Any, CultureInfo.InvariantCulture),
                FkDoorArmState = dto.FkDoorArmState,
                FkElevatorGroup1 = dto.FkElevatorGroup1.ToNullableInt32(),
                FkElevatorGroup2 = dto.FkElevatorGroup2.ToNullableInt32(),
                FkElevatorUnlock1 = dto.FkElevatorUnlock1.ToNullableInt32(),
                FkElevatorUnlock2 = dto.FkElevatorUnlock2.ToNullableInt32(),
                FkInputAlarmSystemArm = dto.FkInputAlarmSystemArm,
                FkInputPostpone = dto.FkInputPostpone,
                FkInterlockContact = dto.FkInterlockContact,
                EnableDuress = dto.EnableDuress,
                FkInterlockSchedule = dto.FkInterlockSchedule,
                FkKeypadPoundKey = dto.FkKeypadPoundKey,
                FkKeypadStartKey = dto.FkKeypadStartKey,
                FkPostponeSchedule = dto.FkPostponeSchedule,
                FkRelayAccessDenied = dto.FkRelayAccessDenied,
                FkRelayAccessGranted = dto.FkRelayAccessGranted,
                FkRelayArmRequest = dto.FkRelayArmRequest,
                FkRelayBadAccessLevel = dto.FkRelayBadAccessLevel,
                FkRelayCardState = dto.FkRelayCardState,
                FkRelayCardTrace = dto.FkRelayCardTrace,
                FkRelayDisarmRequest = dto.FkRelayDisarmRequest,
                FkRelayLockingDevice = dto.FkRelayLockingDevice.ToNullableInt32(),
                FkAccessLevelPostPone = dto.FkAccessLevelPostPone,
                FkKeyPadSchedule = dto.FkKeyPadSchedule.ToNullableInt32(),
                FkRelayDoorForced = dto.FkRelayDoorForced,
                FkPanelPartition=dto.FkPanelPartition,
                FkRelayDoorOpenTooLong = dto.FkRelayDoorOpenTooLong,
                FkRelayDoorStillOpen = dto.FkRelayDoorStillOpen,
                FkRelayDuress = dto.FkRelayDuress,
                FkRelayExtendedAccess = dto.FkRelayExtendedAccess,
                FkRelayInputState = dto.FkRelayInputState,
                FkRelayPostpone = dto.FkRelayPostpone,
                FkRexContact = int.Parse(dto.FkRexContact, NumberStyles.Any, CultureInfo.InvariantCulture),
                FkRexSchedule = dto.FkRexSchedule.ToNullableInt32(),
                FkBypassPrimaryRexMessageSchedule = dto.FkBypassPrimaryRexMessageSchedule.ToNullableInt32(),
                FkBypassSecondaryRexMessageSchedule = dto.FkBypassSecondaryRexMessageSchedule.ToNullableInt32(),
                FkBypassPrimaryRexMessageScheduleAllowExtended = dto.FkBypassPrimaryRexMessageScheduleAllowExtended,
                FkBypassSecondaryRexMessageScheduleAllowExtended = dto.FkBypassSecondaryRexMessageScheduleAllowExtended,
                Graphic = dto.Graphic.ToNullableInt32(),
                KeypadCodeArmRequest = dto.KeypadCodeArmRequest.ToNullableInt32(),
                KeypadCodePostpone = dto.KeypadCodePostpone,
                PostponeOrDisarmAccessLevel = dto.PostponeOrDisarmAccessLevel,
                KtType = dto.KtType.ToNullableEnum<KTTypes>(),
                ExternalType = dto.ExternalType.ToNullableInt32(),
                ExternalConfig = dto.ExternalConfig,
                SaltoDBDoor = ToModel(dto.SaltoDBDoor),
                Comment = dto.Comment,
                LockDoorArmRequest = dto.LockDoorArmRequest,
                OnAccess = dto.OnAccess,
                OnRex = dto.OnRex,
                OpenTime = TimeSpan.FromSeconds(dto.OpenTime.ToNullableInt32() ?? 0),
                PrimaryName = dto.PrimaryName,
                ReaderKeypad = dto.ReaderKeypad.ToNullableInt32(),
                ScheduleCardAndNip = dto.ScheduleCardAndNip,
                RelayWorkWhenArm = dto.RelayWorkWhenArm,
                RexRestartPrimary = dto.RexRestartPrimary,
                RexRestartSecondary = dto.RexRestartSecondary,
                FkAccessLevelArmRequest = dto.FkAccessLevelArmRequest.ToNullableInt32(),
                FkSecondaryRexContact = int.Parse(dto.FkSecondaryRexContact, NumberStyles.Any, CultureInfo.InvariantCulture),
                FkSecondaryRexSchedule = dto.FkSecondaryRexSchedule.ToNullableInt32(),
                SecondaryName = dto.SecondaryName,
                SecondaryUnlockOnRex = dto.SecondaryUnlockOnRex,
                ShuntInputDelay = dto.ShuntInputDelay,
                ShuntInputUnlock = dto.ShuntInputUnlock,
                TimeAndAttendance = dto.TimeAndAttendance,
                UnlockDeviceNotSupervised = dto.UnlockDeviceNotSupervised,
                UnlockSchedulesAccessGranted = dto.UnlockSchedulesAccessGranted,
                UnlockOnAccessDoorOpened = dto.UnlockOnAccessDoorOpened,
                UnlockScheduleAccessGranted = dto.UnlockScheduleAccessGranted.ToNullableBoolean(),
                UnlockGracePeriod = dto.UnlockGracePeriod,
                EnableMultiSwipe = dto.EnableMultiSwipe.ToNullableBoolean(),
                UnlockOnRex = dto.UnlockOnRex,
                FkDoubleTripleSwipeSchedule = dto.FkDoubleTripleSwipeSchedule.ToNullableInt32(),
                FkUnlockSchedule = dto.FkUnlockSchedule.ToNullableInt32(),
                UnlockTime = TimeSpan.FromSeconds(dto.UnlockTime.ToNullableInt32() ?? 0),
                DoubleSwipeAction = dto.DoubleSwipeAction.ToNullableEnum<DoubleSwipeAction>() ?? default(DoubleSwipeAction),
                DoubleSwipeActionTempoDelay = TimeSpan.FromSeconds(dto.DoubleSwipeActionTempoDelay.ToNullableInt32() ?? 0),
                FkDoubleSwipeActionRelay = dto.FkDoubleSwipeActionRelay.ToNullableInt32(),
                DoubleSwipeRelockOnAccess = dto.DoubleSwipeRelockOnAccess,
                TripleSwipeActionTempoDelay = TimeSpan.FromSeconds(dto.TripleSwipeActionTempoDelay.ToNullableInt32() ?? 0),
                FkTripleSwipeActionRelay = dto.FkTripleSwipeActionRelay.ToNullableInt32(),
                TripleSwipeRelockOnAccess = dto.TripleSwipeRelockOnAccess,
                TripleSwipeAction = dto.TripleSwipeAction.ToNullableEnum<TripleSwipeAction>() ?? default(TripleSwipeAction),
                VideoView = dto.VideoView.ToNullableInt32(),
                WaitAccessArmRequest = dto.WaitAccessArmRequest,
                WaitValidAccessPostpone = dto.WaitValidAccessPostpone,
                Defined = "True".Equals(dto.Define, StringComparison.OrdinalIgnoreCase),
                State = StateTypeExtensions.From(dto.State),
                FkArmRequestScheduleAllowExtended = dto.FkArmRequestScheduleAllowExtended,
                FkDoorContactScheduleAllowExtended = dto.FkDoorContactScheduleAllowExtended,
                FkDoubleTripleSwipeScheduleAllowExtended = dto.FkDoubleTripleSwipeScheduleAllowExtended,
                FkElevatorUnlock1ScheduleAllowExtended = dto.FkElevatorUnlock1ScheduleAllowExtended,
                FkElevatorUnlock2ScheduleAllowExtended = dto.FkElevatorUnlock2ScheduleAllowExtended,
                FkInterlockScheduleAllowExtended = dto.FkInterlockScheduleAllowExtended,
                FkKeypadScheduleAllowExtended = dto.FkKeypadScheduleAllowExtended,
                FkPostponeScheduleAllowExtended = dto.FkPostponeScheduleAllowExtended,
                FkrexScheduleAllowExtended = dto.FkrexScheduleAllowExtended,
                FkSecondaryRexScheduleAllowExtended = dto.FkSecondaryRexScheduleAllowExtended,
                FkUnlockScheduleAllowExtended = dto.FkUnlockScheduleAllowExtended.ToNullableBoolean(),
                FkWaitSecondCardScheduleAllowExtended = dto.FkWaitSecondCardScheduleAllowExtended
            };
        }

        /// <summary>
        /// Convert a model in a valid DtoModel
        /// </summary> 
        /// <param name="model">Domain  model</param>
        /// <returns>DoorDto instance</returns>
        public static DoorDto ToDto(DoorModel model)
        {
            // This is the reverse of ToModel(DoorDto). Times go out as whole seconds through an
            // int cast, which truncates: a 2.9-second OpenTime is written as "2". In ToModel,
            // OpenTime, UnlockTime and the other non-nullable times map a missing value to zero
            // seconds, so that zero is written back here, not null. AlarmOnDotlDelay is nullable
            // and stays null. Nullable enums are sent as their numeric code, not their name, and
            // null stays null. DoubleSwipeAction and TripleSwipeAction always send a number, "0"
            // for their default. Define is written as exactly "True" or "False", which ToModel
            // reads back case-insensitively. FkUnlockScheduleAllowExtended uses bool.ToString, so
            // it also gives "True" or "False", and null stays null. The nested Salto section is
            // converted by ToDto(SaltoDBDoorModel), which passes null through.
            return new DoorDto
            {
                Id = model.Id,
                ParentId = model.ParentId,
                AlarmOnDotl = model.AlarmOnDotl.ToOneZero(),
                AlarmOnDotlDelay = ((int?)model.AlarmOnDotlDelay?.TotalSeconds)?.ToStringInvariant(),
                AlarmRelayTemporarily = model.AlarmRelayTemporarily,
                BmpInputAlarm = model.BmpInputAlarm,
                BmpShuntEntryDelay = model.BmpShuntEntryDelay,
                BmpShuntWhenDisarm = model.BmpShuntWhenDisarm,
                BmpShuntExitDelay = model.BmpShuntExitDelay,
                BypassUnlockWhenArmed = model.BypassUnlockWhenArmed,
                CtAlarmRelay = model.CtAlarmRelay,
                CtDoorArmState = model.CtDoorArmState,
                CtRelayAccessDenied = model.CtRelayAccessDenied,
                CtRelayAccessGranted = model.CtRelayAccessGranted,
                CtRelayBadAccessLevel = model.CtRelayBadAccessLevel,
                CtRelayCardState = model.CtRelayCardState,
                CtRelayCardTrace = model.CtRelayCardTrace,
                CtRelayDoorForced = model.CtRelayDoorForced,
                CtRelayDoorOpenTooLong = model.CtRelayDoorOpenTooLong,
                CtRelayDoorStillOpen = model.CtRelayDoorStillOpen,
                CtRelayDuress = model.CtRelayDuress,
                CtRelayExtendedAccess = model.CtRelayExtendedAccess,
                DeniedArmRequestOnState = model.DeniedArmRequestOnState,
                DoorLockMode = ((int?)model.DoorLockMode)?.ToStringInvariant(),
                DoorOpenReading = model.DoorOpenReading,
                DoorUnlockReading = model.DoorUnlockReading,
                DoorAccess = ((int?)model.DoorAccess)?.ToStringInvariant(),
                ElevatorCab = model.ElevatorCab.ToOneZero(),
                EntryDelay = model.EntryDelay,
                ExitDelay = model.ExitDelay,
                ExtendedDelayBeforeLock = model.ExtendedDelayBeforeLock,
                RequiredSecondCardSchedule = model.RequiredSecondCardSchedule,
                ExtendedOpenTime = ((int)model.ExtendedOpenTime.TotalSeconds).ToStringInvariant(),
                ExtendedUnlockTime = ((int)model.ExtendedUnlockTime.TotalSeconds).ToStringInvariant(),
                FkAlarmRelay = model.FkAlarmRelay,
                FkDoorContactSchedule = model.FkDoorContactSchedule?.ToStringInvariant(),
                FkArmRequestInput = model.FkArmRequestInput?.ToStringInvariant(),
                FkArmRequestSchedule = model.FkArmRequestSchedule?.ToStringInvariant(),
                ArmingAccessLevel = model.ArmingAccessLevel,
                FkDataDoorContact = model.FkDataDoorContact.ToString(CultureInfo.InvariantCulture),
                FkDoorArmState = model.FkDoorArmState,
                FkElevatorGroup1 = model.FkElevatorGroup1?.ToStringInvariant(),
                FkElevatorGroup2 = model.FkElevatorGroup2?.ToStringInvariant(),
                FkElevatorUnlock1 = model.FkElevatorUnlock1?.ToStringInvariant(),
                FkElevatorUnlock2 = model.FkElevatorUnlock2?.ToStringInvariant(),
                FkInputAlarmSystemArm = model.FkInputAlarmSystemArm,
                FkInputPostpone = model.FkInputPostpone,
                FkInterlockContact = model.FkInterlockContact,
                EnableDuress = model.EnableDuress,
                FkInterlockSchedule = model.FkInterlockSchedule,
                FkKeypadPoundKey = model.FkKeypadPoundKey,
                FkKeypadStartKey = model.FkKeypadStartKey,
                FkPostponeSchedule = model.FkPostponeSchedule,
                FkRelayAccessDenied = model.FkRelayAccessDenied,
                FkRelayAccessGranted = model.FkRelayAccessGranted,
                FkRelayArmRequest = model.FkRelayArmRequest,
                FkRelayBadAccessLevel = model.FkRelayBadAccessLevel,
                FkRelayCardState = model.FkRelayCardState,
                FkRelayCardTrace = model.FkRelayCardTrace,
                FkRelayDisarmRequest = model.FkRelayDisarmRequest,
                FkRelayLockingDevice = model.FkRelayLockingDevice?.ToStringInvariant(),
                FkAccessLevelPostPone = model.FkAccessLevelPostPone,
                FkKeyPadSchedule = model.FkKeyPadSchedule?.ToStringInvariant(),
                FkRelayDoorForced = model.FkRelayDoorForced,
                FkPanelPartition = model.FkPanelPartition,
                FkRelayDoorOpenTooLong = model.FkRelayDoorOpenTooLong,
                FkRelayDoorStillOpen = model.FkRelayDoorStillOpen,
                FkRelayDuress = model.FkRelayDuress,
                FkRelayExtendedAccess = model.FkRelayExtendedAccess,
                FkRelayInputState = model.FkRelayInputState,
                FkRelayPostpone = model.FkRelayPostpone,
                FkRexContact = model.FkRexContact.ToString(CultureInfo.InvariantCulture),
                FkRexSchedule = model.FkRexSchedule?.ToStringInvariant(),
                FkBypassPrimaryRexMessageSchedule = model.FkBypassPrimaryRexMessageSchedule?.ToStringInvariant(),
                FkBypassSecondaryRexMessageSchedule = model.FkBypassSecondaryRexMessageSchedule?.ToStringInvariant(),
                FkBypassPrimaryRexMessageScheduleAllowExtended = model.FkBypassPrimaryRexMessageScheduleAllowExtended,
                FkBypassSecondaryRexMessageScheduleAllowExtended = model.FkBypassSecondaryRexMessageScheduleAllowExtended,
                Graphic = model.Graphic?.ToStringInvariant(),
                KeypadCodeArmRequest = model.KeypadCodeArmRequest?.ToStringInvariant(),
                KeypadCodePostpone = model.KeypadCodePostpone,
                PostponeOrDisarmAccessLevel = model.PostponeOrDisarmAccessLevel,
                KtType = ((int?)model.KtType)?.ToStringInvariant(),
                ExternalType = model.ExternalType?.ToStringInvariant(),
                ExternalConfig = model.ExternalConfig,
                SaltoDBDoor = ToDto(model.SaltoDBDoor),
                Comment = model.Comment,
                LockDoorArmRequest = model.LockDoorArmRequest,
                OnAccess = model.OnAccess,
                OnRex = model.OnRex,
                OpenTime = ((int)model.OpenTime.TotalSeconds).ToStringInvariant(),
                PrimaryName = model.PrimaryName,
                ReaderKeypad = model.ReaderKeypad?.ToStringInvariant(),
                ScheduleCardAndNip = model.ScheduleCardAndNip,
                RelayWorkWhenArm = model.RelayWorkWhenArm,
                RexRestartPrimary = model.RexRestartPrimary,
                RexRestartSecondary = model.RexRestartSecondary,
                FkAccessLevelArmRequest = model.FkAccessLevelArmRequest?.ToStringInvariant(),
                FkSecondaryRexContact = model.FkSecondaryRexContact.ToString(CultureInfo.InvariantCulture),
                FkSecondaryRexSchedule = model.FkSecondaryRexSchedule?.ToStringInvariant(),
                SecondaryName = model.SecondaryName,
                SecondaryUnlockOnRex = model.SecondaryUnlockOnRex,
                ShuntInputDelay = model.ShuntInputDelay,
                ShuntInputUnlock = model.ShuntInputUnlock,
                TimeAndAttendance = model.TimeAndAttendance,
                UnlockDeviceNotSupervised = model.UnlockDeviceNotSupervised,
                UnlockSchedulesAccessGranted = model.UnlockSchedulesAccessGranted,
                UnlockOnAccessDoorOpened = model.UnlockOnAccessDoorOpened,
                UnlockScheduleAccessGranted = model.UnlockScheduleAccessGranted?.ToOneZero(),
                UnlockGracePeriod = model.UnlockGracePeriod,
                EnableMultiSwipe = model.EnableMultiSwipe?.ToOneZero(),
                UnlockOnRex = model.UnlockOnRex,
                FkDoubleTripleSwipeSchedule = model.FkDoubleTripleSwipeSchedule?.ToStringInvariant(),
                FkUnlockSchedule = model.FkUnlockSchedule?.ToStringInvariant(),
                UnlockTime = ((int)model.UnlockTime.TotalSeconds).ToStringInvariant(),
                DoubleSwipeAction = ((int)model.DoubleSwipeAction).ToStringInvariant(),
                DoubleSwipeActionTempoDelay = ((int)model.DoubleSwipeActionTempoDelay.TotalSeconds).ToStringInvariant(),
                FkDoubleSwipeActionRelay = model.FkDoubleSwipeActionRelay?.ToStringInvariant(),
                DoubleSwipeRelockOnAccess = model.DoubleSwipeRelockOnAccess,
                TripleSwipeActionTempoDelay = ((int)model.TripleSwipeActionTempoDelay.TotalSeconds).ToStringInvariant(),
                FkTripleSwipeActionRelay = model.FkTripleSwipeActionRelay?.ToStringInvariant(),
                TripleSwipeRelockOnAccess = model.TripleSwipeRelockOnAccess,
                TripleSwipeAction = ((int)model.TripleSwipeAction).ToStringInvariant(),
                VideoView = model.VideoView?.ToStringInvariant(),
                WaitAccessArmRequest = model.WaitAccessArmRequest,
                WaitValidAccessPostpone = model.WaitValidAccessPostpone,
                Define = model.Defined ? "True" : "False",
                State = StateTypeExtensions.To(model.State),
                FkArmRequestScheduleAllowExtended = model.FkArmRequestScheduleAllowExtended,
                FkDoorContactScheduleAllowExtended = model.FkDoorContactScheduleAllowExtended,
                FkDoubleTripleSwipeScheduleAllowExtended = model.FkDoubleTripleSwipeScheduleAllowExtended,
                FkElevatorUnlock1ScheduleAllowExtended = model.FkElevatorUnlock1ScheduleAllowExtended,
                FkElevatorUnlock2ScheduleAllowExtended = model.FkElevatorUnlock2ScheduleAllowExtended,
                FkInterlockScheduleAllowExtended = model.FkInterlockScheduleAllowExtended,
                FkKeypadScheduleAllowExtended = model.FkKeypadScheduleAllowExtended,
                FkPostponeScheduleAllowExtended = model.FkPostponeScheduleAllowExtended,
                FkrexScheduleAllowExtended = model.FkrexScheduleAllowExtended,
                FkSecondaryRexScheduleAllowExtended = model.FkSecondaryRexScheduleAllowExtended,
                FkUnlockScheduleAllowExtended = model.FkUnlockScheduleAllowExtended?.ToString(),
                FkWaitSecondCardScheduleAllowExtended = model.FkWaitSecondCardScheduleAllowExtended
            };
        }

        /// <summary>
        /// A time sent as seconds; none stays null.
        /// </summary>
        private static TimeSpan? ToTimeSpan(string seconds)
        {
            // The seconds text goes through ToNullableInt32. Whatever integer it yields is read as
            // a number of seconds, for example 30 becomes a 30-second span.
            var value = seconds.ToNullableInt32();
            // When no integer is obtained, the result is null rather than TimeSpan.Zero. This lets
            // AlarmOnDotlDelay keep "not set" apart from "zero", unlike the times in
            // ToModel(DoorDto) that use "?? 0".
            return value.HasValue ? TimeSpan.FromSeconds(value.Value) : (TimeSpan?)null;
        }

        /// <summary>
        /// A Salto door's lock settings: the open times are seconds on the wire; null stays null.
        /// </summary>
        public static SaltoDBDoorModel ToModel(Infrastructure.NewQueries.DoorSaltoDBDoorDto dto)
        {
            // A null Salto section maps to null, so the ToModel(DoorDto) call that feeds
            // SaltoDBDoor works for doors without one. The cast to OpeningMode? does not validate:
            // any number, including one outside the enum's named values, is kept as is, and null
            // stays null. OpenTime and OpenTimeADA are whole seconds in the DTO.
            // AutomaticChangesTableID is turned from an integer into text on the model side, and
            // ToDto parses it back.
            return dto == null ? null : new SaltoDBDoorModel
            {
                OpeningMode = (OpeningMode?)dto.OpeningMode,
                OpenTime = TimeSpan.FromSeconds(dto.OpenTime),
                OpenTimeADA = TimeSpan.FromSeconds(dto.OpenTimeADA),
                AuditOnKeys = dto.AuditOnKeys,
                ExtWorldTimeZoneID = dto.ExtWorldTimeZoneID,
                CalendarID = dto.CalendarID,
                AntipassbackEnabled = dto.AntipassbackEnabled,
                OutwardAntipassback = dto.OutwardAntipassback,
                UnlockSchedule = dto.UnlockSchedule,
                UnlockOnAccessGranted = dto.UnlockOnAccessGranted,
                UnlockGracePeriod = dto.UnlockGracePeriod,
                WaitSecondCardSchedule = dto.WaitSecondCardSchedule,
                KeypadCode = dto.KeypadCode,
                AutomaticChangesTableID = dto.AutomaticChangesTableID?.ToStringInvariant(),
                Description = dto.Description
            };
        }

        /// <summary>
        /// This mirrors ToModel(DoorSaltoDBDoorDto), and null passes through as null. The int casts
        /// truncate fractional seconds, so a 2.5-second OpenTime is sent as 2. OpeningMode goes
        /// back to its numeric code with no range check. AutomaticChangesTableID is parsed back
        /// from text with ToNullableInt32, so the model's text has to hold an integer for the value
        /// to survive the round trip.
        /// </summary>
        public static Infrastructure.NewQueries.DoorSaltoDBDoorDto ToDto(SaltoDBDoorModel model)
        {
            return model == null ? null : new Infrastructure.NewQueries.DoorSaltoDBDoorDto
            {
                OpeningMode = (int?)model.OpeningMode,
                OpenTime = (int)model.OpenTime.TotalSeconds,
                OpenTimeADA = (int)model.OpenTimeADA.TotalSeconds,
                AuditOnKeys = model.AuditOnKeys,
                ExtWorldTimeZoneID = model.ExtWorldTimeZoneID,
                CalendarID = model.CalendarID,
                AntipassbackEnabled = model.AntipassbackEnabled,
                OutwardAntipassback = model.OutwardAntipassback,
                UnlockSchedule = model.UnlockSchedule,
                UnlockOnAccessGranted = model.UnlockOnAccessGranted,
                UnlockGracePeriod = model.UnlockGracePeriod,
                WaitSecondCardSchedule = model.WaitSecondCardSchedule,
                KeypadCode = model.KeypadCode,
                AutomaticChangesTableID = model.AutomaticChangesTableID.ToNullableInt32(),
                Description = model.Description
            };
        }

        /// <summary>
        /// Convert a dtoModel into domain door controller model
        /// </summary>
        /// <param name="dto">Dto model</param>
        /// <returns>DoorControllerModel instance</returns>
        public static DoorControllerModel ToModel(DoorControllerDto dto)
        {
            // Convert.ToInt32 on a string uses the current culture, unlike the invariant parsing
            // elsewhere in this class. A null Number gives 0, and non-numeric text throws
            // FormatException. Each flag is true only for "True" in any letter case, so "1", "yes"
            // or null all give false. The door type goes through
            // DoorAccessTypeExtension.FromString, and its ToString counterpart in
            // ToDto(DoorControllerModel) writes it back.
            return new DoorControllerModel
            {
                Number = Convert.ToInt32(dto.Number),
                PrimaryName = dto.PrimaryName,
                SecondaryName = dto.SecondaryName,
                DoorType = DoorAccessTypeExtension.FromString(dto.DoorType),
                Contact = "True".Equals(dto.Contact, StringComparison.OrdinalIgnoreCase),
                RequestExit = "True".Equals(dto.RequestExit, StringComparison.OrdinalIgnoreCase),
                SameDoor = "True".Equals(dto.SameDoor, StringComparison.OrdinalIgnoreCase)
            };
        }

        /// <summary>
        /// Convert a model in a valid DtoModel
        /// </summary> 
        /// <param name="model">Domain  model</param>
        /// <returns>DoorControllerDto instance</returns>
        public static DoorControllerDto ToDto(DoorControllerModel model)
        {
            // Number is written with the invariant culture. The flags are written as exactly
            // "True" or "False", which ToModel(DoorControllerDto) reads back to the same values.
            // Round-tripping a model therefore keeps every flag, while a DTO flag sent as "1"
            // comes back as "False".
            return new DoorControllerDto
            {
                Number = model.Number.ToString(CultureInfo.InvariantCulture),
                PrimaryName = model.PrimaryName,
                SecondaryName = model.SecondaryName,
                DoorType = DoorAccessTypeExtension.ToString(model.DoorType),
                Contact = model.Contact ? "True" : "False",
                RequestExit = model.RequestExit ? "True" : "False",
                SameDoor = model.SameDoor ? "True" : "False",
            };
        }

        /// <summary>
        /// Convert a list of dtoModels into a list of domain door item models
        /// </summary>
        /// <param name="dto">Dto model</param>
        /// <returns>DoorItemModel instances</returns>
        public static IEnumerable<DoorItemModel> ToModel(IEnumerable<DoorItemDto> dto)
        {
            // The method returns null, not an empty sequence, when the input is null, so callers
            // must check for it. Select is deferred: nothing is mapped until the result is
            // enumerated, and each enumeration builds new model instances. A null element throws
            // NullReferenceException only when the enumeration reaches it. The method group
            // resolves to ToModel(DoorItemDto) by its element type.
            return dto?.Select(ToModel);
        }

        /// <summary>
        /// Convert a dtoModel into a domain door item model
        /// </summary>
        /// <param name="dto">Dto model</param>
        /// <returns>DoorItemModel instance</returns>
        public static DoorItemModel ToModel(DoorItemDto dto)
        {
            // Each property is assigned directly with no parsing or defaults. The model carries
            // exactly what the DTO holds, and ToDto(DoorItemModel) copies the same eleven
            // properties back, so a round trip keeps every value. A null dto throws
            // NullReferenceException on the first property read.
            return new DoorItemModel
            {
                Id = dto.Id,
                State = dto.State,
                Number = dto.Number,
                PrimaryName = dto.PrimaryName,
                SecondaryName = dto.SecondaryName,
                DoorType = dto.DoorType,
                LockType = dto.LockType,
                Contact = dto.Contact,
                RequestExit =  dto.RequestExit,
                SameDoor =  dto.SameDoor,
                UsePushButtonAsInput = dto.UsePushButtonAsInput
            };
        }

        /// <summary>
        /// Convert a domainmodel into a dtomodel
        /// </summary>
        /// <param name="model">Model</param>
        /// <returns>Dto model</returns>
        public static IEnumerable<DoorItemDto> ToDto(IEnumerable<DoorItemModel> model)
        {
            // Like ToModel(IEnumerable<DoorItemDto>), this returns null for null input and maps
            // lazily. The sequence is re-run on each enumeration, so materialise it before
            // enumerating twice if the source can change.
            return model?.Select(ToDto);
        }

        /// <summary>
        /// Convert a model to a dto model
        /// </summary>
        /// <param name="model">Model</param>
        /// <returns>Dto model</returns>
        public static DoorItemDto ToDto(DoorItemModel model)
        {
            // This is a direct copy of the same properties ToModel(DoorItemDto) reads. When a
            // property is added to the item types, update both methods so the round trip stays
            // lossless.
            return new DoorItemDto
            {
                Id = model.Id,
                State = model.State,
                Number = model.Number,
                PrimaryName = model.PrimaryName,
                SecondaryName = model.SecondaryName,
                DoorType = model.DoorType,
                LockType = model.LockType,
                Contact = model.Contact,
                RequestExit = model.RequestExit,
                SameDoor = model.SameDoor,
                UsePushButtonAsInput = model.UsePushButtonAsInput
            };
        }

        /// <summary>
        /// Convert a door to delete to a list of domain license door to delete model
        /// </summary>
        /// <param name="dto">Dto model</param>
        /// <returns>LicenseDoorToDeleteModel instance</returns>
        public static IEnumerable<LicenseDoorToDeleteModel> ToModel(IEnumerable<LicenseDoorToDeleteDto> dto)
        {
            // Null input gives null output. The deferred Select calls
            // ToModel(LicenseDoorToDeleteDto) for each element only as the result is enumerated.
            return dto?.Select(ToModel);
        }

        /// <summary>
        /// Convert a door to delete to domain license door to delete model
        /// </summary>
        /// <param name="dto">Dto model</param>
        /// <returns>LicenseDoorToDeleteModel instance</returns>
        public static LicenseDoorToDeleteModel ToModel(LicenseDoorToDeleteDto dto)
        {
            // The three values are copied unchanged. A null dto throws on the first property
            // access instead of producing an empty model.
            return new LicenseDoorToDeleteModel
            {
                Id = dto.Id,
                State = dto.State,
                DoorId = dto.DoorId
            };
        }

        /// <summary>
        /// Convert a list of domain license door to delete model to a dto model
        /// </summary>
        /// <param name="model">Model</param>
        /// <returns>Dto model</returns>
        public static IEnumerable<LicenseDoorToDeleteDto> ToDto(IEnumerable<LicenseDoorToDeleteModel> model)
        {
            // This mirrors ToModel(IEnumerable<LicenseDoorToDeleteDto>): null stays null, and
            // mapping happens lazily on each enumeration.
            return model?.Select(ToDto);
        }

        /// <summary>
        /// Convert a license door to a dto model
        /// </summary>
        /// <param name="model">Model</param>
        /// <returns>Dto model</returns>
        public static LicenseDoorToDeleteDto ToDto(LicenseDoorToDeleteModel model)
        {
            // These are the same three properties as ToModel(LicenseDoorToDeleteDto), copied back
            // without conversion, so a round trip returns equal values.
            return new LicenseDoorToDeleteDto
            {
                Id = model.Id,
                State = model.State,
                DoorId = model.DoorId
            };
        }

        /// <summary>
        /// Convert a license door dto in a list of domain license door item model
        /// </summary>
        /// <param name="dto">Dto model</param>
        /// <returns>LicenseDoorItemModel instances</returns>
        public static IEnumerable<LicenseDoorItemModel> ToModel(IEnumerable<LicenseDoorItemDto> dto)
        {
            // Null input gives null, and elements are mapped one by one through
            // ToModel(LicenseDoorItemDto) as the caller enumerates.
            return dto?.Select(ToModel);
        }

        /// <summary>
        /// Convert a license door dtoModel into a domain license door item model
        /// </summary>
        /// <param name="dto">Dto model</param>
        /// <returns>LicenseDoorItemModel instance</returns>
        public static LicenseDoorItemModel ToModel(LicenseDoorItemDto dto)
        {
            // Every property is copied as is, including the description and format values, with no
            // trimming or parsing. Whatever the service sent is what the model holds.
            return new LicenseDoorItemModel
            {
                Id = dto.Id,
                State = dto.State,
                LicenseDoorId = dto.LicenseDoorId,
                LicenseDoorNumber = dto.LicenseDoorNumber,
                LicenseDoorPrimaryDescription = dto.LicenseDoorPrimaryDescription,
                LicenseDoorSecondaryDescription = dto.LicenseDoorSecondaryDescription,
                LicenseDoorFormatValue = dto.LicenseDoorFormatValue,
                LicenseDoorContact = dto.LicenseDoorContact,
                LicenseDoorRex = dto.LicenseDoorRex
            };
        }

        /// <summary>
        /// Convert a domainmodel into a dtomodel
        /// </summary>
        /// <param name="model">Model</param>
        /// <returns>Dto model</returns>
        public static IEnumerable<LicenseDoorItemDto> ToDto(IEnumerable<LicenseDoorItemModel> model)
        {
            // Null stays null, and each element is mapped by ToDto(LicenseDoorItemModel) only when
            // the sequence is enumerated.
            return model?.Select(ToDto);
        }

        /// <summary>
        /// Convert a model to a dto model
        /// </summary>
        /// <param name="model">Model</param>
        /// <returns>Dto model</returns>
        public static LicenseDoorItemDto ToDto(LicenseDoorItemModel model)
        {
            // This is the exact reverse of ToModel(LicenseDoorItemDto) over the same nine
            // properties, so values survive a model-to-DTO-to-model round trip unchanged.
            return new LicenseDoorItemDto
            {
                Id = model.Id,
                State = model.State,
                LicenseDoorId = model.LicenseDoorId,
                LicenseDoorNumber = model.LicenseDoorNumber,
                LicenseDoorPrimaryDescription = model.LicenseDoorPrimaryDescription,
                LicenseDoorSecondaryDescription = model.LicenseDoorSecondaryDescription,
                LicenseDoorFormatValue = model.LicenseDoorFormatValue,
                LicenseDoorContact = model.LicenseDoorContact,
                LicenseDoorRex = model.LicenseDoorRex
            };
        }

        /// <summary>
        /// Convert the Door config Dto models into domain door configuration models
        /// </summary>
        /// <param name="dto">Door config dto model</param>
        /// <returns>DoorConfigModel instances</returns>
        public static IEnumerable<DoorConfigModel> ToModel(IEnumerable<DoorConfigDto> dto)
        {
            // Null input gives null output. The deferred Select re-runs ToModel(DoorConfigDto) for
            // each element on every enumeration.
            return dto?.Select(ToModel);
        }

        /// <summary>
        /// Convert the Door config Dto model into domain door configuration model
        /// </summary>
        /// <param name="dto">Door config dto model</param>
        /// <returns>DoorConfigModel instance</returns>
        public static DoorConfigModel ToModel(DoorConfigDto dto)
        {
            // Each id is copied together with its matching State value, with no conversion, so the
            // id and state pairs stay aligned exactly as received.
            return new DoorConfigModel
            {
                DoorId = dto.DoorId,
                DoorIdState = dto.DoorIdState,
                FkDataDoorContact = dto.FkDataDoorContact,
                FkDataDoorContactState = dto.FkDataDoorContactState,
                FkRexContact = dto.FkRexContact,
                FkRexContactState = dto.FkRexContactState,
                FkOutputLed = dto.FkOutputLed,
                FkOutputLedState = dto.FkOutputLedState,
                FkOutputBuzzer = dto.FkOutputBuzzer,
                FkOutputBuzzerState = dto.FkOutputBuzzerState
            };
        }

        /// <summary>
        /// Convert a arrayofLightComponentForDoor into a list of DoorLightComponentModel model
        /// </summary>
        /// <param name="dto">ArrayOfLightComponentOfDoorDto model</param>
        /// <returns>DoorLightComponentModel instances</returns>
        public static IEnumerable<DoorLightComponentModel> ToModel(ArrayOfLightComponentOfDoorDto dto)
        {
            // dto itself must not be null, because only Items is guarded by the null-conditional.
            // A null Items list gives a null result rather than an empty one, and mapping is
            // deferred until enumeration.
            return dto.Items?.Select(ToModel);
        }

        /// <summary>
        /// Convert a LightComponentForDoorDto into a DoorLightComponentModel model
        /// </summary>
        /// <param name="dto">LightComponentForDoorDto model</param>
        /// <returns>DoorLightComponentModel instance</returns>
        public static DoorLightComponentModel ToModel(LightComponentOfDoorDto dto)
        {
            // The cast to ComponentType does not check the number, so an undefined component code
            // passes through unchanged. ExtendedFields is built first because the two properties
            // set below are read out of it.
            var model = new DoorLightComponentModel
            {
                Id = dto.Id,
                Description = dto.Description,
                Component = (ComponentType)dto.Component,
                ExtendedFields = dto.ExtendedFields.ToDictionary(),
            };

            // This runs after the initializer because an object initializer cannot read the
            // properties of the object it is still building. The key is upper-case "DESCRIPTION2",
            // unlike the mixed-case keys read in ToModel(IDictionary<string, string>).
            model.Description2 = model.ExtendedFields.GetValueOrDefault("DESCRIPTION2");

            // With no "KTTYPE" entry, the fallback "0" gives KtType value 0. The cast to KtType
            // does no range check, so any parsed number is kept. Text that is present but not
            // numeric makes int.Parse throw, and then no model is returned for this component.
            model.KtType =
                (KtType) int.Parse(model.ExtendedFields.GetValueOrDefault("KTTYPE", "0"), NumberStyles.Any,
                    CultureInfo.InvariantCulture);

            // The model is returned with its description, type code and the full ExtendedFields
            // dictionary, so callers can still read keys not lifted into properties.
            return model;
        }
    }
}
