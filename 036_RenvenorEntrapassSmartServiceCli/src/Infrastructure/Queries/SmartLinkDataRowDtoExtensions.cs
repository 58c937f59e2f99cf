/*
 * Turns a row into a key/value dictionary; a null row or a null item list gives an empty
 * dictionary instead of throwing.
 */
using System.Linq;
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public static class SmartLinkDataRowDtoExtensions
    {
        public static IDictionary<string,string> ToDictionary(this SmartLinkDataRowDto dto)
        {
            return dto?.Items?.ToDictionary() ?? new Dictionary<string, string>(0);
        }    
    }
}
