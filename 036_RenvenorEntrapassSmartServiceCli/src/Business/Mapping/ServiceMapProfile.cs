/*
 * Registers AutoMapper maps for the remaining service records. Most pairs map by member name, some
 * both ways through ReverseMap. A few members are renamed, defaulted from null to 0, or converted
 * to and from component enum values. Light-component list DTOs are flattened into field model
 * lists, and a null Items gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.AccessLevels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Holidays;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Maps;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Panels;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Video;
using Renvenor.Entrapass.SmartService.Client.Dtos;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.NewQueries.Video.Exacq;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// The records the services read and write that the area profiles do not map; members map by
    /// name.
    /// </summary>
    public class ServiceMapProfile : Profile
    {
        public ServiceMapProfile()
        {
            CreateMap<CommandResultDto, CommandResultModel>();
            // The model's AllValId is filled explicitly from the DTO's AllValid, and ReverseMap
            // adds the model-to-DTO map.
            CreateMap<AccessLevelDto, AccessLevelModel>().ForMember(d => d.AllValId, o => o.MapFrom(s => s.AllValid)).ReverseMap();
            // A row with no schedule or floor group goes out with 0, as the access level's readers
            // take it (ScheduleId 0: the door is not in the level; FloorGroupId 0 or more: a door,
            // below 0: a door group).
            CreateMap<AccessLevelItemDto, AccessLevelItemModel>().ReverseMap()
                .ForMember(d => d.ScheduleID, o => o.MapFrom(s => s.ScheduleId ?? 0))
                .ForMember(d => d.FloorGroupID, o => o.MapFrom(s => s.FloorGroupId ?? 0));
            CreateMap<CardInfoLabelDto, CardInfoLabelModel>().ReverseMap();
            CreateMap<AllCardInfoDto, AllCardInfoModel>();
            CreateMap<BarcodeDto, BarcodeModel>();
            CreateMap<CardBadgeDto, CardBadgeModel>();
            CreateMap<CardRelatedInfoDto, CardRelatedInfoModel>();
            CreateMap<CardTransactionDto, CardTransactionModel>();
            CreateMap<StatusItemDto, StatusItemModel>();
            // Holidays map only from model to DTO, so this profile writes them but does not read
            // them.
            CreateMap<HolidayModel, HolidayDto>();
            CreateMap<GraphicDto, MapModel>().ReverseMap();
            // A graphic object names its component by ComponentID and Object (the type's name or
            // number), which the map object keeps as its Id and Component.
            CreateMap<GraphicObjectDto, MapObjectModel>()
                .ForMember(m => m.Id, o => o.MapFrom(d => d.ComponentID ?? 0))
                .ForMember(m => m.Component, o => o.MapFrom(d => ComponentTypeExtensions.TryFrom(d.Object)))
                .ForMember(m => m.SubComponent, o => o.MapFrom(d => ToSubComponent(d.SubObject)))
                .ForMember(m => m.DoubleClick, o => o.MapFrom(d => d.DoubleClick ?? 0));
            // When writing back, the DTO's own Id is left unset, and Component and SubComponent go
            // out as invariant numeric text: an enum value of 3 becomes "3".
            CreateMap<MapObjectModel, GraphicObjectDto>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.ComponentID, o => o.MapFrom(m => m.Id))
                .ForMember(d => d.Object, o => o.MapFrom(m => ((int)m.Component).ToString(System.Globalization.CultureInfo.InvariantCulture)))
                .ForMember(d => d.SubObject, o => o.MapFrom(m => ((int)m.SubComponent).ToString(System.Globalization.CultureInfo.InvariantCulture)));
            CreateMap<GraphicDblClickDefinitionDto, MapDblClickDefinitionModel>();
            CreateMap<ArrayOfLightComponentOfSecurityLevelDto, IEnumerable<SecurityLevelsFieldModel>>()
                .ConvertUsing(s => (s.Items ?? new LightComponentOfSecurityLevelDto[0]).Select(i => new SecurityLevelsFieldModel { Id = i.Id, Description = i.Description, Component = i.Component }).ToList());
            CreateMap<ArrayOfLightComponentOfWorkspaceDto, IEnumerable<WorkspacesFieldModel>>()
                .ConvertUsing(s => (s.Items ?? new LightComponentOfWorkspaceDto[0]).Select(i => new WorkspacesFieldModel { Id = i.Id, Description = i.Description, Component = i.Component }).ToList());
            // Panel components go through PanelMapProfile.ToKindModel, so their shaping is defined
            // in that profile.
            CreateMap<ArrayOfLightComponentOfPanelComponentDto, IEnumerable<PanelComponentFieldModel>>()
                .ConvertUsing(s => (s.Items ?? new LightComponentOfPanelComponentDto[0]).Select(PanelMapProfile.ToKindModel).ToList());
            CreateMap<ReportStateInfoDto, ReportStateModel>();
            CreateMap<ClusterDto, SiteModel>();
            CreateMap<DealerInformationsDto, DealerInformationModel>();
            CreateMap<ScheduleEmailNotificationDto, ScheduleEmailNotificationModel>();
            CreateMap<FriendlyErrorCodeTextDto, FriendlyErrorCodeTextModel>();
            CreateMap<DVRDetailsDto, DvrDetailsModel>();
            // A null CameraId becomes Id 0; the other members map by name.
            CreateMap<CameraDetailsDto, DvrCameraModel>().ForMember(d => d.Id, o => o.MapFrom(s => s.CameraId ?? 0));
            CreateMap<PresetDto, PresetModel>();
            CreateMap<SequenceDto, SequenceModel>();
            CreateMap<DisplayCameraDto, CameraDisplayModel>();
            // ReverseMap lets camera info, and below it video views, be written back with the same
            // member pairs.
            CreateMap<CameraInfoDto, CameraInfoModel>().ReverseMap();
            CreateMap<DisplayVideoViewDto, DisplayVideoViewModel>();
            CreateMap<DisplayViewDto, DisplayViewModel>();
            CreateMap<VideoViewDto, VideoViewModel>().ReverseMap();
            CreateMap<ptzPresetDto, PtzPresetModel>();
        }

        /// <summary>
        /// Enum.TryParse ignores case and accepts numeric text, so "3" parses even when no member
        /// has that value.
        /// </summary>
        private static SubComponentType ToSubComponent(string subObject)
            => System.Enum.TryParse(subObject, true, out SubComponentType subComponent) ? subComponent : SubComponentType.Undefined;
    }
}
