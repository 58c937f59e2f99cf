/*
 * Copies output records between the query layer's OutputItemDto and the business OutputItemModel,
 * in both directions, field for field with no conversion. The sequence overloads hand each element
 * to the single-item overloads through a deferred Select, so mapping runs only when the result is
 * enumerated, and again on each enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Outputs;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Outputs
{
    public static class OutputModelsMap
    {
        public static IEnumerable<OutputItemModel> ToModel(IEnumerable<OutputItemDto> dto)
        {
            // A null sequence yields null, not an empty sequence, so callers must check before
            // enumerating.
            return dto?.Select(ToModel);
        }

        public static OutputItemModel ToModel(OutputItemDto dto)
        {
            // A null dto throws here, since nothing checks it before the member reads.
            OutputItemModel item =
                new OutputItemModel
                {
                    Id = dto.Id,
                    State = dto.State,
                    Number = dto.Number,
                    PrimaryName = dto.PrimaryName,
                    SecondaryName = dto.SecondaryName,
                    Mode = dto.Mode,
                    SelectDoor = dto.SelectDoor,
                };
            return item;
        }

        public static IEnumerable<OutputItemDto> ToDto(IEnumerable<OutputItemModel> model)
        {
            return model?.Select(ToDto);
        }

        public static OutputItemDto ToDto(OutputItemModel model)
        {
            OutputItemDto item =
                new OutputItemDto
                {
                    Id = model.Id,
                    State = model.State,
                    Number = model.Number,
                    PrimaryName = model.PrimaryName,
                    SecondaryName = model.SecondaryName,
                    Mode = model.Mode,
                    SelectDoor = model.SelectDoor,
                };
            return item;
        }
    }
}
