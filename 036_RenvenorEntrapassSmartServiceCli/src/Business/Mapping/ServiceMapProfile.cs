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
            CreateMap<AccessLevelDto, AccessLevelModel>().ForMember(d => d.AllValId, o => o.MapFrom(s => s.AllValid)).ReverseMap();
            CreateMap<AccessLevelItemDto, AccessLevelItemModel>().ReverseMap();
            CreateMap<CardInfoLabelDto, CardInfoLabelModel>().ReverseMap();
            CreateMap<AllCardInfoDto, AllCardInfoModel>();
            CreateMap<BarcodeDto, BarcodeModel>();
            CreateMap<CardBadgeDto, CardBadgeModel>();
            CreateMap<CardRelatedInfoDto, CardRelatedInfoModel>();
            CreateMap<CardTransactionDto, CardTransactionModel>();
            CreateMap<StatusItemDto, StatusItemModel>();
            CreateMap<HolidayModel, HolidayDto>();
            CreateMap<GraphicDto, MapModel>().ReverseMap();
            CreateMap<GraphicObjectDto, GraphicObjectModel>().ReverseMap();
            CreateMap<GraphicDblClickDefinitionDto, MapDblClickDefinitionModel>();
            CreateMap<ArrayOfLightComponentOfSecurityLevelDto, IEnumerable<SecurityLevelsFieldModel>>()
                .ConvertUsing(s => (s.Items ?? new LightComponentOfSecurityLevelDto[0]).Select(i => new SecurityLevelsFieldModel { Id = i.Id, Description = i.Description, Component = i.Component }).ToList());
            CreateMap<ArrayOfLightComponentOfWorkspaceDto, IEnumerable<WorkspacesFieldModel>>()
                .ConvertUsing(s => (s.Items ?? new LightComponentOfWorkspaceDto[0]).Select(i => new WorkspacesFieldModel { Id = i.Id, Description = i.Description, Component = i.Component }).ToList());
            CreateMap<ArrayOfLightComponentOfPanelComponentDto, IEnumerable<PanelComponentFieldModel>>()
                .ConvertUsing(s => (s.Items ?? new LightComponentOfPanelComponentDto[0]).Select(PanelMapProfile.ToKindModel).ToList());
            CreateMap<ReportStateInfoDto, ReportStateModel>();
            CreateMap<ClusterDto, SiteModel>();
            CreateMap<DealerInformationsDto, DealerInformationModel>();
            CreateMap<ScheduleEmailNotificationDto, ScheduleEmailNotificationModel>();
            CreateMap<FriendlyErrorCodeTextDto, FriendlyErrorCodeTextModel>();
            CreateMap<DVRDetailsDto, DvrDetailsModel>();
            CreateMap<CameraDetailsDto, DvrCameraModel>().ForMember(d => d.Id, o => o.MapFrom(s => s.CameraId ?? 0));
            CreateMap<PresetDto, PresetModel>();
            CreateMap<SequenceDto, SequenceModel>();
            CreateMap<DisplayCameraDto, CameraDisplayModel>();
            CreateMap<CameraInfoDto, CameraInfoModel>().ReverseMap();
            CreateMap<DisplayVideoViewDto, DisplayVideoViewModel>();
            CreateMap<DisplayViewDto, DisplayViewModel>();
            CreateMap<VideoViewDto, VideoViewModel>().ReverseMap();
            CreateMap<ptzPresetDto, PtzPresetModel>();
        }
    }
}
