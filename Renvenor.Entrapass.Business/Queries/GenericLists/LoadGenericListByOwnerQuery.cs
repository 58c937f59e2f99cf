/*
 * Wraps one call to the generic service's owner-filtered list in a query object. The constructor
 * only stores the context and the arguments. Execute resolves IGenericService from
 * ServiceProvider.Instance on every call and returns its asynchronous REST response unchanged,
 * with no mapping of the result.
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
    /// The generic list of a component type under one owner (the connections of a site, …).
    /// </summary>
    public class LoadGenericListByOwnerQuery : IAsyncQuery<RenvenorContext, IRestResponse>
    {
        private readonly ComponentType componentType;
        private readonly string ownerId;
        private readonly string extraFields;
        private readonly bool includeUndefined;
        private readonly bool associateGroup;

        public LoadGenericListByOwnerQuery(RenvenorContext context, ComponentType componentType, string ownerId, string extraFields, bool includeUndefined, bool associateGroup)
        {
            Context = context;
            this.componentType = componentType;
            this.ownerId = ownerId;
            this.extraFields = extraFields;
            this.includeUndefined = includeUndefined;
            this.associateGroup = associateGroup;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // The component type is sent as its integer value in decimal text, so a member whose
            // value is 5 goes as "5". A null extraFields is sent as an empty string, and each flag
            // as "1" or "0". ownerId sits between the undefined flag and the group flag in the
            // service's argument order.
            return ServiceProvider.Instance.Resolve<IGenericService>().GetGenericComponentListOwner(Context.Operator.SdKey, ((int)componentType).ToString(),
                extraFields ?? string.Empty, includeUndefined ? "1" : "0", ownerId, associateGroup ? "1" : "0");
        }
    }
}
