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
        /// Maps raw field dictionaries, one per input. Null in gives null out.
        /// </summary>
        public static IEnumerable<InputFieldModel> ToModel(IEnumerable<IDictionary<string, string>> fields)
        {
            return fields?.Select(ToModel);
        }

        /// <summary>
        /// PKDATA, OBJECT and DESCRIPTION are required, and the indexer throws KeyNotFoundException
        /// if any is missing. The other keys are optional, read through GetValueOrDefault.
        /// </summary>
        public static InputFieldModel ToModel(IDictionary<string, string> fields)
        {
            // Info3 and FKParent become null integers when absent or empty. Any other non-numeric
            // text throws FormatException.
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
        /// The foreign-key, graphic and video-view fields arrive as strings and are parsed
        /// strictly, so null or empty text throws rather than defaulting. Define counts as true
        /// only for "1", and anything else, including null, is false.
        /// </summary>
        public static InputModel ToModel(InputDto dto)
        {
            return new InputModel
            {
                Id = dto.Id,
                Comment = dto.Comment,
                PrimaryName = dto.PrimaryName,
                SecondaryName = dto.SecondaryName,
                InputCondition = dto.InputCondition,
                ActivatedCondition = dto.ActivatedCondition,
                ResponseDelay = dto.ResponseDelay,
                FkInputActivateRelay = dto.FkInputActivateRelay,
                InputRelayDelay = dto.InputRelayDelay,
                NormalReturnDelay = dto.NormalReturnDelay,
                ResetDelayForShuntTemporarily = dto.ResetDelayForShuntTemporarily,
                DelayBeforeUnshunt = dto.DelayBeforeUnshunt,
                SelectCab = dto.SelectCab,
                FkFloorGroup = Int32.Parse(dto.FkFloorGroup, NumberStyles.Any, CultureInfo.InvariantCulture),
                FkElevatorSchedule =
                    Int32.Parse(dto.FkElevatorSchedule, NumberStyles.Any, CultureInfo.InvariantCulture),
                FkRelayInputAlarm = Int32.Parse(dto.FkRelayInputAlarm, NumberStyles.Any, CultureInfo.InvariantCulture),
                CtRelayInputAlarm = dto.CtRelayInputAlarm,
                KtType = dto.KtType,
                Defined = "1".Equals(dto.Define, System.StringComparison.OrdinalIgnoreCase),
                State = StateTypeExtensions.From(dto.State),
                ParentId = dto.ParentId,
                GraphicId = Int32.Parse(dto.Graphic, NumberStyles.Any, CultureInfo.InvariantCulture),
                VideoViewId = Int32.Parse(dto.VideoView, NumberStyles.Any, CultureInfo.InvariantCulture),
                FkMonitorScheduleId =
                    Int32.Parse(dto.FkMonitorSchedule, NumberStyles.Any, CultureInfo.InvariantCulture),
                ReportNoSupervisedZone = dto.ReportNoSupervisedZone,
                ReturnResponseDelay = dto.ReturnResponseDelay,
                InputActivated = dto.InputActivated,
                TempoActivateRelay = dto.TempoActivateRelay,
                FkInputShuntInput = dto.FkInputShuntInput,
                TempoShunt = dto.TempoShunt,
                ResetTempoShunt = dto.ResetTempoShunt,
                InputType = dto.InputType,
                FkElevatorScheduleAllowExtended = dto.FkElevatorScheduleAllowExtended,
                FkMonitorScheduleAllowExtended = dto.FkMonitorScheduleAllowExtended
            };
        }

        /// <summary>
        /// Mirrors the DTO-to-model mapping. Integer fields go back as invariant-culture strings
        /// and Defined goes back as "1" or "0", so a round trip through both maps keeps these
        /// values.
        /// </summary>
        public static InputDto ToDto(InputModel model)
        {
            return new InputDto
            {
                Id = model.Id,
                Comment = model.Comment,
                PrimaryName = model.PrimaryName,
                SecondaryName = model.SecondaryName,
                InputCondition = model.InputCondition,
                ActivatedCondition = model.ActivatedCondition,
                ResponseDelay = model.ResponseDelay,
                FkInputActivateRelay = model.FkInputActivateRelay,
                InputRelayDelay = model.InputRelayDelay,
                NormalReturnDelay = model.NormalReturnDelay,
                ResetDelayForShuntTemporarily = model.ResetDelayForShuntTemporarily,
                DelayBeforeUnshunt = model.DelayBeforeUnshunt,
                SelectCab = model.SelectCab,
                FkFloorGroup = model.FkFloorGroup.ToString(CultureInfo.InvariantCulture),
                FkElevatorSchedule = model.FkElevatorSchedule.ToString(CultureInfo.InvariantCulture),
                FkRelayInputAlarm = model.FkRelayInputAlarm.ToString(CultureInfo.InvariantCulture),
                CtRelayInputAlarm = model.CtRelayInputAlarm,
                KtType = model.KtType,
                Define = model.Defined ? "1" : "0",
                State = StateTypeExtensions.To(model.State),
                ParentId = model.ParentId,
                Graphic = model.GraphicId.ToString(CultureInfo.InvariantCulture),
                VideoView = model.VideoViewId.ToString(CultureInfo.InvariantCulture),
                FkMonitorSchedule = model.FkMonitorScheduleId.ToString(CultureInfo.InvariantCulture),
                ReportNoSupervisedZone = model.ReportNoSupervisedZone,
                ReturnResponseDelay = model.ReturnResponseDelay,
                InputActivated = model.InputActivated,
                TempoActivateRelay = model.TempoActivateRelay,
                FkInputShuntInput = model.FkInputShuntInput,
                TempoShunt = model.TempoShunt,
                ResetTempoShunt = model.ResetTempoShunt,
                InputType = model.InputType,
                FkElevatorScheduleAllowExtended = model.FkElevatorScheduleAllowExtended,
                FkMonitorScheduleAllowExtended = model.FkMonitorScheduleAllowExtended
            };
        }

        /// <summary>
        /// Null in gives null out, and mapping is deferred until enumeration.
        /// </summary>
        public static IEnumerable<InputItemModel> ToModel(IEnumerable<InputItemDto> dto)
        {
            return dto?.Select(ToModel);
        }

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
        /// Null in gives null out, and mapping is deferred until enumeration.
        /// </summary>
        public static IEnumerable<InputItemDto> ToDto(IEnumerable<InputItemModel> model)
        {
            return model?.Select(ToDto);
        }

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
