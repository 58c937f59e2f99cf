namespace Renvenor.Entrapass.Framework.Rest
{
    /// <summary>
    /// An answer that reports a failure instead of a result.
    /// </summary>
    public interface IErrorRestResponse : IRestResponse
    {
    }
}
