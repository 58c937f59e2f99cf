/*
 * Declares the asynchronous lookups a component service offers: the serial devices under a
 * gateway, descriptions for a set of ids, and the status lines of one component, each cancellable
 * through an optional token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ComponentStates;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Connections;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Doors;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Relays;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public interface IComponentService
    {
        /// <summary>
        /// The result is a collection of short values, and the only input is the gateway id.
        /// </summary>
        Task<IEnumerable<short>> GetSerialDeviceListAsync(int gatewayId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Takes a collection even though the parameter name is singular, so callers pass every id
        /// they want in one call.
        /// </summary>
        Task<IEnumerable<DescriptionsModel>> GetDescriptionListAsync(IEnumerable<int> descriptionId, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Returns a list of LineStatusModel entries for a single component id.
        /// </summary>
        Task<IEnumerable<LineStatusModel>> GetFullStatusAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken));

    }
}
