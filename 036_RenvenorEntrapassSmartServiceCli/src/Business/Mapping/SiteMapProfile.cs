/*
 * Registers AutoMapper maps between site models and the service's cluster DTOs, renaming cluster
 * fields to site fields. Row arrays and label arrays become model sequences through the static
 * ToModel overloads. A null DTO or null Items yields an empty sequence.
 */
using System.Linq;
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Sites;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class SiteMapProfile : AutoMapper.Profile
    {
        public SiteMapProfile()
        {
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<SiteFieldModel>>()
                .ConstructUsing(x => SiteMapProfile.ToModel(x));

            CreateMap<SiteModel, ClusterDto>()
                .ForMember(s => s.Session, c => c.Ignore());

            CreateMap<ClusterInfoLabelsDto, IEnumerable<SiteInfoLabelModel>>()
                .ConstructUsing(s => SiteMapProfile.ToModel(s));

            // MemberList.Source checks the source members for configuration errors. ClusterInfoId
            // is filled from SiteInfoId, and Id and Session are not mapped.
            CreateMap<SiteInfoLabelModel, ClusterInfoLabelDto>(AutoMapper.MemberList.Source)
                .ForMember(s => s.ClusterInfoId, c => c.MapFrom(m => m.SiteInfoId))
                .ForMember(s => s.Session, c => c.Ignore())
                .ForMember(s => s.Id, c => c.Ignore());

            // The constructor maps each label through Map.Mapper, so the label map above must be
            // registered in that mapper. Items is then ignored so the built array is not
            // overwritten.
            CreateMap<List<SiteInfoLabelModel>, ClusterInfoLabelsDto>()
                .ConstructUsing(s => new ClusterInfoLabelsDto()
                {
                    Items = s.Select(site => Map.Mapper.Map<ClusterInfoLabelDto>(site)).ToArray()
                })
                .ForMember(c => c.Items, o => o.Ignore());
        }

        public static IEnumerable<SiteFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<SiteFieldModel>();
        }
        public static SiteFieldModel ToModel(SmartLinkDataRowDto fields)
        {
            // Description2 and CommissioningStateAsParent pass an empty string as the fallback,
            // while "PKDATA" and "DESCRIPTION" have none.
            return new SiteFieldModel()
            {
                Id = fields.GetItemValue("PKDATA").ToInt32(),
                Description = fields.GetItemValue("DESCRIPTION"),
                Description2 = fields.GetItemValueOrDefault("Description2", ""),
                CommissioningStateAsParent = CommissioningStateTypeExtensions.From(fields.GetItemValueOrDefault("CommissioningStateAsParent", ""))            
            };
        }

        public static IEnumerable<SiteInfoLabelModel> ToModel(ClusterInfoLabelsDto dto)
        {
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<SiteInfoLabelModel>();
        }

        public static SiteInfoLabelModel ToModel(ClusterInfoLabelDto fields)
        {
            // The text ClusterInfoId is converted to an integer SiteInfoId.
            return new SiteInfoLabelModel()
            {
                SiteInfoId = fields.ClusterInfoId.ToInt32(),
                PrimaryName = fields.PrimaryName,
                SecondaryName = fields.SecondaryName
            };
        }
        public static ClusterInfoLabelDto ToModel(SiteInfoLabelModel model)
        {
            // This is the reverse of the overload above: the integer id goes back to text with
            // ToStringInvariant.
            return new ClusterInfoLabelDto()
            {
                ClusterInfoId = model.SiteInfoId.ToStringInvariant(),
                PrimaryName = model.PrimaryName,
                SecondaryName = model.SecondaryName
            };
        }
    }
}
