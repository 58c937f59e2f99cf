/*
 * Converts data root DTOs from the query layer into DataRootModel objects, one model per item.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.GuardTour
{

    public static class DataRootModelMap
    {
        public static IEnumerable<DataRootModel> ToModel(ArrayOfLightComponentOfDataRootDto dto)
        {
            // ToArray runs the mapping once and returns a fixed array, so enumerating the result
            // again does not rebuild the models.
            return dto.Items.Select(ToModel).ToArray();
        }

        public static DataRootModel ToModel(LightComponentOfDataRootDto dto)
        {
            return new DataRootModel
            {
                Id = dto.Id,
                Description = dto.Description,
                Component = (ComponentType)dto.Component
            };
        }
    }
}
