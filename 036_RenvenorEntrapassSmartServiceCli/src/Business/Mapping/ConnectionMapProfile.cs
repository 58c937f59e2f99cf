/*
 * An AutoMapper profile that converts between the client's connection models and the service DTOs
 * for sites, site-info labels and rows of connection fields. The constructor registers every map.
 * The two collection maps build their whole result through the static ToModel helpers, which read
 * named items from each DTO row and parse them. Site maps go both ways, translating the enum
 * fields to and from their wire form. The label-list map turns each element into a DTO through the
 * shared Map.Mapper.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

// ReSharper disable once CheckNamespace

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class ConnectionMapProfile : Profile
    {
        public ConnectionMapProfile()
        {
            // The target is a sequence rather than an object, so the whole result comes from
            // ToModel and no members are mapped.
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<ConnectionFieldModel>>().ConstructUsing(s => ToModel(s));

            // Session is ignored, so the mapping never sets it on the outgoing SiteDto.
            CreateMap<ConnectionModel, SiteDto>()
                .ForMember(s => s.ClusterId, c => c.MapFrom(m => m.SiteId))
                .ForMember(s => s.ConnectionType, c => c.MapFrom(m => m.ConnectionType.To()))
                .ForMember(s => s.AddressType, c => c.MapFrom(m => m.AddressType.To()))
                .ForMember(s => s.TimeZone, c => c.MapFrom(m => m.TimeZoneId))
                .ForMember(s => s.Session, c => c.Ignore());
            // AddressType goes through GetValueOrDefault, so when From yields null the model gets
            // the enum's default value.
            CreateMap<SiteDto, ConnectionModel>()
                .ForMember(s => s.SiteId, c => c.MapFrom(m => m.ClusterId))
                .ForMember(s => s.ConnectionType, c => c.ConvertUsing(t => ConnectionTypeExtensions.From(t), t => t.To()))
                .ForMember(s => s.AddressType, c => c.ConvertUsing(t => IpAddressTypeExtensions.From(t).GetValueOrDefault(), t => t.To()))
                .ForMember(s => s.TimeZoneId, c => c.MapFrom(m => m.TimeZone));
            
            CreateMap<SiteInfoLabelsDto, IEnumerable<ConnectionInfoLabelModel>>().ConstructUsing(s => ToModel(s));
            // MemberList.Source makes configuration validation check the model's members rather
            // than the DTO's. Id and Session have no source and are ignored.
            CreateMap<ConnectionInfoLabelModel, SiteInfoLabelDto>(MemberList.Source)
                .ForMember(s => s.SiteInfoId, c => c.MapFrom(m => m.ConnectionInfoId))
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s => s.Id, c => c.Ignore());
            // Items is ignored after construction so that member mapping cannot replace the array
            // built from the list.
            CreateMap<List<ConnectionInfoLabelModel>, SiteInfoLabelsDto>()
                .ConstructUsing(s => new SiteInfoLabelsDto
                {
                    Items = s.Select(site => Map.Mapper.Map<SiteInfoLabelDto>(site)).ToArray()
                }).ForMember(c => c.Items, o=> o.Ignore());
        }

        #region Convertion methods

        public static IEnumerable<ConnectionFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            // A null DTO or a null Items array gives an empty sequence, not an exception.
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<ConnectionFieldModel>();
        }

        /// <summary>
        /// PKDATA has no default, so a missing or non-numeric value makes int.Parse throw. Cluster
        /// and GSI fall back to "0". NumberStyles.Any with the invariant culture accepts group
        /// separators, so "1,234" parses to 1234.
        /// </summary>
        public static ConnectionFieldModel ToModel(SmartLinkDataRowDto fields)
        {
            return new ConnectionFieldModel
            {
                Id = int.Parse(fields.GetItemValue("PKDATA"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Component = fields.GetItemValue("OBJECT").From(),
                Description = fields.GetItemValue("DESCRIPTION"),
                SiteId = int.Parse(fields.GetItemValueOrDefault("Cluster", "0"), NumberStyles.Any,
                    CultureInfo.InvariantCulture),
                GatewayId = int.Parse(fields.GetItemValueOrDefault("GSI", "0"), NumberStyles.Any,
                    CultureInfo.InvariantCulture),
                Description1 = fields.GetItemValueOrDefault("Description1", string.Empty),
                Description2 = fields.GetItemValueOrDefault("Description2", string.Empty),
                CommissioningStateAsParent =
                    CommissioningStateTypeExtensions.From(fields.GetItemValueOrDefault("CommissioningStateAsParent", string.Empty)),
                Cluster = fields.GetItemValueOrDefault("Cluster", string.Empty),
                GsiType = fields.GetItemValueOrDefault("GSIType", string.Empty),
                ConnectionType = ConnectionTypeExtensions.From(fields.GetItemValueOrDefault("SiteConnection", string.Empty)),
                EnableMac = fields.GetItemValue("EnableMac").ToNullableBoolean(),
                Externaltype = fields.GetItemValue("ExternalType").ToNullableInt32()
            };
        }

        public static string To(ConnectionType connectionType)
        {
            // Gives the enum's numeric value as text, for example "2" for a member whose value is
            // 2.
            return ((int) connectionType).ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        public static IEnumerable<ConnectionInfoLabelModel> ToModel(SiteInfoLabelsDto dto)
        {
            // Like the row overload, a null DTO or null Items gives an empty sequence.
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<ConnectionInfoLabelModel>();
        }

        public static ConnectionInfoLabelModel ToModel(SiteInfoLabelDto fields)
        {
            return new ConnectionInfoLabelModel
            {
                ConnectionInfoId = fields.SiteInfoId.ToInt32(),
                PrimaryName = fields.PrimaryName,
                SecondaryName = fields.SecondaryName
            };
        }

        /// <summary>
        /// The reverse of the overload above, writing the numeric id back as invariant-culture
        /// text.
        /// </summary>
        public static SiteInfoLabelDto ToModel(ConnectionInfoLabelModel model)
        {
            return new SiteInfoLabelDto
            {
                PrimaryName = model.PrimaryName,
                SecondaryName = model.SecondaryName,
                SiteInfoId = model.ConnectionInfoId.ToStringInvariant()
            };
        }

    }
}
