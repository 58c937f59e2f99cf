using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    ///     Exception that is thrown when the session key is unknown or has expired (fault type InvalidSession).
    /// </summary>
    public class SessionTimeoutException : SmartServiceExceptionBase
    {
        public SessionTimeoutException(IStandardFault standardFault) : base(standardFault)
        {
        }
    }
}
