namespace Renvenor.Entrapass.Framework.Rest
{
    /// <summary>
    /// The answer of a call whose reply carries nothing, and the factory of value answers.
    /// </summary>
    public class RestResponse : IRestResponse
    {
        public static readonly RestResponse Empty = new RestResponse();

        public static ValueRestResponse<TType> Wrap<TType>(TType value)
        {
            return new ValueRestResponse<TType>(value);
        }
    }
}
