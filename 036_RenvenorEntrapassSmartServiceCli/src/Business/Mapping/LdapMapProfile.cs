/*
 * AutoMapper profile that converts LDAP transfer objects to client models and back. Wrapper DTOs
 * with an Items list become model sequences through the ToModel helpers, which pass each item to
 * Map.Mapper. Model sequences become wrapper DTOs by assigning the sequence to Items.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    using AutoMapper;
    using Infrastructure.Queries;
    using System.Collections.Generic;
    using System.Linq;
    using Business.Models.Ldap;
    using CardFieldMappingDto = Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap.CardFieldMappingDto;

    public class LdapMapProfile : Profile
    {
        public LdapMapProfile()
        {
            // Built through ToModel rather than member mapping, so a null wrapper or a null Items
            // list gives an empty sequence instead of null.
            CreateMap<AsyncCommandInfosDto, IEnumerable<AsyncCommandInfoModel>>().ConstructUsing(dto => ToModel(dto));
            CreateMap<LDAPConfigurationsDto, IEnumerable<LdapConfigurationModel>>().ConstructUsing(dto => ToModel(dto));

            // Members not configured here are matched by name.
            CreateMap<LDAPConfigurationDto, LdapConfigurationModel>()
                .ForMember(d => d.FkActiveDirectorySmartLink, m => m.MapFrom(s => s.FkADSmartLink));

            CreateMap<CardFieldMappingDto, CardFieldMappingModel>()
                .ForMember(d => d.Email, m => m.MapFrom(s => s.CardEmail))
                .ForMember(d => d.CardType, m => m.MapFrom(s => s.FkCardType))
                .ForMember(d => d.PriviledgeOperation, m => m.MapFrom(s => s.PriviledgedOperation))
                .ForMember(d => d.ExtendedDelay, m => m.MapFrom(s => s.ExtendedAccessDelay));

            // Each element of the source sequence is converted by the LdapInformationModel map
            // below.
            CreateMap<IEnumerable<LdapInformationModel>, LDAPInformationsDto>()
                .ForMember(d => d.Items, m => m.MapFrom(s => s));

            CreateMap<LdapInformationModel, LDAPInformationDto>()
                .ForMember(s => s.UniqueID, m => m.MapFrom(d => d.UniqueId));

            CreateMap<IEnumerable<LdapSyncItemModel>, LDAPSyncItemsDto>()
                .ForMember(d => d.Items, m => m.MapFrom(s => s));
        }

        /// <summary>
        /// The Select is deferred, so every enumeration maps the items again. For example, a dto
        /// whose Items is null returns an empty sequence.
        /// </summary>
        private static IEnumerable<AsyncCommandInfoModel> ToModel(AsyncCommandInfosDto dto)
        {
            return dto?.Items
                ?.Select(d => Map.Mapper.Map<AsyncCommandInfoModel>(d))
                ?? Enumerable.Empty<AsyncCommandInfoModel>();
        }

        private static IEnumerable<LdapConfigurationModel> ToModel(LDAPConfigurationsDto dto)
        {
            return dto?.Items
                ?.Select(d => Map.Mapper.Map<LdapConfigurationModel>(d))
                ?? Enumerable.Empty<LdapConfigurationModel>();
        }

    }
}
