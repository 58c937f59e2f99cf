/*
 * Registers AutoMapper maps that turn elevator floor result arrays into sequences of
 * ElevatorFloorFieldModel. Generic data rows are read field by field through the static ToModel
 * overloads, while typed light components go back through Map.Mapper and the member map declared
 * last. A null array or a null item list yields an empty sequence instead of null.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Elevators;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping;

public class ElevatorFloorMapProfile : Profile
{
    public ElevatorFloorMapProfile()
    {
        // ConvertUsing hands the whole conversion to the static ToModel, so generic rows are read
        // only by their column names.
        CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<ElevatorFloorFieldModel>>()
            .ConvertUsing(s => ToModel(s));

        // ToModel here maps each item through Map.Mapper, which depends on the light component map
        // registered just below.
        CreateMap<ArrayOfLightComponentOfElevatorFloorDto, IEnumerable<ElevatorFloorFieldModel>>()
            .ConstructUsing(s => ToModel(s));

        // Ignored members keep their defaults when a light component is mapped; the remaining
        // members are matched by name.
        CreateMap<LightComponentOfElevatorFloorDto, ElevatorFloorFieldModel>()
            .ForMember(dest => dest.SiteId, opt => opt.Ignore())
            .ForMember(dest => dest.GatewayId, opt => opt.Ignore())
            .ForMember(dest => dest.ConnectionId, opt => opt.Ignore())
            .ForMember(dest => dest.Description1, opt => opt.Ignore())
            .ForMember(dest => dest.Description2, opt => opt.Ignore())
            .ForMember(dest => dest.AllValid, opt => opt.Ignore())
            .ForMember(dest => dest.ItemCount, opt => opt.Ignore());
    }

    public static IEnumerable<ElevatorFloorFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
    {
        // Select is lazy, so each row is converted only when the returned sequence is enumerated.
        return dto?.Items?.Select(ToModel)
               ?? Enumerable.Empty<ElevatorFloorFieldModel>();
    }
    public static IEnumerable<ElevatorFloorFieldModel> ToModel(ArrayOfLightComponentOfElevatorFloorDto dto)
    {
        // Needs Map.Mapper to have this profile loaded; items are mapped lazily, each time the
        // sequence is enumerated.
        return dto?.Items?.Select(item => Map.Mapper.Map<ElevatorFloorFieldModel>(item))
               ?? Enumerable.Empty<ElevatorFloorFieldModel>();
    }

    
    /// <summary>
    /// Id is the only field converted with the non-nullable ToInt32; the other numeric and boolean
    /// fields use nullable conversions.
    /// </summary>
    public static ElevatorFloorFieldModel ToModel(SmartLinkDataRowDto fields)
    {
        return new ElevatorFloorFieldModel()
        {
            Id = fields.GetItemValue("PKDATA").ToInt32(),
            SiteId = fields.GetItemValue("Cluster").ToNullableInt32(),
            GatewayId = fields.GetItemValue("GSI").ToNullableInt32(),
            ConnectionId = fields.GetItemValue("FkParent").ToNullableInt32(),
            Description = fields.GetItemValue("DESCRIPTION"),
            Description1 = fields.GetItemValue("Description1"),
            Description2 = fields.GetItemValue("Description2"),
            AllValid = fields.GetItemValue("AllValid").ToNullableBoolean(),
            ItemCount = fields.GetItemValue("ItemCount").ToNullableInt32()
        };
    }
}
