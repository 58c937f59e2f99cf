namespace Renvenor.Entrapass.SmartService.Client.Business
{
    /// <summary>
    /// The language the server is asked to answer in; None keeps the operator's own.
    /// </summary>
    public enum LanguageType
    {
        None = 0
    }
}
