/*
 * Registers AutoMapper conversions between tenant-related transfer objects and business models.
 * Tenant, tenant group and tenant item maps run in both directions, renaming the ID members and
 * ignoring Session on the way back to the transfer object. Wiegand lists and generic data-row
 * arrays are converted in one direction only, by private static helpers plugged in through
 * ConstructUsing. Those helpers read named columns from each SmartLinkDataRowDto and turn the text
 * into typed model values.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Tenants;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public partial class TenantMapProfile : Profile
    {
        /// <summary>
        /// Each direction of a pair is its own map, so a reverse map has to repeat renames such as
        /// Id to TenantGroupID; AutoMapper does not derive them from the forward map.
        /// </summary>
        public TenantMapProfile()
        {
            // Map KTESWiegandListDto to wiegand format data model items
            CreateMap<KTESWiegandListDto, IEnumerable<KtesWiegandModel>>().ConstructUsing(s => ToModel(s));

            // Map TenantGroupFieldsDto to TenantGroupFieldModel
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<TenantGroupFieldModel>>().ConstructUsing(s => ToTenantGroupFieldModel(s));

            // Map TenantGroupDto to TenantGroupModel
            CreateMap<TenantGroupDto, TenantGroupModel>()
                .ForMember(d => d.Id, m => m.MapFrom(s => s.TenantGroupID));

            // Session is ignored, so the model-to-DTO map leaves it unset and AutoMapper's
            // configuration check does not report it as an unmapped destination member.
            CreateMap<TenantGroupModel, TenantGroupDto>()
                .ForMember(d => d.TenantGroupID, m => m.MapFrom(s => s.Id))
                .ForMember(d => d.Session, m => m.Ignore());

            // Map TenantFieldsDto to TenantFieldModel
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<TenantFieldModel>>().ConstructUsing(s => ToTenantFieldModel(s));

            // Map TenantDto to TenantModel
            CreateMap<TenantDto, TenantModel>()
                .ForMember(d => d.Id, m => m.MapFrom(s => s.TenantID))
                .ForMember(d => d.WiegandIntegration, opt => opt.MapFrom(s => s.WiegandIntegration.ToBoolean()))
                .ForMember(d => d.WiegandInterface, opt => opt.MapFrom(s => s.WiegandInterface.ToBoolean()));

            // Card numbers are sent as text: a null or non-positive value becomes an empty string,
            // so 42 gives "42" while 0 or -1 give "". The two wiegand flags are written with
            // ToOneZero, whereas the forward map reads them with ToBoolean.
            CreateMap<TenantModel, TenantDto>()
                .ForMember(d => d.TenantID, m => m.MapFrom(s => s.Id))
                .ForMember(d => d.Session, m => m.Ignore())
                .ForMember(d => d.InterfaceCard, opt => opt.MapFrom(src => src.InterfaceCard.HasValue && src.InterfaceCard.Value > 0 ? src.InterfaceCard.Value.ToString() : string.Empty))
                .ForMember(d => d.IntegrationCard, opt => opt.MapFrom(src => src.IntegrationCard.HasValue && src.IntegrationCard.Value > 0 ? src.IntegrationCard.Value.ToString() : string.Empty))
                .ForMember(d => d.WiegandIntegration, opt => opt.MapFrom(src => src.WiegandIntegration.ToOneZero()))
                .ForMember(d => d.WiegandInterface, opt => opt.MapFrom(s => s.WiegandInterface.ToOneZero()));

            // Map TenantItemDto to TenantItemModel
            CreateMap<TenantItemDto, TenantItemModel>().ForMember(d => d.Id, m => m.MapFrom(s => s.TenantID));
            // Same pattern as the tenant and group pairs: TenantID and Id are swapped by name, and
            // Session is ignored in the model-to-DTO direction.
            CreateMap<TenantItemModel, TenantItemDto>().ForMember(d => d.TenantID, m => m.MapFrom(s => s.Id)).ForMember(d => d.Session, m => m.Ignore());
        }

        /// <summary>
        /// Backs the wiegand list map. AutoMapper uses the returned sequence as the whole
        /// destination, so no member mapping applies to this pair.
        /// </summary>
        private static IEnumerable<KtesWiegandModel> ToModel(KTESWiegandListDto dto)
        {
            // A null dto or null Items gives an empty sequence rather than null. ToArray converts
            // the items once, and an item with no Id gets 0.
            return dto?.Items?.Select(item => new KtesWiegandModel { Id = item.Id.GetValueOrDefault(), Value = item.Value, Description = item.Description }).ToArray()
                ?? Enumerable.Empty<KtesWiegandModel>();
        }

        private static IEnumerable<TenantGroupFieldModel> ToTenantGroupFieldModel(ArrayOfSmartLinkDataRowDto dto)
        {
            // Select is deferred: rows are converted when the result is enumerated, and again on
            // every later enumeration, because no array is built here as it is in ToModel.
            var fields = dto?.Items?.Select(ToTenantGroupFieldModel);
            // A null dto or null Items falls back to an empty sequence, so callers can enumerate
            // the result without a null check.
            return fields ?? Enumerable.Empty<TenantGroupFieldModel>();
        }

        /// <summary>
        /// Converts one data row into a group field model by looking up each column by its literal
        /// name.
        /// </summary>
        private static TenantGroupFieldModel ToTenantGroupFieldModel(SmartLinkDataRowDto fields)
        {
            // ParentId is read with "0" as the fallback value, so ToInt32 still has a number to
            // convert. Length, format and count columns are converted to nullable types, and
            // TenantList is explicitly left null by this mapping.
            var model = new TenantGroupFieldModel
            {
                Id = fields.GetItemValue("PKDATA").ToInt32(),
                ParentId = fields.GetItemValueOrDefault("FKParent", "0").ToInt32(),
                Component = fields.GetItemValue("OBJECT").From(),
                Description = fields.GetItemValue("DESCRIPTION"),
                Description1 = fields.GetItemValue("Description1"),
                Description2 = fields.GetItemValue("Description2"),

                TenantIdLength = fields.GetItemValue("TenantIdLength").ToNullableInt16(),
                PinLength = fields.GetItemValue("PinLength").ToNullableInt16(),
                WiegandDisplayFormat = fields.GetItemValue("WiegandDisplayFormat").ToNullableInt16(),

                TenantListCount = fields.GetItemValue("TenantListCount").ToNullableInt32(),

                TenantList = null
            };

            return model;
        }

        /// <summary>
        /// Same shape as the group-field helper, with the same null handling and deferred
        /// conversion.
        /// </summary>
        private static IEnumerable<TenantFieldModel> ToTenantFieldModel(ArrayOfSmartLinkDataRowDto dto)
        {
            var fields = dto?.Items?.Select(ToTenantFieldModel);
            return fields ?? Enumerable.Empty<TenantFieldModel>();
        }

        /// <summary>
        /// Reads the tenant columns. Columns prefixed Fk fill the matching ...Id properties, for
        /// example FkTenantSchedule fills TenantScheduleId.
        /// </summary>
        private static TenantFieldModel ToTenantFieldModel(SmartLinkDataRowDto fields)
        {
            // Most flags use ToNullableBoolean, but DndHideTenant goes through ToBoolean and so
            // produces a plain bool. The date columns are parsed with ToNullableDateTime.
            var model = new TenantFieldModel
            {
                Id = fields.GetItemValue("PKDATA").ToInt32(),
                ParentId = fields.GetItemValueOrDefault("FkParent", "0").ToInt32(),
                Component = fields.GetItemValue("OBJECT").From(),
                Description = fields.GetItemValue("DESCRIPTION"),
                Description1 = fields.GetItemValue("Description1"),
                Description2 = fields.GetItemValue("Description2"),

                TenantName = fields.GetItemValue("TenantName"),
                TenantId = fields.GetItemValue("TenantId").ToNullableInt32(),
                TenantLanguage = fields.GetItemValue("TenantLanguage"),
                TenantProfile = fields.GetItemValue("TenantProfile").ToNullableInt16(),
                TenantState = fields.GetItemValue("TenantState").ToNullableInt16(),

                Trace = fields.GetItemValue("Trace").ToNullableBoolean(),
                ExtendedAccessDelay = fields.GetItemValue("ExtendedAccessDelay").ToNullableBoolean(),
                ExtendedRing = fields.GetItemValue("ExtendedRing").ToNullableBoolean(),
                HideTenant = fields.GetItemValue("HideTenant").ToNullableBoolean(),
                FirstPhoneNumber = fields.GetItemValue("FirstPhoneNumber"),

                StartDate = fields.GetItemValue("StartDate").ToNullableDateTime(),
                UsingEndDate = fields.GetItemValue("UsingEndDate").ToNullableBoolean(),
                EndDate = fields.GetItemValue("EndDate").ToNullableDateTime(),

                DoNotDisturbScheduleId = fields.GetItemValue("FkDndSchedule").ToNullableInt32(),
                DoNotDisturbHideTenant = fields.GetItemValue("DndHideTenant").ToBoolean(),

                Nip = fields.GetItemValue("NIP"),
                TenantScheduleId = fields.GetItemValue("FkTenantSchedule").ToNullableInt32(),
                CardAccessGrantedId = fields.GetItemValue("FkCardAccessGranted").ToNullableInt32(),
                CardGrantedByTenantId = fields.GetItemValue("FkCardGrantedByTenant").ToNullableInt32(),
                TenantCardNumber = fields.GetItemValue("TenantCardNumber"),
                CardNumberGrantedByTenant = fields.GetItemValue("CardNumberGrantedByTenant").ToNullableBoolean(),
                UseCardHolderForAccess = fields.GetItemValue("UseCardHolderForAccess").ToNullableBoolean(),
                UseCardHolderForGrantedByTenant = fields.GetItemValue("UseCardHolderForGrantedByTenant").ToNullableBoolean(),

                SecondPhoneNumber = fields.GetItemValue("SecondPhoneNumber"),
                SecondPhoneScheduleId = fields.GetItemValue("FkSecondPhoneSchedule").ToNullableInt32(),
                SecondPhoneOnSchedule = fields.GetItemValue("SecondPhoneOnSchedule").ToNullableBoolean()
            };

            return model;
        }
    }
}
