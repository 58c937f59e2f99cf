/*
 * Looks up an extended field of a LightComponentDto by key, matching on each item's first key and
 * returning the text of its first value.
 */
using Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries;
using System.Linq;

namespace Renvenor.Entrapass.SmartService.Client.Infrastructure.Queries
{
    public static class LightComponentDtoExtensions
    {
        public static string GetItemValue(this LightComponentDto dto, string key)
        {
            var item = dto.ExtendedFields.FirstOrDefault(i => i.Key[0] == key);

            return item?.Values[0].Value;
        }

        public static string GetItemValueOrDefault(this LightComponentDto dto, string key, string defaultValue)
        {
            var item = dto.ExtendedFields.FirstOrDefault(i => i.Key[0] == key);

            // The default applies only when no item matches, so a matching item whose value is
            // null still returns null.
            return item == null ? defaultValue : item.Values[0].Value;
        }
    }
}
