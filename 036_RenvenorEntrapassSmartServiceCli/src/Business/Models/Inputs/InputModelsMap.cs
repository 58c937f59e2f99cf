/*
 * Maps input records in three ways: raw field dictionaries into InputFieldModel, the full InputDto
 * to and from InputModel, and the lighter InputItemDto to and from InputItemModel. The dictionary
 * and InputDto paths parse numeric strings with invariant culture and NumberStyles.Any. The
 * reverse path writes numbers back with invariant culture, keeps nullable values null, and writes
 * flags as "1"/"0" strings or through ToNullableOneZero. The sequence overloads return null for a
 * null source and map lazily through Select, so each enumeration runs the single-item mapper
 * again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Inputs;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs
{
    public static class InputModelsMap
    {
        /// <summary>
        /// Nothing is parsed until the result is enumerated, so a bad PKDATA shows up during
        /// enumeration, not during this call.
        /// </summary>
        public static IEnumerable<InputFieldModel> ToModel(IEnumerable<IDictionary<string, string>> fields)
        {
            return fields?.Select(ToModel);
        }

        /// <summary>
        /// PKDATA, OBJECT and DESCRIPTION are read with the indexer and must be present; every
        /// other key is read with GetValueOrDefault. Info3 and FKParent become nullable ints. When
        /// the lookup yields null or empty, the field stays null; otherwise it is parsed. So
        /// FKParent "12" sets ControllerId to 12, and a non-numeric value throws FormatException.
        /// </summary>
        public static InputFieldModel ToModel(IDictionary<string, string> fields)
        {
            var inputNumber = fields.GetValueOrDefault("Info3");
            var parentId = fields.GetValueOrDefault("FKParent");

            var model = new InputFieldModel
            {
                Id = Int32.Parse(fields["PKDATA"], NumberStyles.Any, CultureInfo.InvariantCulture),
                Component = ComponentTypeExtensions.From(fields["OBJECT"]),
                Description = fields["DESCRIPTION"],
                Description1 = fields.GetValueOrDefault("Description1"),
                Description2 = fields.GetValueOrDefault("Description2"),
                InputNumber = string.IsNullOrEmpty(inputNumber) ? (int?)null : Int32.Parse(inputNumber, NumberStyles.Any, CultureInfo.InvariantCulture),
                CommissioningState = CommissioningStateTypeExtensions.From(fields.GetValueOrDefault("CommissioningState")),
                ControllerId = string.IsNullOrEmpty(parentId) ? (int?)null : Int32.Parse(parentId, NumberStyles.Any, CultureInfo.InvariantCulture)
            };

            return model;
        }

        /// <summary>
        /// This method mixes two kinds of conversion. Optional fields go through the
        /// ToNullableInt32, ToNullableTimeSpan, ToNullableBoolean and ToNullableEnum helpers.
        /// FkFloorGroup, FkElevatorSchedule, FkRelayInputAlarm, Graphic, VideoView and
        /// FkMonitorSchedule go through Int32.Parse instead, so a null in any of them throws
        /// ArgumentNullException and text such as "abc" throws FormatException. Defined is true
        /// only when Define is "1"; "0", null or any other text gives false. State is converted by
        /// StateTypeExtensions.From and then cast to DataComponentState.
        /// </summary>
        public static InputModel ToModel(InputDto dto)
        {
            return new InputModel
            {
                Id = dto.Id,
                Comment = dto.Comment,
                PrimaryName = dto.PrimaryName,
                SecondaryName = dto.SecondaryName,
                InputCondition = dto.InputCondition.ToNullableEnum<NormalConditions>(),
                ActivatedCondition = dto.ActivatedCondition,
                ResponseDelay = dto.ResponseDelay.ToNullableTimeSpan(),
                FkInputActivateRelay = dto.FkInputActivateRelay.ToNullableInt32(),
                InputRelayDelay = dto.InputRelayDelay.ToNullableInt32(),
                NormalReturnDelay = dto.NormalReturnDelay.ToNullableTimeSpan(),
                ResetDelayForShuntTemporarily = dto.ResetDelayForShuntTemporarily,
                DelayBeforeUnshunt = dto.DelayBeforeUnshunt.ToNullableInt32(),
                SelectCab = dto.SelectCab.ToNullableEnum<SelectCabs>(),
                FkFloorGroup = Int32.Parse(dto.FkFloorGroup, NumberStyles.Any, CultureInfo.InvariantCulture),
                FkElevatorSchedule =
                    Int32.Parse(dto.FkElevatorSchedule, NumberStyles.Any, CultureInfo.InvariantCulture),
                FkRelayInputAlarm = Int32.Parse(dto.FkRelayInputAlarm, NumberStyles.Any, CultureInfo.InvariantCulture),
                CtRelayInputAlarm = dto.CtRelayInputAlarm.ToEnum<AlarmPriorityCalls>(),
                KtType = dto.KtType.ToEnum<KTTypes>(),
                Defined = "1".Equals(dto.Define, System.StringComparison.OrdinalIgnoreCase),
                State = (DataComponentState)StateTypeExtensions.From(dto.State),
                ParentId = dto.ParentId,
                GraphicId = Int32.Parse(dto.Graphic, NumberStyles.Any, CultureInfo.InvariantCulture),
                VideoViewId = Int32.Parse(dto.VideoView, NumberStyles.Any, CultureInfo.InvariantCulture),
                FkMonitorScheduleId =
                    Int32.Parse(dto.FkMonitorSchedule, NumberStyles.Any, CultureInfo.InvariantCulture),
                ReportNoSupervisedZone = dto.ReportNoSupervisedZone.ToNullableBoolean(),
                ReturnResponseDelay = dto.ReturnResponseDelay.ToNullableTimeSpan(),
                InputActivated = dto.InputActivated.ToEnum<InputActivated>(),
                TempoActivateRelay = dto.TempoActivateRelay.ToNullableBoolean(),
                FkInputShuntInput = dto.FkInputShuntInput.ToNullableInt32(),
                TempoShunt = dto.TempoShunt.ToNullableBoolean(),
                ResetTempoShunt = dto.ResetTempoShunt.ToNullableBoolean(),
                InputType = dto.InputType.ToEnum<InputTypes>(),
                FkElevatorScheduleAllowExtended = dto.FkElevatorScheduleAllowExtended.ToNullableBoolean(),
                FkMonitorScheduleAllowExtended = dto.FkMonitorScheduleAllowExtended.ToNullableBoolean()
            };
        }

        /// <summary>
        /// This reverses ToModel(InputDto). Nullable enums are cast to int? before formatting, so
        /// an unset SelectCab or InputCondition stays null instead of becoming text, while a set
        /// value is written as its number. Non-nullable ids and enums are always written:
        /// FkFloorGroup 7 becomes "7". Defined is written as "1" or "0", so a DTO whose Define was
        /// anything other than "1" comes back as "0" after a round trip. State is cast to StateType
        /// and passed to StateTypeExtensions.To, the counterpart of the From call in ToModel.
        /// </summary>
        public static InputDto ToDto(InputModel model)
        {
            return new InputDto
            {
                Id = model.Id,
                Comment = model.Comment,
                PrimaryName = model.PrimaryName,
                SecondaryName = model.SecondaryName,
                InputCondition = ((int?)model.InputCondition)?.ToString(CultureInfo.InvariantCulture),
                ActivatedCondition = model.ActivatedCondition,
                ResponseDelay = model.ResponseDelay.ToSecondsString(),
                FkInputActivateRelay = model.FkInputActivateRelay?.ToString(CultureInfo.InvariantCulture),
                InputRelayDelay = model.InputRelayDelay?.ToString(CultureInfo.InvariantCulture),
                NormalReturnDelay = model.NormalReturnDelay.ToSecondsString(),
                ResetDelayForShuntTemporarily = model.ResetDelayForShuntTemporarily,
                DelayBeforeUnshunt = model.DelayBeforeUnshunt?.ToString(CultureInfo.InvariantCulture),
                SelectCab = ((int?)model.SelectCab)?.ToString(CultureInfo.InvariantCulture),
                FkFloorGroup = model.FkFloorGroup.ToString(CultureInfo.InvariantCulture),
                FkElevatorSchedule = model.FkElevatorSchedule.ToString(CultureInfo.InvariantCulture),
                FkRelayInputAlarm = model.FkRelayInputAlarm.ToString(CultureInfo.InvariantCulture),
                CtRelayInputAlarm = ((int)model.CtRelayInputAlarm).ToString(CultureInfo.InvariantCulture),
                KtType = ((int)model.KtType).ToString(CultureInfo.InvariantCulture),
                Define = model.Defined ? "1" : "0",
                State = StateTypeExtensions.To((StateType)model.State),
                ParentId = model.ParentId,
                Graphic = model.GraphicId.ToString(CultureInfo.InvariantCulture),
                VideoView = model.VideoViewId.ToString(CultureInfo.InvariantCulture),
                FkMonitorSchedule = model.FkMonitorScheduleId.ToString(CultureInfo.InvariantCulture),
                ReportNoSupervisedZone = model.ReportNoSupervisedZone.ToNullableOneZero(),
                ReturnResponseDelay = model.ReturnResponseDelay.ToSecondsString(),
                InputActivated = ((int)model.InputActivated).ToString(CultureInfo.InvariantCulture),
                TempoActivateRelay = model.TempoActivateRelay.ToNullableOneZero(),
                FkInputShuntInput = model.FkInputShuntInput?.ToString(CultureInfo.InvariantCulture),
                TempoShunt = model.TempoShunt.ToNullableOneZero(),
                ResetTempoShunt = model.ResetTempoShunt.ToNullableOneZero(),
                InputType = ((int)model.InputType).ToString(CultureInfo.InvariantCulture),
                FkElevatorScheduleAllowExtended = model.FkElevatorScheduleAllowExtended.ToNullableOneZero(),
                FkMonitorScheduleAllowExtended = model.FkMonitorScheduleAllowExtended.ToNullableOneZero()
            };
        }

        /// <summary>
        /// A null list gives null, and each enumeration builds new InputItemModel objects.
        /// </summary>
        public static IEnumerable<InputItemModel> ToModel(IEnumerable<InputItemDto> dto)
        {
            return dto?.Select(ToModel);
        }

        /// <summary>
        /// Copies every field with no parsing or casting; a null dto throws.
        /// </summary>
        public static InputItemModel ToModel(InputItemDto dto)
        {
            return new InputItemModel
            {
                Id = dto.Id,
                State = dto.State,
                Number = dto.Number,
                PrimaryName = dto.PrimaryName,
                SecondaryName = dto.SecondaryName,
                InputState = dto.InputState,
                MonitoringScheduleId = dto.MonitoringScheduleId
            };
        }

        /// <summary>
        /// The same lazy, null-propagating pattern as the item ToModel overload, run in the other
        /// direction.
        /// </summary>
        public static IEnumerable<InputItemDto> ToDto(IEnumerable<InputItemModel> model)
        {
            return model?.Select(ToDto);
        }

        /// <summary>
        /// Field-for-field reverse of ToModel(InputItemDto).
        /// </summary>
        public static InputItemDto ToDto(InputItemModel model)
        {
            return new InputItemDto
            {
                Id = model.Id,
                State = model.State,
                Number = model.Number,
                PrimaryName = model.PrimaryName,
                SecondaryName = model.SecondaryName,
                InputState = model.InputState,
                MonitoringScheduleId = model.MonitoringScheduleId
            };
        }
    }
}
