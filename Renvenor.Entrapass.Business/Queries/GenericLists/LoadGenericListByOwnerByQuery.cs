/*
 * Requests a generic component list filtered by owner from IGenericService and returns the
 * response as it is, without ErrorsAsExceptions or any cast. Every input is turned into text
 * before the call: the two enums as their integer values, the two flags as "1" or "0", and a null
 * listFilter or extraFields as the empty string. The service therefore never receives null for
 * those two values. ownerId is passed on unchanged.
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
    /// The generic list of a component type (or of its sub-components) under one owner, kept by a
    /// filter (the operators that are no technician, …).
    /// </summary>
    public class LoadGenericListByOwnerByQuery : IAsyncQuery<RenvenorContext, IRestResponse>
    {
        private readonly ComponentType componentType;
        private readonly SubComponentType subComponentType;
        private readonly string ownerId;
        private readonly string listFilter;
        private readonly string extraFields;
        private readonly bool includeUndefined;
        private readonly bool associateGroup;

        public LoadGenericListByOwnerByQuery(RenvenorContext context, ComponentType componentType, SubComponentType subComponentType, string ownerId,
            string listFilter, string extraFields, bool includeUndefined, bool associateGroup)
        {
            Context = context;
            this.componentType = componentType;
            this.subComponentType = subComponentType;
            this.ownerId = ownerId;
            this.listFilter = listFilter;
            this.extraFields = extraFields;
            this.includeUndefined = includeUndefined;
            this.associateGroup = associateGroup;
        }

        public RenvenorContext Context { get; private set; }

        public IAsyncData<IRestResponse> Execute()
        {
            // Argument order matters here: includeUndefined is sent before extraFields, although
            // the constructor takes them the other way round. For example, includeUndefined true
            // and extraFields null are sent as "1" and then "".
            return ServiceProvider.Instance.Resolve<IGenericService>().GetGenericComponentListOwnerBy(Context.Operator.SdKey, ((int)componentType).ToString(),
                ((int)subComponentType).ToString(), ownerId, listFilter ?? string.Empty, includeUndefined ? "1" : "0", extraFields ?? string.Empty, associateGroup ? "1" : "0");
        }
    }
}
