/*
 * Wraps one call to the generic service's full component-list overload. The constructor stores the
 * context and nine list options. Execute resolves IGenericService from ServiceProvider.Instance on
 * every call and returns the asynchronous REST response as the service gives it.
 */
using Indeed;
using Indeed.Services;
using Renvenor.Entrapass.Business.Contexts;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.ServiceContracts;
using Renvenor.Entrapass.Framework.Interfaces.Queries;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.Queries.GenericLists
{
    /// <summary>
    /// The generic list of a component type (rows of id, description and the extra fields asked).
    /// </summary>
    public class LoadGenericListQuery : IAsyncQuery<RenvenorContext, IRestResponse>
    {
        private readonly ComponentType componentType;
        private readonly string extraFields;
        private readonly bool includeUndefined;
        private readonly string listGsi;
        private readonly string listNtm;
        private readonly string listParent;
        private readonly string listFilter;
        private readonly string addRoot;
        private readonly string gsiMultiAccount;

        /// <summary>
        /// Only extraFields and includeUndefined are converted later. The other list options are
        /// strings passed through as given. When a caller omits them, the service receives the "0"
        /// defaults and the empty filter. An explicit null reaches the service as null.
        /// </summary>
        public LoadGenericListQuery(RenvenorContext context, ComponentType componentType, string extraFields = null, bool includeUndefined = false,
            string listGsi = "0", string listNtm = "0", string listParent = "0", string listFilter = "", string addRoot = "0", string gsiMultiAccount = "0")
        {
            Context = context;
            this.componentType = componentType;
            this.extraFields = extraFields;
            this.includeUndefined = includeUndefined;
            this.listGsi = listGsi;
            this.listNtm = listNtm;
            this.listParent = listParent;
            this.listFilter = listFilter;
            this.addRoot = addRoot;
            this.gsiMultiAccount = gsiMultiAccount;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // As in the by-owner query, the type is sent as its integer value in decimal text. A
            // null extraFields is sent as an empty string, and includeUndefined as "1" or "0". The
            // remaining options follow in constructor order.
            return ServiceProvider.Instance.Resolve<IGenericService>().GetGenericComponentList(Context.Operator.SdKey, ((int)componentType).ToString(),
                extraFields ?? string.Empty, includeUndefined ? "1" : "0", listGsi, listNtm, listParent, listFilter, addRoot, gsiMultiAccount);
        }
    }
}
