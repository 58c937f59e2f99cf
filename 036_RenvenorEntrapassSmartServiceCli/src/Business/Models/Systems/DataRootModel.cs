/*
 * Maps data-root DTOs to DataRootModel objects, whose id, description and component are held by
 * inherited GetProperty and SetProperty calls. The array overload runs each item through the
 * single-item overload.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Systems
{
    public class DataRootModel : ModelBase
    {
        #region Properties
        public int Id
        {
            get => GetProperty<int>();
            set => SetProperty(value);
        }

        public string Description
        {
            get => GetProperty<string>();
            set => SetProperty(value);
        }

        public ComponentType Component
        {
            get => GetProperty<ComponentType>();
            set => SetProperty(value);
        }
        #endregion
    }

    public static class DataRootModelMap
    {
        /// <summary>
        /// ToArray maps every item at once. An empty Items gives an empty array, and a null Items
        /// makes Select throw.
        /// </summary>
        public static IEnumerable<DataRootModel> ToModel(ArrayOfLightComponentOfDataRootDto dto)
        {
            return dto.Items.Select(ToModel).ToArray();
        }

        public static DataRootModel ToModel(LightComponentOfDataRootDto dto)
        {
            // The enum cast does no range check, so a component value with no named ComponentType
            // member passes through unchanged.
            return new DataRootModel
            {
                Id = dto.Id,
                Description = dto.Description,
                Component = (ComponentType) dto.Component
            };
        }
    }
}
