/*
 * Lists the gateways by asking IGenericService for the generic component list of
 * ComponentType.GSI. Each SmartLinkDataRow becomes a GatewayInfo, and the gateways are sorted by
 * Description. The two flags are sent as the text "1" or "0" in their positions, and the other
 * arguments are fixed. The as-cast combined with ?. means that a response of another type, or one
 * without Items, gives an empty list instead of an error.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Exceptions;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework.Interfaces.Queries;

namespace Renvenor.Entrapass.Business.Queries.Gateways
{
    /// <summary>
    /// The gateways of the context's system (the generic list of gateways), by description.
    /// </summary>
    public class LoadGatewaysForRenvenorContextQuery : IAsyncQuery<RenvenorContext, IEnumerable<GatewayInfo>>
    {
        private readonly bool listGsi;
        private readonly bool gsiMultiAccount;

        public LoadGatewaysForRenvenorContextQuery(RenvenorContext context, bool listGsi, bool gsiMultiAccount)
        {
            Context = context;
            this.listGsi = listGsi;
            this.gsiMultiAccount = gsiMultiAccount;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IEnumerable<GatewayInfo>> Execute()
        {
            // The component type is sent as the text of its integer value. A null Description is
            // sorted as the empty string, so such gateways come before the named ones.
            return ServiceProvider.Instance.Resolve<IGenericService>()
                .GetGenericComponentList(Context.Operator.SdKey, ((int)ComponentType.GSI).ToString(), "IsCorporate", "0",
                    listGsi ? "1" : "0", "0", "0", "", "0", gsiMultiAccount ? "1" : "0")
                .ErrorsAsExceptions()
                .Select(response => (response as ArrayOfSmartLinkDataRowDTO)?.Items ?? new Entities.SmartLinkDataRow[0])
                .Select(rows => (IEnumerable<GatewayInfo>)rows.Select(row => new GatewayInfo(row)).OrderBy(g => g.Description ?? string.Empty).ToList())
                .AsAsyncData();
        }
    }
}
