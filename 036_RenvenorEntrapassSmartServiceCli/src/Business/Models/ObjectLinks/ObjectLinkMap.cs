/*
 * Turns query results into lists of hierarchy and component-link models. Both methods follow the
 * same path: they read the DTO's Items, project each row into a new model, and collect the results
 * into a list. When Items is null, each returns an empty list instead of null, so callers can
 * enumerate the result without a null check.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.ObjectLinks;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks
{
    /// <summary>
    /// Some mappers
    /// </summary>
    public static class ObjectLinkMap
    {
        /// <summary>
        /// Convert hierarchy DTO to model
        /// </summary>
        /// <param name="dto">Input</param>
        /// <returns>output</returns>
        public static IEnumerable<HierarchyModel> ToModel(HierarchyDto dto)
        {
            // Each item's ObjectType goes through the From extension to become the model's
            // Component. The list is built here, when the method runs, so a bad row fails inside
            // this call and not later during enumeration.
            return dto.Items?
                       .Select(item => new HierarchyModel
                       {
                           Id = item.Id,
                           Description = item.Description,
                           Component = item.ObjectType.From()
                       })
                       .ToList() ??
                   new List<HierarchyModel>(0);
        }

        /// <summary>
        /// Convert smart link DTO to model
        /// </summary>
        /// <param name="dto">Input</param>
        /// <returns>output</returns>
        public static IEnumerable<ComponentLinkModel> ToModel(ArrayOfSmartLinkDataRowDto dto)
        {
            // Each row holds its values by key. REFERENCEID is parsed with NumberStyles.Any and
            // the invariant culture, so " 1,234 " gives 1234 whatever the machine's locale is.
            // Text that is not a number throws and stops the whole conversion.
            return dto.Items?
                       .Select(item => new ComponentLinkModel
                       {
                           ReferenceId = int.Parse(item.GetItemValue("REFERENCEID"), NumberStyles.Any, CultureInfo.InvariantCulture),
                           Component = item.GetItemValue("OBJECT").From(),
                           Description = item.GetItemValue("DESCRIPTION"),
                           Information = item.GetItemValue("INFORMATION")
                       })
                       .ToList() ??
                   new List<ComponentLinkModel>(0);
        }
    }
}
