namespace Renvenor.Entrapass.Framework.Rest
{
    /// <summary>
    /// Every answer of the REST client, whether a value, a DTO or an error.
    /// </summary>
    public interface IRestResponse
    {
    }
}
