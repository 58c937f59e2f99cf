/*
 * Registers AutoMapper maps that move schedule data between service DTOs and client models.
 * Generic data-row arrays and light-component arrays become model sequences through the static
 * ToModel and ToModelDoor helpers, which the maps call. Interval times are minute counts on the
 * DTO side and TimeSpan values in the model.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Schedules;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class ScheduleMapProfile : AutoMapper.Profile
    {
        public ScheduleMapProfile()
        {
                // The target type picks the conversion: this map yields door models, while the map
                // from the same source to ScheduleFieldModel sequences yields field models.
                CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<ScheduleDoorModel>>()
                .ConstructUsing(x => ScheduleMapProfile.ToModelDoor(x));

            CreateMap<ScheduleDto, ScheduleModel>();
            // Session is not mapped, so it keeps whatever value the DTO already has and is left
            // for the caller to fill.
            CreateMap<ScheduleModel, ScheduleDto>()
                .ForMember(s => s.Session, c=> c.Ignore());

            // TimeSpan values become total minutes, for example 08:30 gives 510.
            CreateMap<ScheduleIntervalModel, ScheduleIntervalDto>()
                .ForMember(s => s.Session, c=> c.Ignore())
                .ForMember(s=>s.StartTime, c => c.MapFrom(m => m.StartTime.TotalMinutes))
                .ForMember(s=> s.EndTime, c => c.MapFrom(m => m.EndTime.TotalMinutes));

            // This is the reverse of the map above, so 510 minutes turns back into 08:30.
            CreateMap<ScheduleIntervalDto, ScheduleIntervalModel>()
                .ForMember(s=>s.StartTime, c => c.MapFrom(m => TimeSpan.FromMinutes(m.StartTime)))
                .ForMember(s=> s.EndTime, c => c.MapFrom(m => TimeSpan.FromMinutes(m.EndTime)));

            CreateMap<ArrayOfLightComponentOfScheduleDto, IEnumerable<ScheduleFieldModel>>()
                .ConvertUsing(x => ScheduleMapProfile.ToModel(x));
            
            // Rows are converted by SmartLinkDataRowDtoToModel, which reads every value out of the
            // row's named items.
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<ScheduleFieldModel>>()
                .ConvertUsing(x => ScheduleMapProfile.ToModel(x));

        }
        
        
        
        public static IEnumerable<ScheduleDoorModel> ToModelDoor(ArrayOfSmartLinkDataRowDto dto)
        {
            // A null DTO or null Items gives an empty sequence. Select is lazy, so a parse error
            // appears only when the result is enumerated.
            return dto?.Items?.Select(ToModelDoor) ?? Enumerable.Empty<ScheduleDoorModel>();
        }

        public static ScheduleDoorModel ToModelDoor(SmartLinkDataRowDto fields)
        {
            // The "PKDATA" and "OWNER" items are parsed with the invariant culture and any number
            // style. A value that is not a number throws.
            return new ScheduleDoorModel()
            {
                Id = int.Parse(fields.GetItemValue("PKDATA"), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture),
                Component = fields.GetItemValue("OBJECT").From(),
                Owner = int.Parse(fields.GetItemValue("OWNER"), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture),
                Description = fields.GetItemValue("DESCRIPTION")
            };
        }
        public static IEnumerable<ScheduleFieldModel> ToModel(ArrayOfLightComponentOfScheduleDto dto)
        {
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<ScheduleFieldModel>();
        }
        public static IEnumerable<ScheduleFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(SmartLinkDataRowDtoToModel) ?? Enumerable.Empty<ScheduleFieldModel>();
        }

        public static ScheduleFieldModel ToModel(LightComponentOfScheduleDto fields)
        {
            // Id, Description and the component type come from typed properties, and the cast to
            // the ComponentType enum uses the raw number. The other fields come from named items.
            return new ScheduleFieldModel()
            {
                Id = fields.Id,
                ComponentType = (ComponentType)fields.Component,
                Description = fields.Description,
                Description1 = fields.GetItemValue("DESCRIPTION1"),
                Description2 = fields.GetItemValue("DESCRIPTION2"),
                ParentId = fields.GetItemValue("FkParent").ToNullableInt32(),
                SiteId = fields.GetItemValue("Cluster").ToNullableInt32(),
                ConnectionId = fields.GetItemValue("Site").ToNullableInt32(),  
                AllValid = fields.GetItemValue("AllValid").ToNullableBoolean(),    
            };
        }  
        
        public static ScheduleFieldModel SmartLinkDataRowDtoToModel(SmartLinkDataRowDto fields)
        {
            // Unlike the light-component version, Id comes from parsing "PKDATA", and the
            // component type is converted from the "OBJECT" item.
            return new ScheduleFieldModel()
            {
                Id = int.Parse(fields.GetItemValue("PKDATA"), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture),
                ComponentType = fields.GetItemValue("OBJECT").From(),
                Description = fields.GetItemValue("DESCRIPTION"),
                Description1 = fields.GetItemValue("DESCRIPTION1"),
                Description2 = fields.GetItemValue("DESCRIPTION2"),
                ParentId = fields.GetItemValue("FkParent").ToNullableInt32(),
                SiteId = fields.GetItemValue("Cluster").ToNullableInt32(),
                ConnectionId = fields.GetItemValue("Site").ToNullableInt32(),  
                AllValid = fields.GetItemValue("AllValid").ToNullableBoolean(),    
            };
        }   
    }
}
