/*
 * Holds a single value of any type as a REST result; the value is fixed at construction.
 */
using Renvenor.Entrapass.SmartService.Entities;

namespace Renvenor.Entrapass.SmartService.Rest
{
    public class ValueRestResponse<TType> : IValueRestResponse<TType>
    {
        public ValueRestResponse(TType value)
        {
            Value = value;
        }

        public TType Value { get; private set; }
    }
}
