/*
 * Converts panel data between the service's DTO shapes and the client's models by registering
 * AutoMapper maps. The component DTO and model map to each other with a few renamed members. The
 * collection maps pass the whole conversion to static helpers through ConstructUsing. Those
 * helpers turn either a row bag (SmartLinkDataRowDto, read by string keys) or a light component
 * (typed properties plus the same kind of item bag) into panel, zone, virtual keypad or partition
 * field models. The helpers build their sequences lazily with Select, so a parse error on one row
 * is thrown only when the result is enumerated, not when the map runs.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class PanelMapProfile : Profile
    {
        #region CTOR

        public PanelMapProfile()
        {
            // Only these three members have different names on the two sides; every other member
            // is paired by matching names, as AutoMapper does by convention.
            this.CreateMap<PanelComponentDto, PanelComponentModel>()
                .ForMember(s => s.Defined, c => c.MapFrom(m => m.Define))
                .ForMember(s => s.GraphicId, c => c.MapFrom(m => m.Graphic))
                .ForMember(s => s.VideoViewId, c => c.MapFrom(m => m.VideoView));


            // Session is ignored, so this map never writes it.
            this.CreateMap<PanelComponentModel, PanelComponentDto>()
                .ForMember(s => s.Define, c => c.MapFrom(m => m.Defined))
                .ForMember(s => s.Graphic, c => c.MapFrom(m => m.GraphicId))
                .ForMember(s => s.VideoView, c => c.MapFrom(m => m.VideoViewId))
                .ForMember(s => s.Session, c => c.Ignore());

            // Each destination here is a whole sequence, so ConstructUsing hands the full
            // conversion to a static helper rather than mapping member by member.
            this.CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<PanelFieldModel>>()
                .ConstructUsing(s => ToModelPanel(s));

            this.CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<ZoneFieldModel>>()
                .ConstructUsing(s => ToModelZone(s));

            this.CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<VirtualKeypadFieldModel>>()
                .ConstructUsing(s => ToModelVirtualKeypad(s));

            this.CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<PartitionFieldModel>>()
                .ConstructUsing(s => ToModelPartition(s));


            // Light components map only to zone, virtual keypad and partition sequences; no panel
            // map exists for this source.
            this.CreateMap<ArrayOfLightComponentOfPanelComponentDto, IEnumerable<ZoneFieldModel>>()
                .ConstructUsing(s => ToModelZone(s));

            this.CreateMap<ArrayOfLightComponentOfPanelComponentDto, IEnumerable<VirtualKeypadFieldModel>>()
                .ConstructUsing(s => ToModelVirtualKeypad(s));

            this.CreateMap<ArrayOfLightComponentOfPanelComponentDto, IEnumerable<PartitionFieldModel>>()
                .ConstructUsing(s => ToModelPartition(s));

            #region Panel

            // The same conversions, registered for bare sequences, serve callers that already hold
            // the rows without their ArrayOf wrapper.
            this.CreateMap<IEnumerable<SmartLinkDataRowDto>, IEnumerable<PanelFieldModel>>()
                .ConstructUsing(s => ToModelPanel(s));

            this.CreateMap<IEnumerable<SmartLinkDataRowDto>, IEnumerable<ZoneFieldModel>>()
                .ConstructUsing(s => ToModelZone(s));

            this.CreateMap<IEnumerable<SmartLinkDataRowDto>, IEnumerable<VirtualKeypadFieldModel>>()
                .ConstructUsing(s => ToModelVirtualKeypad(s));

            this.CreateMap<IEnumerable<SmartLinkDataRowDto>, IEnumerable<PartitionFieldModel>>()
                .ConstructUsing(s => ToModelPartition(s));

            this.CreateMap<IEnumerable<LightComponentOfPanelComponentDto>, IEnumerable<ZoneFieldModel>>()
                .ConstructUsing(s => ToModelZone(s));

            this.CreateMap<IEnumerable<LightComponentOfPanelComponentDto>, IEnumerable<VirtualKeypadFieldModel>>()
                .ConstructUsing(s => ToModelVirtualKeypad(s));

            this.CreateMap<IEnumerable<LightComponentOfPanelComponentDto>, IEnumerable<PartitionFieldModel>>()
                .ConstructUsing(s => ToModelPartition(s));

            #endregion

            #region Operation

            this.CreateMap<OperationInfosDto, IEnumerable<OperationInfoModel>>()
                .ConstructUsing(s => ToModelOperationInfo(s));

            #endregion
        }

        #endregion

        #region Util

        /// <summary>
        /// The method group resolves to the single-row ToModelPanel overload below. A null wrapper
        /// or null Items gives an empty sequence, never null.
        /// </summary>
        public static IEnumerable<PanelFieldModel> ToModelPanel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToModelPanel) ?? Enumerable.Empty<PanelFieldModel>();
        }

        public static IEnumerable<ZoneFieldModel> ToModelZone(ArrayOfSmartLinkDataRowDto dto)
        {
            // The C# compiler picks the generic ToModel overload that matches the element type of
            // Items, with ZoneFieldModel as the target type.
            return dto?.Items?.Select(ToModel<ZoneFieldModel>) ?? Enumerable.Empty<ZoneFieldModel>();
        }

        public static IEnumerable<VirtualKeypadFieldModel> ToModelVirtualKeypad(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToModel<VirtualKeypadFieldModel>) ??
                   Enumerable.Empty<VirtualKeypadFieldModel>();
        }

        public static IEnumerable<PartitionFieldModel> ToModelPartition(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToModel<PartitionFieldModel>) ?? Enumerable.Empty<PartitionFieldModel>();
        }

        /// <summary>
        /// This overload is the same as the row version, but each item goes through the
        /// light-component ToModel, which reads Id, Description and Owner from typed properties.
        /// </summary>
        public static IEnumerable<ZoneFieldModel> ToModelZone(ArrayOfLightComponentOfPanelComponentDto dto)
        {
            return dto?.Items?.Select(ToModel<ZoneFieldModel>) ?? Enumerable.Empty<ZoneFieldModel>();
        }

        public static IEnumerable<VirtualKeypadFieldModel> ToModelVirtualKeypad(ArrayOfLightComponentOfPanelComponentDto dto)
        {
            return dto?.Items?.Select(ToModel<VirtualKeypadFieldModel>) ??
                   Enumerable.Empty<VirtualKeypadFieldModel>();
        }

        public static IEnumerable<PartitionFieldModel> ToModelPartition(ArrayOfLightComponentOfPanelComponentDto dto)
        {
            return dto?.Items?.Select(ToModel<PartitionFieldModel>) ?? Enumerable.Empty<PartitionFieldModel>();
        }

        public static IEnumerable<PanelFieldModel> ToModelPanel(IEnumerable<SmartLinkDataRowDto> items)
        {
            // A null sequence gives an empty result. The Select is deferred, so each row is
            // converted again every time the result is enumerated.
            return items?.Select(ToModelPanel) ?? Enumerable.Empty<PanelFieldModel>();
        }

        public static IEnumerable<ZoneFieldModel> ToModelZone(IEnumerable<SmartLinkDataRowDto> items)
        {
            return items?.Select(ToModel<ZoneFieldModel>) ?? Enumerable.Empty<ZoneFieldModel>();
        }

        public static IEnumerable<VirtualKeypadFieldModel> ToModelVirtualKeypad(IEnumerable<SmartLinkDataRowDto> items)
        {
            return items?.Select(ToModel<VirtualKeypadFieldModel>) ?? Enumerable.Empty<VirtualKeypadFieldModel>();
        }

        public static IEnumerable<PartitionFieldModel> ToModelPartition(IEnumerable<SmartLinkDataRowDto> items)
        {
            return items?.Select(ToModel<PartitionFieldModel>) ?? Enumerable.Empty<PartitionFieldModel>();
        }

        public static IEnumerable<ZoneFieldModel> ToModelZone(IEnumerable<LightComponentOfPanelComponentDto> items)
        {
            return items?.Select(ToModel<ZoneFieldModel>) ?? Enumerable.Empty<ZoneFieldModel>();
        }

        public static IEnumerable<VirtualKeypadFieldModel> ToModelVirtualKeypad(
            IEnumerable<LightComponentOfPanelComponentDto> items)
        {
            return items?.Select(ToModel<VirtualKeypadFieldModel>) ?? Enumerable.Empty<VirtualKeypadFieldModel>();
        }

        public static IEnumerable<PartitionFieldModel> ToModelPartition(IEnumerable<LightComponentOfPanelComponentDto> items)
        {
            return items?.Select(ToModel<PartitionFieldModel>) ?? Enumerable.Empty<PartitionFieldModel>();
        }

        #endregion

        #region Operation   

        public static IEnumerable<OperationInfoModel> ToModelOperationInfo(OperationInfosDto dto)
        {
            // This helper has no empty fallback, unlike the others: a null dto or null Items
            // returns null to the caller.
            return dto?.Items?.Select(ToModel);
        }

        #endregion

        #region Panel

        /// <summary>
        /// Builds a panel row. NumberStyles.Any with the invariant culture accepts surrounding
        /// spaces and thousands separators, so "1,234" parses to 1234.
        /// </summary>
        public static PanelFieldModel ToModelPanel(SmartLinkDataRowDto fields)
        {
            // A missing Info4 comes back as null, and null or empty makes the sub-component
            // SubComponentType.Ignore instead of calling From.
            string component = fields.GetItemValueOrDefault("Info4", null);
            return new PanelFieldModel
            {
                Id = int.Parse(fields.GetItemValue("PKDATA"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description = fields.GetItemValue("DESCRIPTION"),
                Description1 = fields.GetItemValueOrDefault("Description1", string.Empty),
                Description2 = fields.GetItemValueOrDefault("Description2", string.Empty),
                SubComponent = string.IsNullOrEmpty(component)
                    ? SubComponentType.Ignore
                    : SubComponentTypeExtensions.From(component),
            };
        }

        /// <summary>
        /// Builds a zone, virtual keypad or partition model from a light component. Id, Description
        /// and the gateway come from typed properties, and the remaining fields come from the item
        /// bag.
        /// </summary>
        /// <summary>
        /// The field model of the light component's kind (partition, zone, virtual keypad, by TYPE),
        /// or a plain panel component.
        /// </summary>
        public static PanelComponentFieldModel ToKindModel(LightComponentOfPanelComponentDto dto)
        {
            // The kind comes from the TYPE item, and From is called on that same value again
            // inside ToModel.
            switch (SubComponentTypeExtensions.From(dto.GetItemValue("TYPE")))
            {
                case SubComponentType.Partition:
                    return ToModel<PartitionFieldModel>(dto);
                case SubComponentType.Zone:
                    return ToModel<ZoneFieldModel>(dto);
                case SubComponentType.VirtualKeypad:
                    return ToModel<VirtualKeypadFieldModel>(dto);
                default:
                    // Any kind other than partition, zone or virtual keypad gets the base
                    // PanelComponentFieldModel.
                    return ToModel<PanelComponentFieldModel>(dto);
            }
        }

        public static TPanelComponentField ToModel<TPanelComponentField>(LightComponentOfPanelComponentDto dto)
            where TPanelComponentField : IPanelComponentFieldModel, new()
        {
            // Description1 and CommissioningState are not set here, unlike in the row overload.
            // The item key is "DESCRIPTION2" in upper case, while the row overload reads
            // "Description2".
            var result = new TPanelComponentField
            {
                Id = dto.Id,
                Description = dto.Description,
                GatewayId = dto.Owner,
                Description2 = dto.GetItemValueOrDefault("DESCRIPTION2", string.Empty),
                PanelType = dto.GetItemValueOrDefault("SUBTYPE", string.Empty).ToNullableEnum<PanelTypes>(),
                SubComponent = SubComponentTypeExtensions.From(dto.GetItemValue("TYPE"))
            };

            return result;
        }

        /// <summary>
        /// Builds a zone, virtual keypad or partition model from a data row, where every value,
        /// including Id, is a string that must be parsed.
        /// </summary>
        public static TPanelComponentField ToModel<TPanelComponentField>(SmartLinkDataRowDto dto)
            where TPanelComponentField : IPanelComponentFieldModel, new()
        {
            // GSI defaults to "0", so a row without it gets GatewayId 0. PKDATA has no default and
            // is parsed with the same invariant rules as the panel row.
            var result = new TPanelComponentField
            {
                Id = int.Parse(dto.GetItemValue("PKDATA"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description = dto.GetItemValue("DESCRIPTION"),
                GatewayId = int.Parse(dto.GetItemValueOrDefault("GSI", "0"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description1 = dto.GetItemValueOrDefault("Description1", string.Empty),
                Description2 = dto.GetItemValueOrDefault("Description2", string.Empty),
                CommissioningState = dto.GetItemValueOrDefault("CommissioningState", string.Empty).ToNullableEnum<CommissioningStates>(),
                PanelType = dto.GetItemValueOrDefault("SUBTYPE", string.Empty).ToNullableEnum<PanelTypes>()
            };

            // SubComponent is set only when the row has an Info4 key; otherwise it keeps the value
            // the new model gives it. This differs from ToModelPanel, which turns a missing or
            // empty Info4 into Ignore.
            if (dto.ToDictionary().ContainsKey("Info4"))
            {
                result.SubComponent = SubComponentTypeExtensions.From(dto.GetItemValue("Info4"));
            }

            return result;
        }

        /// <summary>
        /// Copies four members one to one, with no null check on dto.
        /// </summary>
        public static OperationInfoModel ToModel(OperationInfoDto dto) => new OperationInfoModel
        {
            ActionDescription = dto.ActionDescription,
            ActionValue = dto.ActionValue,
            PanelType = dto.PanelType,
            ComponentType = dto.ComponentType,
        };

        #endregion
    }
}
