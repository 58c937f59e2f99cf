/*
 * Defines AutoMapper mappings between holiday DTOs and business models, renaming the gateway
 * identifier in both directions and building field models from keyed data rows.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class HolidayMapProfile : Profile
    {
        public HolidayMapProfile()
        {
            CreateMap<HolidayDto, HolidayModel>();
            // Builds the sequence through ToModel, so a null row array or null Items gives an
            // empty sequence instead of null.
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<HolidayFieldModel>>().ConstructUsing(s => ToModel(s));
            CreateMap<HolidayItemDto, HolidayItemModel>().ForMember(d => d.GatewayConnectionId, m => m.MapFrom(s => s.GatewaySiteID));
            // Reverses the rename above; if one direction changes, the other must change with it
            // to keep round trips intact.
            CreateMap<HolidayItemModel, HolidayItemDto>().ForMember(d => d.GatewaySiteID, m => m.MapFrom(s => s.GatewayConnectionId));
        }

        private static IEnumerable<HolidayFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto) => dto?.Items?.Select(ToModel) ?? Enumerable.Empty<HolidayFieldModel>();

        private static HolidayFieldModel ToModel(SmartLinkDataRowDto fields)
        {
            // Each property is read by its exact row key, and the keys differ in case.
            return new HolidayFieldModel
            {
                Id = fields.GetItemValue("PKDATA").ToInt32(),
                Component = fields.GetItemValue("OBJECT").From(),
                Description = fields.GetItemValue("DESCRIPTION"),
                Description2 = fields.GetItemValue("Description2")
            };
        }
    }
}
