/*
 * Maps relays between the query layer and business models in three shapes: a string-keyed field
 * dictionary to RelayFieldModel, RelayDto to and from RelayModel, and RelayItemDto to and from
 * RelayItemModel. The dictionary and RelayDto paths parse text with invariant culture and turn
 * optional text into nullable ints, enums and booleans through extension helpers. ToDto writes
 * these back as invariant strings and "1"/"0" flags. The item mappings copy every field unchanged,
 * and their sequence overloads map lazily through Select.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Relays;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Relays
{
    public static class RelayModelsMap
    {
        public static RelayFieldModel ToModel(IDictionary<string,string> fields)
        {
            // A missing or empty FKParent gives a null ControllerId, and "7" gives 7. Non-numeric
            // text throws from Int32.Parse.
            string fkParentField = fields.GetValueOrDefault("FKParent");
            int? controllerId = string.IsNullOrEmpty(fkParentField) ? (int?) null : Int32.Parse(fkParentField, NumberStyles.Any, CultureInfo.InvariantCulture);
            RelayFieldModel item =
                new RelayFieldModel
                {
                    Id = Int32.Parse(fields["PKDATA"], NumberStyles.Any, CultureInfo.InvariantCulture),
                    Component = ComponentTypeExtensions.From(fields["OBJECT"]),
                    Description = fields["DESCRIPTION"],
                    Description1 = fields.GetValueOrDefault("Description1"),
                    Description2 = fields.GetValueOrDefault("Description2"),
                    CommissioningState = CommissioningStateTypeExtensions.From(fields.GetValueOrDefault("CommissioningState")),
                };
            item.ControllerId = controllerId;
            return item;
        }

        public static RelayModel ToModel(RelayDto dto)
        {
            RelayModel item =
                new RelayModel
                {
                    Id = dto.Id,
                    PrimaryName = dto.PrimaryName,
                    SecondaryName = dto.SecondaryName,
                    GraphicId = Int32.Parse(dto.Graphic, NumberStyles.Any, CultureInfo.InvariantCulture),
                    VideoViewId = Int32.Parse(dto.VideoView, NumberStyles.Any, CultureInfo.InvariantCulture),
                    OperationMode = dto.OperationMode.ToNullableEnum<OperationModes>(),
                    FkEnergizeSchedule = dto.FkEnergizeSchedule.ToNullableInt32(),
                    ActivationPeriod = dto.ActivationPeriod.ToNullableInt32(),
                    FkDeactivateSchedule = dto.FkDeactivateSchedule.ToNullableInt32(),
                    KtType = dto.KtType.ToNullableEnum<KTTypes>(),
                    Defined = "1".Equals(dto.Define, StringComparison.OrdinalIgnoreCase),
                    Comment = dto.Comment,
                    State = StateTypeExtensions.From(dto.State),
                    ParentId = dto.ParentId,
                    FkDeactivateScheduleAllowExtended = dto.FkDeactivateScheduleAllowExtended.ToNullableBoolean(),
                    FkEnergizeScheduleAllowExtended = dto.FkEnergizeScheduleAllowExtended.ToNullableBoolean(),
                };
            return item;
        }

        public static RelayDto ToDto(RelayModel model)
        {
            RelayDto item =
                new RelayDto
                {
                    Id = model.Id,
                    PrimaryName = model.PrimaryName,
                    SecondaryName = model.SecondaryName,
                    Graphic = model.GraphicId.ToString(CultureInfo.InvariantCulture),
                    VideoView = model.VideoViewId.ToString(CultureInfo.InvariantCulture),
                    OperationMode = model.OperationMode?.ToString(),
                    FkEnergizeSchedule = model.FkEnergizeSchedule?.ToString(CultureInfo.InvariantCulture),
                    ActivationPeriod = model.ActivationPeriod?.ToString(CultureInfo.InvariantCulture),
                    FkDeactivateSchedule = model.FkDeactivateSchedule?.ToString(CultureInfo.InvariantCulture),
                    KtType = model.KtType?.ToString(),
                    Define = model.Defined ? "1" : "0",
                    Comment = model.Comment,
                    State = StateTypeExtensions.To(model.State),
                    ParentId = model.ParentId,
                    FkDeactivateScheduleAllowExtended = model.FkDeactivateScheduleAllowExtended.HasValue ? (model.FkDeactivateScheduleAllowExtended.Value ? "1" : "0") : null,
                    FkEnergizeScheduleAllowExtended = model.FkEnergizeScheduleAllowExtended.HasValue ? (model.FkEnergizeScheduleAllowExtended.Value ? "1" : "0") : null,
                };
            return item;
        }

        public static IEnumerable<RelayItemModel> ToModel(IEnumerable<RelayItemDto> dto)
        {
            // Null input gives null, and elements are mapped when the result is enumerated, not
            // here.
            return dto?.Select(ToModel);
        }

        public static RelayItemModel ToModel(RelayItemDto dto)
        {
            // A straight copy with no parsing, so bad text cannot make it throw; only a null dto
            // does.
            RelayItemModel item =
                new RelayItemModel
                {
                    Id = dto.Id,
                    State = dto.State,
                    Number = dto.Number,
                    PrimaryName = dto.PrimaryName,
                    SecondaryName = dto.SecondaryName,
                    Mode = dto.Mode,
                    ActivationScheduleId = dto.ActivationScheduleId,
                    DisableScheduleId = dto.DisableScheduleId,
                };
            return item;
        }

        public static IEnumerable<RelayItemDto> ToDto(IEnumerable<RelayItemModel> model)
        {
            return model?.Select(ToDto);
        }

        public static RelayItemDto ToDto(RelayItemModel model)
        {
            // Mirrors the item ToModel field for field, so an item survives a round trip
            // unchanged.
            RelayItemDto item =
                new RelayItemDto
                {
                    Id = model.Id,
                    State = model.State,
                    Number = model.Number,
                    PrimaryName = model.PrimaryName,
                    SecondaryName = model.SecondaryName,
                    Mode = model.Mode,
                    ActivationScheduleId = model.ActivationScheduleId,
                    DisableScheduleId = model.DisableScheduleId,
                };
            return item;
        }
    }
}
