/*
 * Turns panel component data into business models in two ways: string-keyed field dictionaries
 * become field models, and PanelComponentDto converts to and from PanelComponentModel. The
 * dictionary path parses numbers with invariant culture and maps text codes to enums through the
 * From extension methods. ToKindModel reads Info4 to choose which field model type the generic
 * ToModel builds. The DTO path turns string flags and numbers into bool and int, and ToDto writes
 * them back as "1"/"0" and invariant digits.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Panels
{
    using Services.Queries.Panels;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public static class PanelComponentModelsMap
    {
        /// <summary>
        /// PKDATA, OBJECT and DESCRIPTION are read through the indexer and must be present, while
        /// the other keys go through GetValueOrDefault. PKDATA is parsed with NumberStyles.Any, so
        /// " 1,024 " gives 1024, but text that is not a whole number throws. GSI is read with "0"
        /// as its default.
        /// </summary>
        public static TPanelComponentField ToModel<TPanelComponentField>(IDictionary<string, string> dto) where TPanelComponentField : IPanelComponentFieldModel, new()
        {
            TPanelComponentField item = new TPanelComponentField
            {
                Id = Int32.Parse(dto["PKDATA"], NumberStyles.Any, CultureInfo.InvariantCulture),
                Component = ComponentTypeExtensions.From(dto["OBJECT"]),
                Description = dto["DESCRIPTION"],
                GatewayId = Int32.Parse(dto.GetValueOrDefault("GSI", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description1 = dto.GetValueOrDefault("Description1"),
                Description2 = dto.GetValueOrDefault("Description2"),
                CommissioningState = CommissioningStateTypeExtensions.From(dto.GetValueOrDefault("CommissioningState")),
            };
            // SubComponent is set only when Info4 exists; otherwise it keeps the type's default.
            if (dto.ContainsKey("Info4"))
            {
                item.SubComponent = SubComponentTypeExtensions.From(dto["Info4"]);
            }
            return item;
        }

        /// <summary>
        /// The field model of the component's kind (partition, zone, virtual keypad, by Info4), or a
        /// plain panel component.
        /// </summary>
        public static PanelComponentFieldModel ToKindModel(IDictionary<string, string> dto)
        {
            // Each case returns a subtype from the generic method as a PanelComponentFieldModel.
            // Inside ToModel, Info4 is parsed a second time with the same input.
            switch (dto.ContainsKey("Info4") ? SubComponentTypeExtensions.From(dto["Info4"]) : SubComponentType.None)
            {
                case SubComponentType.Partition:
                    return ToModel<PartitionFieldModel>(dto);
                case SubComponentType.Zone:
                    return ToModel<ZoneFieldModel>(dto);
                case SubComponentType.VirtualKeypad:
                    return ToModel<VirtualKeypadFieldModel>(dto);
                default:
                    return ToModel<PanelComponentFieldModel>(dto);
            }
        }

        public static PanelComponentModel ToModel(PanelComponentDto dto)
        {
            PanelComponentModel item =
                new PanelComponentModel
                {
                    Id = dto.Id,
                    PrimaryName = dto.PrimaryName,
                    SecondaryName = dto.SecondaryName,
                    Defined = "1".Equals(dto.Define, StringComparison.OrdinalIgnoreCase),
                    ParentId = dto.ParentId,
                    GraphicId = Int32.Parse(dto.Graphic, NumberStyles.Any, CultureInfo.InvariantCulture),
                    VideoViewId = Int32.Parse(dto.VideoView, NumberStyles.Any, CultureInfo.InvariantCulture),
                    State = StateTypeExtensions.From(dto.State),
                };
            return item;
        }

        public static PanelComponentDto ToDto(PanelComponentModel model)
        {
            PanelComponentDto item =
                new PanelComponentDto
                {
                    Id = model.Id,
                    PrimaryName = model.PrimaryName,
                    SecondaryName = model.SecondaryName,
                    Define = model.Defined ? "1" : "0",
                    ParentId = model.ParentId,
                    Graphic = model.GraphicId.ToString(CultureInfo.InvariantCulture),
                    VideoView = model.VideoViewId.ToString(CultureInfo.InvariantCulture),
                    State = StateTypeExtensions.To(model.State),
                };
            return item;
        }
    }
}
