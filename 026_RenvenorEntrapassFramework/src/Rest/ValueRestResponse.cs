/*
 * Holds one value, fixed at construction, as a REST response usable through both its typed and its
 * untyped response interface.
 */
namespace Renvenor.Entrapass.Framework.Rest
{
    public class ValueRestResponse<TType> : IValueRestResponse<TType>, IRestResponse
    {
        public ValueRestResponse(TType value)
        {
            Value = value;
        }

        public TType Value { get; private set; }
    }
}
