/*
 * Packs LDAP synchronization entries, each an ActiveDirectoryId and a LastSync time, into an array
 * DTO.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap
{
    public static class LdapSyncItemModelsMap
    {
        /// <summary>
        /// A null model gives null Items; otherwise ToArray maps all items at once.
        /// </summary>
        public static LdapSyncItemArrayDto ToDto(IEnumerable<LdapSyncItemModel> model)
        {
            return new LdapSyncItemArrayDto
            {
                Items = model?.Select(ToDto).ToArray()
            };
        }

        /// <summary>
        /// LastSync takes ModelConverter.DateTimeToString's result directly, without the
        /// empty-string fallback that LdapInformationModelsMap applies.
        /// </summary>
        public static LdapSyncItemDto ToDto(LdapSyncItemModel model)
        {
            return new LdapSyncItemDto
            {
                ActiveDirectoryId = model.ActiveDirectoryId,
                LastSync = ModelConverter.DateTimeToString(model.LastSync)
            };
        }
    }
}
