/*
 * Converts floor-group query results into sequences of FloorGroupFieldModel for AutoMapper.
 * SmartLink data rows are read field by field using column names, while light-component DTOs go
 * through the member map declared in the constructor, which leaves unset the fields they lack.
 * Both collection conversions return an empty sequence when the DTO or its item list is null.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;

using Renvenor;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Groups;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class GroupMapProfile : Profile
    {
        public GroupMapProfile()
        {
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<FloorGroupFieldModel>>().ConvertUsing(s => ToModel(s));
            CreateMap<ArrayOfLightComponentOfFloorGroupDto, IEnumerable<FloorGroupFieldModel>>().ConstructUsing(s => ToModel(s));
            // Ignored members keep their default values, so AutoMapper fills only the remaining
            // members by matching names on the light component.
            CreateMap<LightComponentOfFloorGroupDto, FloorGroupFieldModel>()
                .ForMember(dest => dest.SiteId, opt => opt.Ignore())
                .ForMember(dest => dest.GatewayId, opt => opt.Ignore())
                .ForMember(dest => dest.ConnectionId, opt => opt.Ignore())
                .ForMember(dest => dest.Description1, opt => opt.Ignore())
                .ForMember(dest => dest.Description2, opt => opt.Ignore())
                .ForMember(dest => dest.AllValid, opt => opt.Ignore())
                .ForMember(dest => dest.ItemCount, opt => opt.Ignore());
        }

        public static IEnumerable<FloorGroupFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            // Select is lazy, so each row is converted only when the caller enumerates the result,
            // not when this method returns.
            IEnumerable<FloorGroupFieldModel> items = dto?.Items?.Select(ToModel);
            return items ?? Enumerable.Empty<FloorGroupFieldModel>();
        }

        public static IEnumerable<FloorGroupFieldModel> ToModel(ArrayOfLightComponentOfFloorGroupDto dto)
        {
            // Each item goes through the static Map.Mapper, so the light-component map above must
            // be registered in that mapper's configuration.
            IEnumerable<FloorGroupFieldModel> items = dto?.Items?.Select(item => Map.Mapper.Map<FloorGroupFieldModel>(item));
            return items ?? Enumerable.Empty<FloorGroupFieldModel>();
        }

        /// <summary>
        /// Each value is looked up by column name. Id is the only value converted to a non-nullable
        /// integer, and the three description columns are kept as the raw item values.
        /// </summary>
        public static FloorGroupFieldModel ToModel(SmartLinkDataRowDto fields)
        {
            return new FloorGroupFieldModel()
            {
                Id = fields.GetItemValue("PKDATA").ToInt32(),
                SiteId = fields.GetItemValue("Cluster").ToNullableInt32(),
                GatewayId = fields.GetItemValue("GSI").ToNullableInt32(),
                ConnectionId = fields.GetItemValue("FkParent").ToNullableInt32(),
                Description = fields.GetItemValue("DESCRIPTION"),
                Description1 = fields.GetItemValue("Description1"),
                Description2 = fields.GetItemValue("Description2"),
                AllValid = fields.GetItemValue("AllValid").ToNullableBoolean(),
                ItemCount = fields.GetItemValue("ItemCount").ToNullableInt32(),
            };
        }

    }
}
