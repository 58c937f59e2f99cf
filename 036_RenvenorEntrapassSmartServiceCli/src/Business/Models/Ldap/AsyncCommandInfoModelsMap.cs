/*
 * Maps LDAP asynchronous command results, each an ActionField and ActionValue pair, from DTOs to
 * models.
 */
using System.Collections.Generic;
using System.Linq;
using Renvenor.Entrapass.SmartService.Client.Business.Services.Queries.Ldap;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap
{
    public static class AsyncCommandInfoModelsMap
    {
        public static IEnumerable<AsyncCommandInfoModel> ToModel(AsyncCommandInfoListDto dto)
        {
            // A null dto or a null Items gives null. The Select is lazy, so items are mapped only
            // when the result is enumerated.
            return dto?.Items?.Select(ToModel);
        }

        public static AsyncCommandInfoModel ToModel(AsyncCommandInfoDto dto)
        {
            return new AsyncCommandInfoModel
            {
                ActionField = dto.ActionField,
                ActionValue = dto.ActionValue
            };
        }
    }
}
