/*
 * Fetches data about a gateway's serial devices and about components through the shared command
 * handler. Serial device numbers come back as text and are parsed here; descriptions and full line
 * status are mapped from the server's rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Business.Services
{
    public class ComponentService : ServiceBase, IComponentService
    {
        public ComponentService(ISmartService smartService) : base(smartService)
        {
        }

        /// <summary>
        /// The server answers the serial device numbers as one comma-separated text.
        /// </summary>
        public async Task<IEnumerable<short>> GetSerialDeviceListAsync(int gatewayId, CancellationToken cancellationToken = default(CancellationToken))
        {
            var result = await CommandHandler.ExecuteGetAsync(new GetSerialDeviceListCommandQuery(gatewayId), cancellationToken).ConfigureAwait(false);
            // Splits on commas and semicolons, drops empty pieces and trims each, so " 3, 5;;7"
            // gives 3, 5 and 7. A missing result gives an empty list, and a piece that is not a
            // whole number within short's range makes short.Parse throw.
            return (result?.Value ?? string.Empty).Split(new[] { ',', ';' }, System.StringSplitOptions.RemoveEmptyEntries).Select(s => short.Parse(s.Trim(), System.Globalization.CultureInfo.InvariantCulture)).ToList();
        }

        /// <summary>
        /// The ids are sent as one comma-joined text, so 4 and 9 become "4,9".
        /// </summary>
        public async Task<IEnumerable<DescriptionsModel>> GetDescriptionListAsync(IEnumerable<int> descriptionId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<DescriptionsModel>>(await CommandHandler.ExecuteGetAsync(new GetDescriptionsCommandQuery(string.Join(",", descriptionId)), cancellationToken).ConfigureAwait(false));

        public async Task<IEnumerable<LineStatusModel>> GetFullStatusAsync(int componentId, CancellationToken cancellationToken = default(CancellationToken))
            => Map<IEnumerable<LineStatusModel>>(await CommandHandler.ExecuteGetAsync(new GetFullStatusCommandQuery(componentId), cancellationToken).ConfigureAwait(false));
    }
}
