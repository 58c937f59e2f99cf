/*
 * Registers AutoMapper maps that turn smart-service query DTOs into component-link and hierarchy
 * models, and hierarchy models back into item DTOs. The collection maps build their results
 * through the static ToModel helpers, and the hierarchy helper maps each item through the shared
 * Map.Mapper, so that mapper's configuration must include this profile.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
	public class ObjectLinkMapProfile : Profile
	{
		public ObjectLinkMapProfile()
		{
			CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<ComponentLinkModel>>()
				.ConstructUsing(s => ToModel(s));

			CreateMap<HierarchyDto, IEnumerable<HierarchyModel>>()
				.ConstructUsing(s => ToModel(s));

			CreateMap<HierarchyItemDto, HierarchyModel>()
				.ForMember(s => s.Component, c => c.MapFrom(m => m.ObjectType.From()))
				.ForMember(s => s.Id, c => c.MapFrom(m => m.UniqueId));

			// Session and State are ignored, so they keep their defaults.
			CreateMap<HierarchyModel, HierarchyItemDto>()
				.ForMember(s => s.ObjectType, c => c.MapFrom(m => (int)m.Component))
				.ForMember(s => s.UniqueId, c => c.MapFrom(m => m.Id))
				.ForMember(s => s.Session, c => c.Ignore())
				.ForMember(s => s.State, c => c.Ignore());
		}

		public static IEnumerable<HierarchyModel> ToModel(HierarchyDto dto)
		{
			// A null DTO or null Items gives an empty sequence, and ToArray runs every item
			// mapping at once.
			return dto?.Items?.Select(ToModel).ToArray() ?? Enumerable.Empty<HierarchyModel>();
		}

		public static HierarchyModel ToModel(HierarchyItemDto dto)
		{
			return Map.Mapper.Map<HierarchyModel>(dto);
		}

		public static IEnumerable<ComponentLinkModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
		{
			// A null Items gives an empty list. REFERENCEID is parsed with NumberStyles.Any and
			// the invariant culture, so "1,234" becomes 1234, while text that does not parse
			// throws.
			return dto.Items?.Select(item => new ComponentLinkModel
			{
				ReferenceId = int.Parse(item.GetItemValue("REFERENCEID"), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture),
				Component = item.GetItemValue("OBJECT").From(),
				Description = item.GetItemValue("DESCRIPTION"),
				Information = item.GetItemValue("INFORMATION")
			}).ToList() ?? new List<ComponentLinkModel>(0);
		}
	}
}
