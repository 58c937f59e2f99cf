/*
 * A list that also carries the REST response marker, optionally seeded by copying the given items.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Rest
{
    public class RestList<T> : List<T>, IRestResponse
    {
        public RestList()
        {
        }

        public RestList(IEnumerable<T> items) : base(items)
        {
        }
    }
}
