using Renvenor.Entrapass.SmartService.Client.Infrastructure;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    ///     Exception that is thrown when the operator's account has expired (fault type OperatorExpired).
    /// </summary>
    public class OperatorExpiredException : SmartServiceExceptionBase
    {
        public OperatorExpiredException(IStandardFault standardFault) : base(standardFault)
        {
        }
    }
}
