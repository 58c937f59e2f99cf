using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    /// <summary>
    /// Used to manage object link calls made to the SmartService.
    /// </summary>
    public interface IObjectLinkService
    {
        /// <summary>
        /// Returns the root object link hierarchy for a given component
        /// </summary>
        Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Get the component links for a given entity
        /// </summary>
        Task<IEnumerable<ComponentLinkModel>> GetComponentLinksAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
