/*
 * Contract for generic component lists. Every option is a string with a default, "0" or empty, so
 * callers pass only the options they need. For example, GetGenericComponentList(key, id) gets
 * includeUndefined "0" and listFilter "".
 */
using System;
using Indeed;
using Renvenor.Entrapass.Framework.Rest;

namespace Renvenor.Entrapass.Business.ServiceContracts
{
    public interface IGenericService
    {
        IAsyncData<IRestResponse> GetGenericComponentList(Guid sdKey, string componentId, string extraFields = "", string includeUndefined = "0", string listGsi = "0", string listNtm = "0", string listParent = "0", string listFilter = "", string addRoot = "0", string gsiMultiAccount = "0");

        /// <summary>
        /// Selects by componentType and ownerId rather than componentId.
        /// </summary>
        IAsyncData<IRestResponse> GetGenericComponentListOwner(Guid sdKey, string componentType, string extraFields = "", string includeUndefined = "0", string ownerId = "0", string associateGroup = "0");

        IAsyncData<IRestResponse> GetGenericComponentListOwnerBy(Guid sdKey, string componentId, string subComponentId, string ownerId = "0", string listFilter = "", string includeUndefined = "0", string extraFields = "", string associateGroup = "0");
    }
}
