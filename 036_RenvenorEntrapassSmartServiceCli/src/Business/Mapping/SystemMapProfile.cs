/*
 * Registers AutoMapper maps between system-level query DTOs and business models, and exposes the
 * static converters those maps call. Each collection DTO goes through a helper that turns a null
 * DTO or null Items into an empty sequence. Otherwise the helper projects each item through
 * Map.Mapper using the element map registered here. The projection uses a lazy Select, so items
 * are mapped only when the result is enumerated. Key/value rows are read by item name and parsed
 * with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class SystemMapProfile : Profile
    {
        public SystemMapProfile()
        {
            // ConvertUsing hands the whole conversion to IsMacToModel, so no member-by-member
            // mapping applies to IsMacModel.
            CreateMap<SmartLinkDataRowDto, IsMacModel>().ConvertUsing(s => IsMacToModel(s));
            // The destination is an interface sequence, so ConstructUsing supplies the concrete
            // enumerable built by TimeZoneToModel instead of letting AutoMapper create one.
            CreateMap<TimeZonesDto, IEnumerable<TimeZoneModel>>().ConstructUsing(s => TimeZoneToModel(s));
            CreateMap<ArrayOfLightComponentOfDataRootDto, IEnumerable<DataRootModel>>().ConstructUsing(s => DataRootToModel(s));
            CreateMap<TimeZoneDto, TimeZoneModel>()
                .ForMember(s => s.Index, c => c.MapFrom(m => m.TimeZoneIndex))
                .ForMember(s => s.Name, c => c.MapFrom(m => m.TimeZoneName));

            // In the reverse map, Session, State and Id are ignored, so they keep the DTO's
            // defaults and only index and name are copied.
            CreateMap<TimeZoneModel, TimeZoneDto>()
                .ForMember(s => s.TimeZoneIndex, c => c.MapFrom(m => m.Index))
                .ForMember(s => s.TimeZoneName, c => c.MapFrom(m => m.Name))
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s => s.State, c => c.Ignore())
                .ForMember(s => s.Id, c => c.Ignore());

            CreateMap<LightComponentOfDataRootDto, DataRootModel>()
                .ForMember(s => s.Component, c => c.MapFrom(m => (ComponentType)m.Component.Value));
            CreateMap<DeviceCountsDto, DeviceCountsModel>()
                .ForMember(s => s.SiteCount, c => c.MapFrom(m => m.ClusterCount))
                .ForMember(s => s.ConnectionCount, c => c.MapFrom(m => m.SiteCount));
            CreateMap<SystemCountsDto, SystemCountsModel>()
                .ForMember(s => s.SiteCount, c => c.MapFrom(m => m.ClusterCount))
                .ForMember(s => s.ConnectionCount, c => c.MapFrom(m => m.SiteCount));
            CreateMap<LicenseDoorIntegrationsDto, IEnumerable<LicenseDoorIntegrationModel>>().ConstructUsing(s => ToModel(s));
            CreateMap<ObjectDescriptionDto, ComponentDescriptionModel>();

            CreateMap<ArrayOfLightComponentOfReaderTemplateDto, IEnumerable<ReaderTemplateFieldModel>>().ConstructUsing
                (s => ToModel(s));
        }

        public static IEnumerable<LicenseDoorIntegrationModel> ToModel(LicenseDoorIntegrationsDto dto)
        {
            // Both a null DTO and null Items yield an empty sequence rather than null, so callers
            // can enumerate the result without checks.
            return dto?.Items?.Select(LicendeDoorIntegrationToModel) ?? Enumerable.Empty<LicenseDoorIntegrationModel>();
        }

        public static LicenseDoorIntegrationModel LicendeDoorIntegrationToModel(LicenseDoorIntegrationDto dto)
        {
            return Map.Mapper.Map<LicenseDoorIntegrationModel>(dto);
        }

        public static IEnumerable<TimeZoneModel> TimeZoneToModel(TimeZonesDto dto)
        {
            return dto?.Items?.Select(TimeZoneToModel) ?? Enumerable.Empty<TimeZoneModel>();
        }

        public static TimeZoneModel TimeZoneToModel(TimeZoneDto dto)
        {
            return Map.Mapper.Map<TimeZoneModel>(dto);
        }

        public static IEnumerable<DataRootModel> DataRootToModel(ArrayOfLightComponentOfDataRootDto dto)
        {
            return dto?.Items?.Select(DataRootToModel) ?? Enumerable.Empty<DataRootModel>();
        }

        public static DataRootModel DataRootToModel(LightComponentOfDataRootDto dto)
        {
            return Map.Mapper.Map<DataRootModel>(dto);
        }

        public static IsMacModel IsMacToModel(SmartLinkDataRowDto dto)
        {
            return new IsMacModel
            {
                IsMac = dto.GetItemValue("ISMAC") == "YES",
                ConnectionName = dto.GetItemValue("CONNECTIONNAME"),
                SmartLinkVersion = dto.GetItemValue("SMARTLINKVERSION"),
                SmartServiceVersion = dto.GetItemValue("SMARTSERVICEVERSION"),
                SystemId = int.Parse(dto.GetItemValue("SYSTEMID"), NumberStyles.Any, CultureInfo.InvariantCulture),
                SystemName = dto.GetItemValue("SYSTEMNAME")
            };
        }

        public static IEnumerable<ReaderTemplateFieldModel> ToModel(ArrayOfLightComponentOfReaderTemplateDto dto)
        {
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<ReaderTemplateFieldModel>();
        }

        public static ReaderTemplateFieldModel ToModel(LightComponentOfReaderTemplateDto dto)
        {
            // The extended fields are there only when asked for (ReaderTemplateFieldType).
            var templateType = dto.ExtendedFields == null ? null : dto.GetItemValue("TEMPLATETYPE");
            return new ReaderTemplateFieldModel
            {
                Id = dto.Id,
                Component = (ComponentType)dto.Component,
                Description = dto.Description,
                Description1 = dto.ExtendedFields == null ? null : dto.GetItemValue("Description1"),
                TemplateType = string.IsNullOrEmpty(templateType) ? default(int?) : int.Parse(templateType, NumberStyles.Any, CultureInfo.InvariantCulture)
            };
        }
    }
}
