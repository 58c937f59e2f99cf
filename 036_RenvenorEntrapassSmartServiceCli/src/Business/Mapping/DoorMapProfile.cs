/*
 * Registers the AutoMapper maps for door data. List DTOs become model lists through ConvertUsing,
 * and some newer query DTOs are copied member by member into their older counterparts so that the
 * older readers in DoorModelsMap can be reused. The remaining pairs map by member name. The maps
 * take effect only once this profile is added to a mapper configuration.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Doors;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using Old = Renvenor.Entrapass.SmartService.Client.Business.Services.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// Door lists, features, outputs, access levels and the Salto encoder data. Generic rows go
    /// through DoorModelsMap; the last accesses through its reader of the older row type.
    /// </summary>
    public class DoorMapProfile : Profile
    {
        public DoorMapProfile()
        {
            // Each row becomes a field dictionary and each dictionary a model through
            // DoorModelsMap.ToModel; ToList materializes the result so the conversion is not rerun
            // on every enumeration.
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<DoorFieldModel>>()
                .ConvertUsing(s => s.ToDictionary().Select(DoorModelsMap.ToModel).ToList());
            // A missing Items array gives an empty list rather than an exception; Id, Description
            // and Component are copied by hand.
            CreateMap<ArrayOfLightComponentOfDoorDto, IEnumerable<DoorFieldModel>>()
                .ConvertUsing(s => (s.Items ?? new LightComponentOfDoorDto[0]).Select(d => new DoorFieldModel { Id = d.Id, Description = d.Description, Component = d.Component }).ToList());
            // The list is first mapped to the older DTO type through the same mapper, using the
            // plain maps registered below, and then read by DoorModelsMap's older overload, so
            // those plain maps must stay registered for this conversion to work.
            CreateMap<ArrayOfLightComponentOfDoorDto, IEnumerable<Old.Doors.DoorLightComponentModel>>()
                .ConvertUsing((s, d, c) => DoorModelsMap.ToModel(c.Mapper.Map<Old.Doors.ArrayOfLightComponentOfDoorDto>(s)));
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<DoorLastAccessModel>>()
                .ConvertUsing((s, d, c) => DoorModelsMap.ToModel(c.Mapper.Map<Old.ArrayOfSmartLinkDataRowDto>(s)));
            CreateMap<ArrayOfSmartLinkDataRowDto, Old.ArrayOfSmartLinkDataRowDto>();
            CreateMap<SmartLinkDataRowDto, Old.SmartLinkDataRowDto>();
            CreateMap<ItemDto, Old.ItemDto>();
            CreateMap<SmartLinkDataValueDto, Old.SmartLinkDataValueDto>();
            CreateMap<ArrayOfLightComponentOfDoorDto, Old.Doors.ArrayOfLightComponentOfDoorDto>();
            CreateMap<LightComponentOfDoorDto, Old.Doors.LightComponentOfDoorDto>();
            CreateMap<DoorFeaturesDto, DoorFeaturesModel>();
            CreateMap<DoorOutputsDto, IEnumerable<DoorOutputModel>>()
                .ConvertUsing((s, d, c) => (s.Items ?? new DoorOutputDto[0]).Select(c.Mapper.Map<DoorOutputModel>).ToList());
            // A missing OutputId becomes 0, and OutputType goes through its integer value into
            // DoorOutputType, so the two enums are matched by number, not by name.
            CreateMap<DoorOutputDto, DoorOutputModel>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.OutputId ?? 0))
                .ForMember(d => d.OutputType, o => o.MapFrom(s => (DoorOutputType)(int)s.OutputType.Value));
            CreateMap<DoorAccessLevelDto, DoorAccessLevelModel>();
            CreateMap<DoorAccessLevelModel, DoorAccessLevelDto>();
            // ReverseMap also registers the model-to-DTO direction, which the separate pair of
            // maps above spells out for access levels.
            CreateMap<DoorAccessLevelItemDto, DoorAccessLevelItemModel>().ReverseMap();
            CreateMap<SaltoDBPPDDoorDto, SaltoDBPPDDoorModel>();
            CreateMap<SaltoAppDto, SaltoAppModel>();
            CreateMap<SaltoAutomaticChangesListDto, SaltoAutomaticChangesListModel>();
            CreateMap<AutomaticChangeItemDto, AutomaticChangeItemModel>();
            CreateMap<SaltoDBTimezonesDto, SaltoDBTimezonesModel>();
            CreateMap<TimezonesListDto, TimezonesListModel>();
            CreateMap<SaltoDBCalendarsDto, SaltoDBCalendarsModel>();
            CreateMap<CalendarsItemListDto, CalendarsItemListModel>();
            CreateMap<EncoderItemListDto, EncoderItemListModel>();
            CreateMap<DoorItemListDto, DoorItemListModel>();
            CreateMap<SaltoPPDConfigurationModel, SaltoPPDConfigurationDto>();
            CreateMap<DoorIDListModel, DoorIDList>();
        }
    }
}
