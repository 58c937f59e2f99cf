/*
 * AutoMapper profile that turns component query DTOs into sequences of models. A full status
 * becomes line status models through Map.Mapper, and each data row becomes a description model
 * built from its DESCRIPTION item.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
	public class ComponentMapProfile : Profile
	{
		public ComponentMapProfile()
		{
			CreateMap<ComponentFullStatusDto, IEnumerable<LineStatusModel>>().ConstructUsing(s => ToModel(s));
			CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<DescriptionsModel>>().ConstructUsing(s => ToModel(s));
		}

		/// <summary>
		/// The result is not materialized, so each line is mapped again every time the sequence is
		/// enumerated. A null dto or null Items gives an empty sequence.
		/// </summary>
		public static IEnumerable<LineStatusModel> ToModel(ComponentFullStatusDto dto) =>
			dto?.Items?.Select(LineStatusToModel) ?? Enumerable.Empty<LineStatusModel>();

		public static LineStatusModel LineStatusToModel(LineStatusDto dto) => Map.Mapper.Map<LineStatusModel>(dto);

		private static IEnumerable<DescriptionsModel> ToModel(ArrayOfSmartLinkDataRowDto fields) =>
			fields?.Items?.Select(ToModel) ?? Enumerable.Empty<DescriptionsModel>();

		/// <summary>
		/// Only the DESCRIPTION value is copied; the row's other columns are not carried over.
		/// </summary>
		private static DescriptionsModel ToModel(SmartLinkDataRowDto fields) =>
			new DescriptionsModel()
			{
				Description = fields.GetItemValue("DESCRIPTION"),
			};
	}
}
