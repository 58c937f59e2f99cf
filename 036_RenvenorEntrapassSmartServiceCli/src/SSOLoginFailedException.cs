namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    ///     Exception that is thrown when the Windows account gives no name, id or domain for a
    ///     single sign-on login.
    /// </summary>
    public class SSOLoginFailedException : SmartServiceExceptionBase
    {
    }
}
