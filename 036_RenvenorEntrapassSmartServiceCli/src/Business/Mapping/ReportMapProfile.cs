/*
 * Turns the report service's DTOs into business report models through AutoMapper. The constructor
 * registers collection maps whose ConstructUsing callbacks hand off to static helpers. Each
 * collection helper returns an empty sequence when the array or its Items is null, and otherwise
 * projects every row through a per-row overload with a deferred Select, so rows are converted only
 * when the result is enumerated. The row converters read named columns from a SmartLinkDataRowDto.
 * Id columns go through GetItemValue and ToNullableInt32, and description columns go through
 * GetItemValueOrDefault with an empty-string fallback.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Renvenor;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Reports;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class ReportMapProfile : Profile
    {
        public ReportMapProfile()
        {
            // ConstructUsing makes the helper's return value the destination object itself, so the
            // whole mapping logic sits in the static methods below.
            CreateMap<ArrayOfLightComponentOfReportDto, IEnumerable<ReportModel>>().ConstructUsing(s => ToModel(s));
            // The same source type is registered against five destination types, and AutoMapper
            // picks the map from the destination type the caller requests. Here overload
            // resolution binds ToModel to the ArrayOfSmartLinkDataRowDto overload.
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<CardByDoorModel>>().ConstructUsing(s => ToModel(s));
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<CardByAccessLevelModel>>().ConstructUsing(s => ToCardByAccessLevelModel(s));
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<CardByCardTypeModel>>().ConstructUsing(s => ToCardByCardTypeModel(s));
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<DoorByAccessLevelModel>>().ConstructUsing(s => ToDoorByAccessLevelModel(s));
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<DoorByCardTypeModel>>().ConstructUsing(s => ToDoorByCardTypeModel(s));
        }

        public static IEnumerable<ReportModel> ToModel(ArrayOfLightComponentOfReportDto dto)
        {
            // Both null-conditional steps fall through to Enumerable.Empty, so a null dto or a
            // null Items gives callers an empty sequence instead of null. The method group
            // resolves to the LightComponentOfReportDto overload.
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<ReportModel>();
        }

        public static IEnumerable<CardByDoorModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<CardByDoorModel>();
        }

        public static IEnumerable<CardByAccessLevelModel> ToCardByAccessLevelModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToCardByAccessLevelModel) ?? Enumerable.Empty<CardByAccessLevelModel>();
        }

        public static IEnumerable<CardByCardTypeModel> ToCardByCardTypeModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToCardByCardTypeModel) ?? Enumerable.Empty<CardByCardTypeModel>();
        }

        public static IEnumerable<DoorByAccessLevelModel> ToDoorByAccessLevelModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToDoorByAccessLevelModel) ?? Enumerable.Empty<DoorByAccessLevelModel>();
        }

        public static IEnumerable<DoorByCardTypeModel> ToDoorByCardTypeModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToDoorByCardTypeModel) ?? Enumerable.Empty<DoorByCardTypeModel>();
        }

        /// <summary>
        /// The element itself is not null-checked, so each item in Items is expected to be
        /// non-null.
        /// </summary>
        public static ReportModel ToModel(LightComponentOfReportDto dto)
        {
            return new ReportModel
            {
                Id = dto.Id,
                Description = dto.Description,
                ExtendedFields = dto.ExtendedFields.ToDictionary()
            };
        }

        /// <summary>
        /// In this report the generic DATAID and DATADESCRIPTION columns are read as the door
        /// source. Other converters read the same columns as the access level source.
        /// </summary>
        public static CardByDoorModel ToModel(SmartLinkDataRowDto dto)
        {
            return new CardByDoorModel
            {
                DoorId = dto.GetItemValue("DOORID").ToNullableInt32(),
                DoorDescription = dto.GetItemValueOrDefault("DOORDESCRIPTION", string.Empty),
                CardId = dto.GetItemValue("CARDID").ToNullableInt32(),
                CardUserName = dto.GetItemValueOrDefault("USERNAME", string.Empty),
                DoorSourceId = dto.GetItemValue("DATAID").ToNullableInt32(),
                DoorSourceDescription = dto.GetItemValueOrDefault("DATADESCRIPTION", string.Empty),
            };
        }

        /// <summary>
        /// Reads the same card columns (CARDID, USERNAME) as the door report. Here the DATAID and
        /// DATADESCRIPTION pair fills the AccessLevelSource properties.
        /// </summary>
        public static CardByAccessLevelModel ToCardByAccessLevelModel(SmartLinkDataRowDto dto)
        {
            return new CardByAccessLevelModel
            {
                AccessLevelId = dto.GetItemValue("ACCESSLEVELID").ToNullableInt32(),
                AccessLevelDescription = dto.GetItemValueOrDefault("ACCESSLEVELDESCRIPTION", string.Empty),
                CardId = dto.GetItemValue("CARDID").ToNullableInt32(),
                CardUserName = dto.GetItemValueOrDefault("USERNAME", string.Empty),
                AccessLevelSourceId = dto.GetItemValue("DATAID").ToNullableInt32(),
                AccessLevelSourceDescription = dto.GetItemValueOrDefault("DATADESCRIPTION", string.Empty),
            };
        }

        /// <summary>
        /// Neither DATAID nor DATADESCRIPTION is read here. The second id and description pair
        /// comes from the CARDACCESSGROUP columns, and the description lands in
        /// CardAccessGroupeDescription.
        /// </summary>
        public static CardByCardTypeModel ToCardByCardTypeModel(SmartLinkDataRowDto dto)
        {
            return new CardByCardTypeModel
            {
                CardTypeId = dto.GetItemValue("CARDTYPEID").ToNullableInt32(),
                CardTypeDescription = dto.GetItemValueOrDefault("CARDTYPEDESCRIPTION", string.Empty),
                CardId = dto.GetItemValue("CARDID").ToNullableInt32(),
                CardUserName = dto.GetItemValueOrDefault("USERNAME", string.Empty),
                CardAccessGroupId = dto.GetItemValue("CARDACCESSGROUPID").ToNullableInt32(),
                CardAccessGroupeDescription = dto.GetItemValueOrDefault("CARDACCESSGROUPDESCRIPTION", string.Empty),
            };
        }

        /// <summary>
        /// This is the widest row, with eight columns: access level, schedule, source, and door. A
        /// row missing any description column still yields empty strings rather than nulls for
        /// those properties.
        /// </summary>
        public static DoorByAccessLevelModel ToDoorByAccessLevelModel(SmartLinkDataRowDto dto)
        {
            return new DoorByAccessLevelModel
            {
                AccessLevelId = dto.GetItemValue("ACCESSLEVELID").ToNullableInt32(),
                AccessLevelDescription = dto.GetItemValueOrDefault("ACCESSLEVELDESCRIPTION", string.Empty),
                ScheduleId = dto.GetItemValue("SCHEDULEID").ToNullableInt32(),
                ScheduleDescription = dto.GetItemValueOrDefault("SCHEDULEDESCRIPTION", string.Empty),
                AccessLevelSourceId = dto.GetItemValue("DATAID").ToNullableInt32(),
                AccessLevelSourceDescription = dto.GetItemValueOrDefault("DATADESCRIPTION", string.Empty),
                DoorId = dto.GetItemValue("DOORID").ToNullableInt32(),
                DoorDescription = dto.GetItemValueOrDefault("DOORDESCRIPTION", string.Empty),
            };
        }

        /// <summary>
        /// DATADESCRIPTION is stored as GatewaySite, and DATAID is not read at all. So in this
        /// report the generic data columns carry only a site description, with no id.
        /// </summary>
        public static DoorByCardTypeModel ToDoorByCardTypeModel(SmartLinkDataRowDto dto)
        {
            return new DoorByCardTypeModel
            {
                CardTypeId = dto.GetItemValue("CARDTYPEID").ToNullableInt32(),
                CardTypeDescription = dto.GetItemValueOrDefault("CARDTYPEDESCRIPTION", string.Empty),
                DoorId = dto.GetItemValue("DOORID").ToNullableInt32(),
                DoorDescription = dto.GetItemValueOrDefault("DOORDESCRIPTION", string.Empty),
                CardAccessGroupId = dto.GetItemValue("CARDACCESSGROUPID").ToNullableInt32(),
                CardAccessGroupDescription = dto.GetItemValueOrDefault("CARDACCESSGROUPDESCRIPTION", string.Empty),
                GatewaySite = dto.GetItemValueOrDefault("DATADESCRIPTION", string.Empty),
            };
        }
    }
}
