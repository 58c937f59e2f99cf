/*
 * Turns a sequence of ItemDto entries into a string dictionary, keyed by each entry's first key
 * and valued by the text of its first value.
 */
using System.Collections.Generic;
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public static class ItemDtoExtensions
    {
        public static IDictionary<string, string> ToDictionary(this IEnumerable<ItemDto> items)
        {
            var result = new Dictionary<string, string>();

            foreach (var item in items)
            {
                var unique = item.UniqueKey;

                // Entries with no first key are skipped, and a repeated key makes Add throw
                // ArgumentException.
                if (unique != null)
                {
                    result.Add(unique, item.UniqueValue?.Value);
                }
            }

            return result;
        }
    }
}
