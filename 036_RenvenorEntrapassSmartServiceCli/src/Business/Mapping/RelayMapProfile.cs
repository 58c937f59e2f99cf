/*
 * Registers the AutoMapper conversions for relays: tabular query rows become relay field models,
 * and the relay definition model and its DTO map both ways. The constructor sets up the maps, and
 * the static ToModel overloads do the row parsing. Most members in the definition maps match by
 * name; only the renamed or DTO-only members are configured explicitly.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// Provides model mappings between DTO and Business models (<see cref="RelayModel"/>)
    /// </summary>
    public class RelayMapProfile : Profile
    {
        public RelayMapProfile()
        {
            // queries
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<RelayFieldModel>>()
                .ConstructUsing((dto) => ToModel(dto));

            // operation (definition)
            CreateMap<RelayModel, RelayDto>()
                .ForMember(s => s.Graphic, c => c.MapFrom(m => m.GraphicId))
                .ForMember(s => s.VideoView, c => c.MapFrom(m => m.VideoViewId))
                .ForMember(s => s.Define, c => c.MapFrom(m => m.Defined))
                // Missing in OP model (yet)
                .ForMember(s => s.NoExtendedSchedule, c => c.Ignore())
                .ForMember(s => s.SIACode, c => c.Ignore())
                // session isn't part of the model
                .ForMember(s => s.Session, c => c.Ignore());
            // In the reverse direction only the three renamed members need explicit mapping. The
            // DTO-only members have no model counterpart to write to.
            CreateMap<RelayDto, RelayModel>()
                .ForMember(s => s.GraphicId, c => c.MapFrom(m => m.Graphic))
                .ForMember(s => s.VideoViewId, c => c.MapFrom(m => m.VideoView))
                .ForMember(s => s.Defined, c => c.MapFrom(m => m.Define));

            // features & capabilities
            CreateMap<RelayFeaturesDto, RelayFeaturesModel>();
        }

        /// <summary>
        /// A null DTO or a null Items array gives an empty sequence instead of null. Select is
        /// deferred, so rows are parsed and any parse exception is raised only when the result is
        /// enumerated.
        /// </summary>
        public static IEnumerable<RelayFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
            => dto?.Items?.Select(ToModel) ?? Enumerable.Empty<RelayFieldModel>();

        /// <summary>
        /// PKDATA is parsed with NumberStyles.Any under the invariant culture, so " 1,024 " becomes
        /// 1024, while non-numeric text makes int.Parse throw. An absent OperationMode falls back
        /// to "Normal". Enum.Parse is case-sensitive and throws on an unknown name.
        /// </summary>
        public static RelayFieldModel ToModel(SmartLinkDataRowDto fields)
            => new RelayFieldModel()
            {
                Id = int.Parse(fields.GetItemValue("PKDATA"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description = fields.GetItemValue("DESCRIPTION"),
                Component = ComponentTypeExtensions.TryFrom(fields.GetItemValue("OBJECT")),
                Description1 = fields.GetItemValueOrDefault("Description1", string.Empty),
                Description2 = fields.GetItemValueOrDefault("Description2", string.Empty),
                CommissioningState = CommissioningStateTypeExtensions.From(fields.GetItemValueOrDefault("CommissioningState", string.Empty)),
                OperationMode = (OperationModes)System.Enum.Parse(typeof(OperationModes), fields.GetItemValueOrDefault("OperationMode", OperationModes.Normal.ToString())),
                ControllerId = fields.GetItemValueOrDefault("FKParent", null).ToNullableInt32(),
                SiteId = fields.GetItemValueOrDefault("Cluster", null).ToNullableInt32(),
                State = fields.GetItemValueOrDefault("State", null).ToNullableEnum<StateType>(),
                GatewayId = fields.GetItemValueOrDefault("Gsi", null).ToNullableInt32(),
                ConnectionId = fields.GetItemValueOrDefault("Site", null).ToNullableInt32()
            };
    }
}
