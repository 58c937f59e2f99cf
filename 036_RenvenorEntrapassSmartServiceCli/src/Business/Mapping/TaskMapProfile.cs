/*
 * Maps SmartLink data rows into task field models, reading each row's values by item name. A null
 * DTO or null Items gives an empty sequence, and rows are converted lazily as the sequence is
 * enumerated.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AutoMapper;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Task;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    public class TaskMapProfile : Profile
    {
        public TaskMapProfile()
        {
            CreateMap<ArrayOfSmartLinkDataRowDto, IEnumerable<TaskFieldModel>>().ConstructUsing(s => ToModel(s));
        }

        public static IEnumerable<TaskFieldModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            return dto?.Items?.Select(ToModel) ?? Enumerable.Empty<TaskFieldModel>();
        }

        public static TaskFieldModel ToModel(SmartLinkDataRowDto fields)
        {
            return new TaskFieldModel
            {
                Id = int.Parse(fields.GetItemValue("PKDATA"), NumberStyles.Any, CultureInfo.InvariantCulture),
                Description = fields.GetItemValue("DESCRIPTION"),
                Description1 = fields.GetItemValueOrDefault("Description1", string.Empty),
                Description2 = fields.GetItemValueOrDefault("Description2", string.Empty)
            };
        }
    }
}
